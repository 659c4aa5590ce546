// Stand-in for the program's hidden strings, compiled into the program. The real strings are not
// decoded here: each id comes back as its own digits, so a caller that uses the text as a file
// name, a key or a help word keeps working.
namespace CS_IFC_Export
{
    internal static class ResourceStrings
    {
        public static string Lookup(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
