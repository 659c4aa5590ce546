/*
 * Builds an export file name for one part, following the same semicolon-separated
 * "mask,value,length" scheme as the assembly generator. The constructor stores a fresh Model in
 * the shared static Form1.Model, which ApplyReplacement later reads for project name, number and
 * user properties. GetExportFileName parses each piece's length choice and asks ApplyReplacement
 * for text taken from the project, the counter, the free value or the part's own report
 * properties. It then cuts that text to length and appends it in mask order.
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
    public class FileNameGeneratorPart
    {
        /// <summary>
        /// Int16.MaxValue (32767) acts as the limit when no usable length choice is given, so text
        /// is in effect never cut.
        /// </summary>
        private const int DefaultMaxLength = Int16.MaxValue;

        private int counter;
        private Tekla.Structures.Model.Part part = null;
        private string fileNameMaskPartsString = string.Empty;

        public FileNameGeneratorPart(Tekla.Structures.Model.Part part, string fileNameMaskPartsString, int counter)
        {
            // This overwrites the static Form1.Model for every caller, because the project lookups
            // below read it from there.
            Form1.Model = new Tekla.Structures.Model.Model();
            this.part = part;
            this.fileNameMaskPartsString = fileNameMaskPartsString;
            this.counter = counter;
        }

        /// <summary>
        /// Gives the first digit run in the text, or an empty string when it has none; for example,
        /// "L12x" yields "12".
        /// </summary>
        public static string ExtractNumber(string subjectString)
        {
            Regex regex = new Regex("[0-9]+");
            return regex.Match(subjectString).Value;
        }

        public string GetExportFileName()
        {
            StringBuilder newFileName = new StringBuilder();
            // Without a mask string the method returns an empty name.
            if (!string.IsNullOrEmpty(fileNameMaskPartsString))
            {
                List<string> exportFileNameMaskPieces = fileNameMaskPartsString.Split(';').ToList();

                foreach (string exportFileNameMaskPiece in exportFileNameMaskPieces)
                {
                    // Each piece must split into at least three comma fields, or indexing
                    // maskParts[2] fails.
                    List<string> maskParts = exportFileNameMaskPiece.Split(',').ToList();

                    // Fields equal to FileNameForm.NoneSelected are treated as blank.
                    string mask = maskParts[0].Equals(FileNameForm.NoneSelected) ? string.Empty : maskParts[0];
                    string value = maskParts[1].Equals(FileNameForm.NoneSelected) ? string.Empty : maskParts[1];

                    int maxLength = 0;
                    if (maskParts[2].Equals(FileNameForm.NoneSelected))
                    {
                        maxLength = DefaultMaxLength;
                    }
                    else
                    {
                        string numberString = FileNameGeneratorPart.ExtractNumber(maskParts[2]);
                        if (string.IsNullOrEmpty(numberString))
                        {
                            maxLength = DefaultMaxLength;
                        }
                        else
                        {
                            // The choice's digits pick an entry in FileNameForm.Length, and that
                            // entry's own digits become the limit; for example, "2" selecting an
                            // entry like "16 characters" gives 16, while an entry without digits
                            // leaves the limit at DefaultMaxLength.
                            maxLength = string.IsNullOrEmpty(FileNameGeneratorPart.ExtractNumber(FileNameForm.Length[int.Parse(numberString)])) ? DefaultMaxLength : int.Parse(FileNameGeneratorPart.ExtractNumber(FileNameForm.Length[int.Parse(numberString)]));
                        }
                    }

                    string newMaskString = ApplyReplacement(this.part, mask, value, maxLength);
                    // Nothing is inserted between pieces.
                    newFileName.Append(newMaskString);
                }
            }

            return newFileName.ToString();
        }

        private string ApplyReplacement(Tekla.Structures.Model.Part modelObject, string mask, string value, int maxLength)
        {
            string textOutput = string.Empty;
            int intOutput = 0;

            // Masks that match no case, including the blank one, leave textOutput empty.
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
                    // Prefix and number are read from the part's PART.* properties, although the
                    // mask kinds carry assembly names.
                    modelObject.GetReportProperty("PART.PREFIX_USER_INPUT", ref textOutput);
                    break;
                case FileNameForm.AssemblyNumber:
                    modelObject.GetReportProperty("PART.POS", ref textOutput);
                    break;
                case FileNameForm.PartNamePartsReportprop:
                    // This is read as an integer directly from the part.
                    modelObject.GetReportProperty("PARTNAME_PARTS", ref intOutput);
                    textOutput = intOutput.ToString();
                    break;
                case FileNameForm.ReportProperty:
                    Hashtable reportProperties = new Hashtable();
                    ArrayList propertyNames = new ArrayList();
                    propertyNames.Add(value);
                    // One name is sent in all three type lists so the property is found whatever
                    // its type.
                    modelObject.GetAllReportProperties(propertyNames, propertyNames, propertyNames, ref reportProperties);
                    if (reportProperties.Count > 0)
                    {
                        if (reportProperties[value].GetType() == typeof(double))
                        {
                            // Doubles become whole numbers in invariant culture; with banker's
                            // rounding 3.5 gives "4" and 4.5 gives "4".
                            textOutput = Math.Round((double)reportProperties[value]).ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            textOutput = reportProperties[value].ToString();
                        }
                    }
                    break;
                case FileNameForm.UserProperty:
                    // This is a project user property, not a property of the part.
                    textOutput = GetModelObjectUserProperty(value, Form1.Model.GetProjectInfo());
                    break;

                case FileNameForm.IFCAssemblyExportType:
                    textOutput = "IfcBuildingElementProxy";
                    break;
                case FileNameForm.IFCPartExportType:
                    textOutput = "IfcBuildingElementProxy";
                    break;
                case FileNameForm.FixedText:
                    textOutput = ResourceStrings.Lookup(39664);
                    break;
                default:
                    break;
            }
            // for cleaning name from unwanted left over
            textOutput = textOutput.Replace(FileNameForm.NullValuePart, string.Empty);

            if (textOutput.Length > maxLength)
            {
                // With maxLength 4, "BEAM-12" becomes "BEAM".
                return textOutput.Substring(0, maxLength);
            }
            else
            {
                return textOutput;
            }
        }

        /// <summary>
        /// This checks the project's string, then integer, then double user properties, and returns
        /// the first hit or an empty string.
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
                // There is no culture argument here, so the current culture sets the decimal
                // separator.
                return (userPropertyList[2][userProperty]).ToString();
            }

            return string.Empty;
        }
    }
}
