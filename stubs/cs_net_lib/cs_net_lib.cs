// Stand-in for the maker's library cs_net_lib: only what the program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Tekla.Structures.Dialog.UIControls;

namespace cs_net_lib
{
    /// <summary>Translations from a file beside the program, one "text TAB translation" a line.</summary>
    public class CSLocalization
    {
        private readonly Dictionary<string, string> translations = new Dictionary<string, string>();

        public CSLocalization(string file)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            if (File.Exists(path))
            {
                foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 2))
                {
                    translations[pair[0]] = pair[1];
                }
            }
        }

        /// <summary>Translates the Text of the control and of every control in it.</summary>
        public void Localize(Control control)
        {
            if (translations.ContainsKey(control.Text))
            {
                control.Text = translations[control.Text];
            }
            foreach (Control child in control.Controls)
            {
                Localize(child);
            }
        }

        public string GetText(string text)
        {
            return translations.TryGetValue(text, out string translation) ? translation : text;
        }
    }

    /// <summary>Keeps the form's position between runs in a small file in the user's application data.</summary>
    public class UIPosition
    {
        public UIPosition(Form form, bool keepPosition)
        {
            if (!keepPosition)
            {
                return;
            }
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "cs_net_lib", form.Name + ".position");
            if (File.Exists(path))
            {
                int[] xy = File.ReadAllText(path).Split(',').Select(int.Parse).ToArray();
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new System.Drawing.Point(xy[0], xy[1]);
            }
            form.FormClosed += (sender, e) =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, form.Left + "," + form.Top);
            };
        }
    }

    /// <summary>Joins the form's F1 help and the save/load bar's help to one help word.</summary>
    public class UIHelp
    {
        public UIHelp(Form form, HelpProvider helpProvider, SaveLoad saveLoad, string help)
        {
            helpProvider.SetHelpKeyword(form, help);
            helpProvider.SetShowHelp(form, true);
            saveLoad.HelpKeyword = help;
        }
    }

    public static class Constants
    {
        /// <summary>The calling program's version.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProtectedVersion()
        {
            return System.Reflection.Assembly.GetCallingAssembly().GetName().Version.ToString();
        }
    }

    public static class Model
    {
        /// <summary>Climbs father assemblies to the top one.</summary>
        public static Tekla.Structures.Model.Assembly GetMainAssembly(Tekla.Structures.Model.Assembly assembly)
        {
            while (assembly?.GetFatherAssembly() is Tekla.Structures.Model.Assembly father)
            {
                assembly = father;
            }
            return assembly;
        }
    }
}
