using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CS_IFC_Export.Tests
{
    /// <summary>One short test a job of the window, run from its start.</summary>
    public class JobTests
    {
        [Fact]
        public void StartListsTheSchemasPreselectsTheStandardOneAndShowsTheVersion()
        {
            string model = UI.Model(UI.Hall);
            File.WriteAllText(Path.Combine(model, "Other.SpreadSheet.xslx"), "");
            File.WriteAllText(Path.Combine(model, "attributes", "Other.SpreadSheet.xslx"), "");
            File.WriteAllText(Path.Combine(model, "attributes", "notes.txt"), "");
            using (Form1 form = UI.Start())
            {
                ComboBox schema = UI.Find<ComboBox>(form, "comboBox_excelsheet");
                Assert.Equal(new[] { "Other.SpreadSheet.xslx", "SpreadSheet.SpreadSheet.xslx" }, schema.Items.Cast<string>().OrderBy(s => s));
                Assert.Equal("SpreadSheet.SpreadSheet.xslx", schema.SelectedItem);
                Assert.Equal("1.0.0.0", UI.Find<Label>(form, "_about_").Text);
            }
        }
    }
}
