// Stand-in for the host's dialog library (Tekla.Structures.Dialog and .UIControls): a form base
// that binds controls to attribute names, the save/load bar and the standard property folders.
// Saved settings are name=value lines in <model>/attributes/<saved name>.<form name>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures.Dialog.UIControls;

namespace Tekla.Structures.Dialog
{
    /// <summary>Records each control's attribute name, type and bound property (null: not bound).</summary>
    public class StructuresExtender
    {
        internal readonly Dictionary<Control, string> AttributeNames = new Dictionary<Control, string>();
        internal readonly Dictionary<Control, string> AttributeTypeNames = new Dictionary<Control, string>();
        internal readonly Dictionary<Control, string> BindPropertyNames = new Dictionary<Control, string>();

        public void SetAttributeName(Control control, string name) { AttributeNames[control] = name; }

        public void SetAttributeTypeName(Control control, string typeName) { AttributeTypeNames[control] = typeName; }

        public void SetBindPropertyName(Control control, string propertyName) { BindPropertyNames[control] = propertyName; }

        /// <summary>The controls that have both an attribute name and a bound property.</summary>
        internal IEnumerable<Control> BoundControls
        {
            get { return AttributeNames.Keys.Where(c => AttributeNames[c] != null && BindPropertyNames.TryGetValue(c, out string p) && p != null); }
        }
    }

    public class ApplicationFormBase : Form
    {
        protected StructuresExtender structuresExtender = new StructuresExtender();

        /// <summary>Lists the saved settings in the form's save/load bars.</summary>
        public void InitializeForm()
        {
            foreach (SaveLoad saveLoad in AllControls(this).OfType<SaveLoad>())
            {
                saveLoad.ListSaved();
            }
        }

        public void SetAttributeValue(Control control, object value)
        {
            var property = control.GetType().GetProperty(structuresExtender.BindPropertyNames[control]);
            property.SetValue(control, Convert.ChangeType(value, property.PropertyType));
        }

        public T GetAttributeValue<T>(string attributeName)
        {
            Control control = structuresExtender.BoundControls.First(c => structuresExtender.AttributeNames[c] == attributeName);
            return (T)Convert.ChangeType(BoundValue(control), typeof(T));
        }

        internal void SaveValues(string path)
        {
            File.WriteAllLines(path, structuresExtender.BoundControls.Select(c => structuresExtender.AttributeNames[c] + "=" + BoundValue(c)));
        }

        internal void LoadValues(string path)
        {
            foreach (var value in ModelFile.ReadAttributes(path))
            {
                Control control = structuresExtender.BoundControls.FirstOrDefault(c => structuresExtender.AttributeNames[c] == value.Key);
                if (control != null)
                {
                    SetAttributeValue(control, value.Value);
                }
            }
        }

        private object BoundValue(Control control)
        {
            return control.GetType().GetProperty(structuresExtender.BindPropertyNames[control]).GetValue(control);
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }
    }
}

namespace Tekla.Structures.Dialog.UIControls
{
    public static class EnvironmentFiles
    {
        /// <summary>The model folder and its attributes folder.</summary>
        public static List<string> GetStandardPropertyFileDirectories()
        {
            string modelPath = new Model.Model().GetInfo().ModelPath;
            return new List<string> { modelPath, Path.Combine(modelPath, "attributes") };
        }

        /// <summary>The names of the files in these folders that end with ending, each once.</summary>
        public static List<string> GetMultiDirectoryFileList(List<string> directories, string ending)
        {
            return directories.Where(Directory.Exists).SelectMany(Directory.GetFiles).Select(Path.GetFileName)
                .Where(name => name.EndsWith(ending)).Distinct().ToList();
        }
    }

    /// <summary>The bar at the top of a form: the saved names, Load, and Save as with a name box.</summary>
    public class SaveLoad : UserControl
    {
        public enum HelpFileTypeEnum
        {
            General
        }

        private readonly ComboBox savedNames = new ComboBox { Name = "savedNames", DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
        private readonly Button loadButton = new Button { Name = "loadButton", Text = "Load", Width = 60 };
        private readonly Button saveAsButton = new Button { Name = "saveAsButton", Text = "Save as", Width = 60 };
        private readonly TextBox saveAsName = new TextBox { Name = "saveAsName", Width = 150 };

        public SaveLoad()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            foreach (Control control in new Control[] { savedNames, loadButton, saveAsButton, saveAsName })
            {
                control.Margin = new Padding(0, 0, 4, 0);
                panel.Controls.Add(control);
            }
            Controls.Add(panel);
            loadButton.Click += (sender, e) => LoadSelected();
            saveAsButton.Click += (sender, e) => SaveAs();
        }

        public event EventHandler AttributesLoaded;

        public HelpFileTypeEnum HelpFileType { get; set; }

        public string HelpKeyword { get; set; }

        public string HelpUrl { get; set; }

        public string UserDefinedHelpFilePath { get; set; }

        public string SaveAsText
        {
            get { return saveAsName.Text; }
            set { saveAsName.Text = value; }
        }

        private string Extension
        {
            get { return "." + FindForm().Name; }
        }

        private string FolderPath
        {
            get { return EnvironmentFiles.GetStandardPropertyFileDirectories()[1]; }
        }

        internal void ListSaved()
        {
            savedNames.Items.Clear();
            foreach (string name in EnvironmentFiles.GetMultiDirectoryFileList(new List<string> { FolderPath }, Extension))
            {
                savedNames.Items.Add(name.Substring(0, name.Length - Extension.Length));
            }
        }

        private void SaveAs()
        {
            if (SaveAsText.Length == 0)
            {
                return;
            }
            Directory.CreateDirectory(FolderPath);
            ((ApplicationFormBase)FindForm()).SaveValues(Path.Combine(FolderPath, SaveAsText + Extension));
            string saved = SaveAsText;
            ListSaved();
            savedNames.SelectedItem = saved;
        }

        private void LoadSelected()
        {
            if (savedNames.SelectedItem == null)
            {
                return;
            }
            ((ApplicationFormBase)FindForm()).LoadValues(Path.Combine(FolderPath, savedNames.SelectedItem + Extension));
            AttributesLoaded?.Invoke(this, EventArgs.Empty);
        }
    }
}
