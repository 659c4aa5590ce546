/*
 * Builds an export file name for one assembly from a mask string made of semicolon-separated
 * pieces, each holding a mask kind, a value and a length choice separated by commas.
 * GetExportFileName splits the string and turns each length choice into a maximum length with
 * ExtractNumber and FileNameForm.Length. It then passes each piece to ApplyReplacement, which
 * takes its text from the project, the counter, the piece's own value or the assembly's report
 * properties. Project-level pieces read the shared Form1.Model, which this class does not set, and
 * the results are joined in mask order with no separator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Linq;
using Tekla.Structures.Model;
using System.Text.RegularExpressions;

namespace CS_IFC_Export
{
    public class FileNameGenerator
    {
        /// <summary>
        /// Used when a piece has no length choice or no digits can be found; in practice it means
        /// no truncation.
        /// </summary>
        private const int DefaultMaxLength = Int16.MaxValue;

        private Tekla.Structures.Model.Assembly assembly = null;
        /// <summary>
        /// Given by the caller and written out unchanged as the ObjectNumber piece.
        /// </summary>
        private int counter;
        /// <summary>
        /// Format is "mask,value,length;mask,value,length;…", and each piece needs at least three
        /// comma fields because GetExportFileName indexes maskParts[2].
        /// </summary>
        private string fileNameMaskPartsString = string.Empty;

        public FileNameGenerator(Tekla.Structures.Model.Assembly assembly, string fileNameMaskPartsString, int counter)
        {
            this.assembly = assembly;
            this.fileNameMaskPartsString = fileNameMaskPartsString;
            this.counter = counter;
        }

        /// <summary>
        /// Returns the first run of digits, or an empty string when there is none, because a failed
        /// Match has an empty Value; for example, "ab12cd34" gives "12".
        /// </summary>
        public static string ExtractNumber(string subjectString)
        {
            Regex regex = new Regex("[0-9]+");
            return regex.Match(subjectString).Value;
        }

        public string GetExportFileName()
        {
            StringBuilder newFileName = new StringBuilder();
            // A null or empty mask string gives an empty file name.
            if (!string.IsNullOrEmpty(fileNameMaskPartsString))
            {
                List<string> exportFileNameMaskPieces = fileNameMaskPartsString.Split(';').ToList();

                foreach (string exportFileNameMaskPiece in exportFileNameMaskPieces)
                {
                    List<string> maskParts = exportFileNameMaskPiece.Split(',').ToList();

                    // FileNameForm.NoneSelected in any field means unset, so the mask and value
                    // become empty strings.
                    string mask = maskParts[0].Equals(FileNameForm.NoneSelected) ? string.Empty : maskParts[0];
                    string value = maskParts[1].Equals(FileNameForm.NoneSelected) ? string.Empty : maskParts[1];

                    int maxLength = 0;
                    // An unset length choice, or one with no digits, falls back to
                    // DefaultMaxLength.
                    if (maskParts[2].Equals(FileNameForm.NoneSelected))
                    {
                        maxLength = DefaultMaxLength;
                    }
                    else
                    {
                        string numberString = FileNameGenerator.ExtractNumber(maskParts[2]);
                        if (string.IsNullOrEmpty(numberString))
                        {
                            maxLength = DefaultMaxLength;
                        }
                        else
                        {
                            // This takes two steps: the digits in the choice index
                            // FileNameForm.Length, and the digits in that entry are the limit. For
                            // example, a choice holding "3" with Length[3] reading like "8 chars"
                            // gives 8, and an entry with no digits gives DefaultMaxLength.
                            maxLength = string.IsNullOrEmpty(FileNameGenerator.ExtractNumber(FileNameForm.Length[int.Parse(numberString)])) ? DefaultMaxLength : int.Parse(FileNameGenerator.ExtractNumber(FileNameForm.Length[int.Parse(numberString)]));
                        }
                    }

                    string newMaskString = ApplyReplacement(this.assembly, mask, value, maxLength);
                    // Pieces are appended directly, so any separator has to come from a FreeText
                    // piece.
                    newFileName.Append(newMaskString);
                }
            }

            return newFileName.ToString();
        }

        private string ApplyReplacement(Tekla.Structures.Model.Assembly modelObject, string mask, string value, int maxLength)
        {
            string textOutput = string.Empty;
            int intOutput = 0;

            // textOutput starts empty and only the matching case fills it, so an unknown or empty
            // mask adds nothing.
            switch (mask)
            {
                // Meta data
                case FileNameForm.ProjectName:
                    textOutput = Form1.Model.GetProjectInfo().Name;
                    break;
                case FileNameForm.ProjectNumber:
                    textOutput = Form1.Model.GetProjectInfo().ProjectNumber;
                    break;
                case FileNameForm.ObjectNumber:
                    textOutput = counter.ToString();
                    break;
                case FileNameForm.FreeText:
                    textOutput = value;
                    break;

                // Report properties
                case FileNameForm.AssemblyPositionNumber:
                    modelObject.GetReportProperty("ASSEMBLY_POS", ref textOutput);
                    break;
                case FileNameForm.AssemblyPrefix:
                    modelObject.GetReportProperty("ASSEMBLY.PREFIX_USER_INPUT", ref textOutput);
                    break;
                case FileNameForm.AssemblyNumber:
                    modelObject.GetReportProperty("ASSEMBLY.POS", ref textOutput);
                    break;
                case FileNameForm.PartNamePartsReportprop:
                    // This is read as an integer from the assembly's main part, not from the
                    // assembly itself.
                    modelObject.GetMainPart().GetReportProperty("PARTNAME_PARTS", ref intOutput);
                    textOutput = intOutput.ToString();
                    break;
                case FileNameForm.ReportProperty:
                    Hashtable reportProperties = new Hashtable();
                    ArrayList propertyNames = new ArrayList();
                    propertyNames.Add(value);
                    // The same one-name list is passed as the string, double and integer request,
                    // so the property is asked for under each type.
                    modelObject.GetAllReportProperties(propertyNames, propertyNames, propertyNames, ref reportProperties);
                    if (reportProperties.Count > 0)
                    {
                        // This assumes that, when the table is non-empty, the entry is keyed by
                        // exactly the requested name.
                        if (reportProperties[value].GetType() == typeof(double))
                        {
                            // Doubles are rounded to a whole number and formatted with invariant
                            // culture; Math.Round uses banker's rounding, so 1234.6 gives "1235"
                            // and 2.5 gives "2".
                            textOutput = Math.Round((double)reportProperties[value]).ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            textOutput = reportProperties[value].ToString();
                        }
                    }
                    break;
                case FileNameForm.UserProperty:
                    // This reads a project-level user property, not one of the assembly.
                    textOutput = GetModelObjectUserProperty(value, Form1.Model.GetProjectInfo());
                    break;

                case FileNameForm.IFCAssemblyExportType:
                    textOutput = "IfcBuildingElementProxy";
                    break;
                case FileNameForm.IFCPartExportType:
                    textOutput = "IfcBuildingElementProxy";
                    break;
                case FileNameForm.FixedText:
                    // A fixed localized resource text, the same for every object.
                    textOutput = ResourceStrings.Lookup(39664);
                    break;
                default:
                    break;
            }
            // for cleaning name from unwanted left over
            textOutput = textOutput.Replace(FileNameForm.NullValuePart, string.Empty);

            if (textOutput.Length > maxLength)
            {
                // This keeps the first maxLength characters; a limit of 8 turns "ASSEMBLY01" into
                // "ASSEMBLY".
                return textOutput.Substring(0, maxLength);
            }
            else
            {
                return textOutput;
            }
        }

        /// <summary>
        /// The project's string, integer and double user properties are searched in that order. The
        /// first table holding the name wins, and an empty string comes back when none does.
        /// </summary>
        private string GetModelObjectUserProperty(string userProperty, ProjectInfo projectInfo)
        {
            Hashtable[] userPropertyList = new Hashtable[3];
            userPropertyList[0] = new Hashtable();
            userPropertyList[1] = new Hashtable();
            userPropertyList[2] = new Hashtable();

            projectInfo.GetStringUserProperties(ref userPropertyList[0]);
            projectInfo.GetIntegerUserProperties(ref userPropertyList[1]);
            projectInfo.GetDoubleUserProperties(ref userPropertyList[2]);

            if (userPropertyList[0].ContainsKey(userProperty))
            {
                return (string)userPropertyList[0][userProperty];
            }
            if (userPropertyList[1].ContainsKey(userProperty))
            {
                return (userPropertyList[1][userProperty]).ToString();
            }
            if (userPropertyList[2].ContainsKey(userProperty))
            {
                // Integers and doubles are formatted with the current culture, unlike the
                // invariant formatting in ApplyReplacement.
                return (userPropertyList[2][userProperty]).ToString();
            }

            return string.Empty;
        }
    }
}
