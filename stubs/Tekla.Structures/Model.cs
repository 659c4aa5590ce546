// Stand-in for the host's Open API (Tekla.Structures, .Model, .Model.UI, .Model.Operations,
// .Geometry3d). The model "open in the host" is the folder named by the TEKLA_MODEL environment
// variable; its file model.txt holds one object a line:
//   kind;field;field;...
// kind is project, assembly, beam, contourplate or any other word (neither assembly nor part).
// Fields: id, assembly, main and father (links by id), name and number (the project's), and
// selected (selected when the program starts). Any other NAME=value is a string property,
// NAME:i=value an int and NAME:d=value a double: user properties on the project line, report
// properties on an object line. Blank lines and lines starting with # are skipped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Tekla.Structures
{
    public class Identifier
    {
        public int ID { get; set; }
    }

    public static class TeklaStructures
    {
        /// <summary>The host's window as a dialog owner: here the program's active window.</summary>
        public static IWin32Window MainWindow
        {
            get { return Form.ActiveForm; }
        }
    }

    /// <summary>One line of the model file.</summary>
    internal class ModelRecord
    {
        public string Kind;
        public bool Selected;
        public readonly Dictionary<string, string> Fields = new Dictionary<string, string>();
        public readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

        public int Link(string field)
        {
            string value;
            return Fields.TryGetValue(field, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
        }
    }

    internal static class ModelFile
    {
        private static readonly string[] FieldNames = { "id", "assembly", "main", "father", "name", "number" };
        private static readonly Dictionary<string, List<int>> Selections = new Dictionary<string, List<int>>();

        public static string Folder
        {
            get { return Environment.GetEnvironmentVariable("TEKLA_MODEL") ?? string.Empty; }
        }

        public static string FilePath
        {
            get { return Path.Combine(Folder, "model.txt"); }
        }

        public static bool Exists
        {
            get { return Folder.Length > 0 && File.Exists(FilePath); }
        }

        public static List<ModelRecord> Read()
        {
            var records = new List<ModelRecord>();
            foreach (string line in File.ReadAllLines(FilePath).Select(l => l.Trim()))
            {
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] parts = line.Split(';');
                var record = new ModelRecord { Kind = parts[0].Trim().ToLowerInvariant() };
                foreach (string part in parts.Skip(1))
                {
                    int equals = part.IndexOf('=');
                    if (equals < 0)
                    {
                        record.Selected |= part.Trim() == "selected";
                        continue;
                    }
                    string key = part.Substring(0, equals).Trim();
                    string value = part.Substring(equals + 1).Trim();
                    if (FieldNames.Contains(key))
                    {
                        record.Fields[key] = value;
                    }
                    else if (key.EndsWith(":i"))
                    {
                        record.Properties[key.Substring(0, key.Length - 2)] = int.Parse(value, CultureInfo.InvariantCulture);
                    }
                    else if (key.EndsWith(":d"))
                    {
                        record.Properties[key.Substring(0, key.Length - 2)] = double.Parse(value, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        record.Properties[key] = value;
                    }
                }
                records.Add(record);
            }
            return records;
        }

        public static ModelRecord Find(int id)
        {
            return Read().FirstOrDefault(r => r.Kind != "project" && r.Link("id") == id);
        }

        /// <summary>Makes the object of the record's kind; it reads its data by its Identifier.</summary>
        public static Model.ModelObject Create(ModelRecord record)
        {
            if (record == null)
            {
                return null;
            }
            Model.ModelObject modelObject;
            switch (record.Kind)
            {
                case "assembly": modelObject = new Model.Assembly(); break;
                case "beam": modelObject = new Model.Beam(); break;
                case "contourplate": modelObject = new Model.ContourPlate(); break;
                default: modelObject = new Model.ModelObject(); break;
            }
            modelObject.Identifier = new Identifier { ID = record.Link("id") };
            return modelObject;
        }

        /// <summary>The ids selected in the open model; at first those the file marks selected.</summary>
        public static List<int> Selection
        {
            get
            {
                List<int> selection;
                if (!Selections.TryGetValue(Folder, out selection))
                {
                    selection = Read().Where(r => r.Selected).Select(r => r.Link("id")).ToList();
                    Selections[Folder] = selection;
                }
                return selection;
            }
            set { Selections[Folder] = value; }
        }

        /// <summary>Reads name=value lines, the format of attribute files.</summary>
        public static List<KeyValuePair<string, string>> ReadAttributes(string path)
        {
            return File.ReadAllLines(path).Where(l => l.Contains('='))
                .Select(l => new KeyValuePair<string, string>(l.Substring(0, l.IndexOf('=')), l.Substring(l.IndexOf('=') + 1)))
                .ToList();
        }
    }
}

namespace Tekla.Structures.Geometry3d
{
    public class Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}

namespace Tekla.Structures.Model
{
    public class Model
    {
        public bool GetConnectionStatus()
        {
            return ModelFile.Exists;
        }

        public ModelInfo GetInfo()
        {
            return new ModelInfo { ModelPath = ModelFile.Folder };
        }

        public ProjectInfo GetProjectInfo()
        {
            return new ProjectInfo(ModelFile.Read().FirstOrDefault(r => r.Kind == "project") ?? new ModelRecord());
        }

        public ModelObjectSelector GetModelObjectSelector()
        {
            return new ModelObjectSelector();
        }
    }

    public class ModelInfo
    {
        public string ModelPath { get; set; }
    }

    public class ProjectInfo
    {
        private readonly ModelRecord record;

        internal ProjectInfo(ModelRecord record)
        {
            this.record = record;
        }

        public string Name
        {
            get { return record.Fields.TryGetValue("name", out string name) ? name : string.Empty; }
        }

        public string ProjectNumber
        {
            get { return record.Fields.TryGetValue("number", out string number) ? number : string.Empty; }
        }

        public bool GetStringUserProperties(ref Hashtable values) { return GetUserProperties<string>(values); }

        public bool GetIntegerUserProperties(ref Hashtable values) { return GetUserProperties<int>(values); }

        public bool GetDoubleUserProperties(ref Hashtable values) { return GetUserProperties<double>(values); }

        private bool GetUserProperties<T>(Hashtable values)
        {
            foreach (var property in record.Properties.Where(p => p.Value is T))
            {
                values[property.Key] = property.Value;
            }
            return true;
        }
    }

    public class ModelObject
    {
        public Identifier Identifier { get; set; } = new Identifier();

        /// <summary>The model file's line for this Identifier, read anew on each call.</summary>
        internal ModelRecord Record
        {
            get { return ModelFile.Find(Identifier.ID); }
        }

        public bool GetReportProperty(string name, ref string value) { return GetProperty(name, ref value); }

        public bool GetReportProperty(string name, ref int value) { return GetProperty(name, ref value); }

        /// <summary>Each name is looked up among the properties of its list's type.</summary>
        public bool GetAllReportProperties(ArrayList stringNames, ArrayList doubleNames, ArrayList integerNames, ref Hashtable values)
        {
            ModelRecord record = Record;
            if (record == null)
            {
                return false;
            }
            AddProperties<string>(record, stringNames, values);
            AddProperties<double>(record, doubleNames, values);
            AddProperties<int>(record, integerNames, values);
            return true;
        }

        private static void AddProperties<T>(ModelRecord record, ArrayList names, Hashtable values)
        {
            foreach (string name in names)
            {
                if (record.Properties.TryGetValue(name, out object value) && value is T)
                {
                    values[name] = value;
                }
            }
        }

        private bool GetProperty<T>(string name, ref T value)
        {
            ModelRecord record = Record;
            if (record != null && record.Properties.TryGetValue(name, out object found) && found is T)
            {
                value = (T)found;
                return true;
            }
            return false;
        }

        internal ModelObject Linked(string field)
        {
            ModelRecord record = Record;
            return record == null ? null : ModelFile.Create(ModelFile.Find(record.Link(field)));
        }
    }

    public class Assembly : ModelObject
    {
        public ModelObject GetMainPart() { return Linked("main"); }

        public Assembly GetFatherAssembly() { return Linked("father") as Assembly; }
    }

    public class Part : ModelObject
    {
        public Assembly GetAssembly() { return Linked("assembly") as Assembly; }
    }

    public class Beam : Part
    {
    }

    public class ContourPlate : Part
    {
    }

    public class ModelObjectEnumerator
    {
        private readonly List<ModelObject> objects;
        private int position = -1;

        internal ModelObjectEnumerator(IEnumerable<ModelRecord> records)
        {
            objects = records.Select(ModelFile.Create).ToList();
        }

        public int GetSize() { return objects.Count; }

        /// <summary>At the end, Current keeps the last object.</summary>
        public bool MoveNext()
        {
            if (position + 1 >= objects.Count)
            {
                return false;
            }
            position++;
            return true;
        }

        public ModelObject Current
        {
            get { return position < 0 ? null : objects[position]; }
        }
    }

    public class ModelObjectSelector
    {
        /// <summary>Every object of the model file, in file order.</summary>
        public ModelObjectEnumerator GetAllObjects()
        {
            return new ModelObjectEnumerator(ModelFile.Read().Where(r => r.Kind != "project"));
        }
    }

    public class ComponentInput
    {
        internal readonly List<Geometry3d.Point> Positions = new List<Geometry3d.Point>();

        public bool AddOneInputPosition(Geometry3d.Point point)
        {
            Positions.Add(point);
            return true;
        }
    }

    public class Component
    {
        private readonly ComponentInput input;
        private readonly Dictionary<string, object> attributes = new Dictionary<string, object>();

        public Component(ComponentInput input)
        {
            this.input = input;
        }

        public string Name { get; set; }

        public int Number { get; set; }

        /// <summary>Reads the named attribute file from the first standard property folder holding it.</summary>
        public bool LoadAttributesFromFile(string name)
        {
            string path = Dialog.UIControls.EnvironmentFiles.GetStandardPropertyFileDirectories()
                .Select(folder => Path.Combine(folder, name)).FirstOrDefault(File.Exists);
            if (path == null)
            {
                return false;
            }
            foreach (var attribute in ModelFile.ReadAttributes(path))
            {
                attributes[attribute.Key] = attribute.Value;
            }
            return true;
        }

        public bool SetAttribute(string name, string value) { attributes[name] = value; return true; }

        public bool SetAttribute(string name, int value) { attributes[name] = value; return true; }

        /// <summary>
        /// Records the insert in components.txt in the model folder, one line a component: its name
        /// and number, its input positions, the ids selected now and every attribute it holds.
        /// </summary>
        public bool Insert()
        {
            var fields = new List<string>
            {
                "name=" + Name,
                "number=" + Number,
                "input=" + string.Join(" ", input.Positions.Select(p => FormattableString.Invariant($"({p.X} {p.Y} {p.Z})"))),
                "selected=" + string.Join(",", ModelFile.Selection),
            };
            fields.AddRange(attributes.Select(a => a.Key + "=" + a.Value));
            File.AppendAllText(Path.Combine(ModelFile.Folder, "components.txt"), string.Join(";", fields) + Environment.NewLine);
            return true;
        }
    }

    public class Events
    {
        public delegate void TeklaStructuresExitDelegate();

        public event TeklaStructuresExitDelegate TeklaStructuresExit;

        /// <summary>The host exits when its model file is deleted; a watcher thread then raises TeklaStructuresExit.</summary>
        public void Register()
        {
            string path = ModelFile.FilePath;
            new Thread(() =>
            {
                while (File.Exists(path))
                {
                    Thread.Sleep(100);
                }
                TeklaStructuresExit?.Invoke();
            }) { IsBackground = true }.Start();
        }
    }
}

namespace Tekla.Structures.Model.UI
{
    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetSelectedObjects()
        {
            List<int> selection = ModelFile.Selection;
            return new ModelObjectEnumerator(ModelFile.Read().Where(r => r.Kind != "project" && selection.Contains(r.Link("id"))));
        }

        /// <summary>Makes these objects the selection.</summary>
        public bool Select(ArrayList objects)
        {
            ModelFile.Selection = objects.Cast<ModelObject>().Select(o => o.Identifier.ID).ToList();
            return true;
        }
    }
}

namespace Tekla.Structures.Model.Operations
{
    public static class Operation
    {
        /// <summary>The host's prompt line: here standard output.</summary>
        public static void DisplayPrompt(string message)
        {
            Console.WriteLine(message);
        }
    }
}
