using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CS_IFC_Export;
using Xunit;

// One window at a time: the tests share the UI thread's message loop and the TEKLA_MODEL setting.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CS_IFC_Export.Tests
{
    /// <summary>Writes a model folder, starts Form1 on it as Program.Main does, and drives the window.</summary>
    internal static class UI
    {
        /// <summary>Two assemblies share B1 and their beams 1001; plate 31 sits in sub-assembly 4 of assembly 3.</summary>
        public const string Hall = @"project;name=Hall;number=P-7;CLIENT=Acme;PHASE:i=2;RATIO:d=1.5
assembly;id=1;main=11;selected;POS_NUMBER=B1;ASSEMBLY_POS=B1;ASSEMBLY.POS=1;WEIGHT:d=812.6
beam;id=11;assembly=1;selected;PARTPOS=1001;PART.POS=1001;PARTNAME_PARTS:i=5
assembly;id=2;main=21;selected;POS_NUMBER=B1;ASSEMBLY_POS=B1;ASSEMBLY.POS=1
beam;id=21;assembly=2;PARTPOS=1001;PART.POS=1001
assembly;id=3;main=31;POS_NUMBER=C1;ASSEMBLY_POS=C1;ASSEMBLY.POS=1
assembly;id=4;main=31;father=3;POS_NUMBER=S1
contourplate;id=31;assembly=4;selected;PARTPOS=2001;PART.POS=2001
bolt;id=40;selected";

        /// <summary>Makes a model folder with the schema file in its attributes folder and opens it in the host.</summary>
        public static string Model(string text)
        {
            string folder = Path.Combine(Path.GetTempPath(), "skap-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "attributes"));
            File.WriteAllText(Path.Combine(folder, "model.txt"), text);
            File.WriteAllText(Path.Combine(folder, "attributes", "SpreadSheet.SpreadSheet.xslx"), "SKAP_Att_Txt02=SpreadSheet\n");
            Environment.SetEnvironmentVariable("TEKLA_MODEL", folder);
            return folder;
        }

        public static Form1 Start()
        {
            var form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks the button. A message box it shows is read and closed; another dialog is handed to
        /// `dialog`, which closes it. Gives the texts of the message boxes.
        /// </summary>
        public static List<string> Click(Form form, string button, Action<Form> dialog = null)
        {
            var messages = new List<string>();
            var handled = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal && handled.Add(f)).ToList())
                    {
                        FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null)
                        {
                            messages.Add((string)text.GetValue(open));
                            open.Close();
                        }
                        else
                        {
                            dialog(open);
                        }
                    }
                };
                timer.Start();
                Find<Button>(form, button).PerformClick();
            }
            return messages;
        }

        /// <summary>Sets the mask through the "File name..." dialog and its OK button.</summary>
        public static void SetMask(Form form, string mask)
        {
            Click(form, "button_setOutputFileName", dialog =>
            {
                ((FileNameForm)dialog).FileNameMaskPartsString = mask;
                dialog.AcceptButton.PerformClick();
            });
        }

        /// <summary>The records of the export components inserted in the model, one dictionary each.</summary>
        public static List<Dictionary<string, string>> Records(string model)
        {
            string path = Path.Combine(model, "components.txt");
            return !File.Exists(path) ? new List<Dictionary<string, string>>() : File.ReadAllLines(path)
                .Select(line => line.Split(';').ToDictionary(f => f.Substring(0, f.IndexOf('=')), f => f.Substring(f.IndexOf('=') + 1)))
                .ToList();
        }
    }
}
