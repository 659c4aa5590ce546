/*
 * Drives an export dialog inside Tekla Structures. It turns the directory box into an output
 * folder, collects assemblies or parts by the chosen selection filter, groups them by position
 * number, and inserts one CPbimSKAP component per group, each given a target file path. The
 * constructor connects to the running model and closes the form when Tekla Structures exits.
 * button_export_Click resets the grouping lists and two result flags, then passes an enumerator to
 * GetAssembly or GetPart. Those two share the progress bar, the status flags and sFileMaskString.
 * The mask string comes from the file name dialog or is rebuilt when saved settings load, so it
 * must be set before an export uses it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Linq;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model.UI;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using cs_net_lib;

namespace CS_IFC_Export
{
    public partial class Form1 : ApplicationFormBase
    {
        /// <summary>
        /// Mirrors the directory text box after a folder pick or when the box loses focus;
        /// GetExportPath reads the text box itself.
        /// </summary>
        private string sExportDirectory = String.Empty;
        private string sExportFileName = String.Empty;
        /// <summary>
        /// Mask parts passed to FileNameGenerator and FileNameGeneratorPart; set by the file name
        /// dialog and by AttributesLoaded, empty until one of them runs.
        /// </summary>
        private string sFileMaskString = String.Empty;
        /// <summary>
        /// True when the last object enumerated by GetAssembly resolved to an assembly; decides
        /// whether a failed export shows only a status prompt.
        /// </summary>
        private bool bIsItemAttribute = false;
        private ModelObjectEnumerator _modelObjectEnumerator;
        private CSLocalization cLocalization;
        /// <summary>
        /// Set when at least one component was inserted and no group stopped the loop; cleared by
        /// an ErrorBarcode break.
        /// </summary>
        private bool bCheckIfComponentDone = false;
        private Assembly oAssembly = null;
        private Part oPart = null;
        /// <summary>
        /// Gates opening the export folder in the shell after a run; false after an ErrorBarcode
        /// break even if earlier groups were inserted.
        /// </summary>
        private bool bCheckIfSifFile = false;
        /// <summary>
        /// Part pass counterpart of bIsItemAttribute: true once GetPart has grouped a beam or
        /// contour plate.
        /// </summary>
        private bool bCSExportOK = false;
        /// <summary>
        /// Starts true, meaning nothing exportable was found yet; any grouped object sets it false,
        /// and the success branch sets it back to true.
        /// </summary>
        private bool bExcludeExportOK = true;
        /// <summary>
        /// One entry per distinct POS_NUMBER (assemblies) or PARTPOS (parts), holding the first
        /// object's identifier and a running count.
        /// </summary>
        private List<ObjectReference> cAssemblyCount = new List<ObjectReference>();
        private List<ObjectReference> cPartCount = new List<ObjectReference>();
        /// <summary>
        /// Static, so other classes can reach the connected model as Form1.Model without a form
        /// reference.
        /// </summary>
        private static Tekla.Structures.Model.Model model;
        public static Tekla.Structures.Model.Model Model
        {
            get { return model; }
            set { model = value; }
        }
        /// <summary>
        /// Called from OnModelClosed when Tekla Structures exits; the constructor only creates it
        /// when a model connection exists.
        /// </summary>
        private CloseDialog closeDialogDelegate;
        public CloseDialog CloseDialogDelegate
        {
            get { return closeDialogDelegate; }
            set { closeDialogDelegate = value; }
        }
        private Events tSEvents;
        public Events TSEvents
        {
            get { return tSEvents; }
            protected set { tSEvents = value; }
        }
        private Tekla.Structures.Model.Model CurrentModel { get; set; }

        #region constructors
        /// <summary>
        /// Order matters: controls must exist before InitializeForm, and the model connection must
        /// be checked before localization and event registration, which depend on a running Tekla
        /// Structures.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            InitializeForm();
            CurrentModel = new Tekla.Structures.Model.Model();
            // The file name generators read the model as Form1.Model.
            Model = CurrentModel;
            // Without a connection the process ends with exit code -1 right after the message, so
            // the lines below only run when connected.
            if (CurrentModel.GetConnectionStatus())
            {
                cLocalization = new CSLocalization(ResourceStrings.Lookup(39341));
                cLocalization.Localize(this);

                CloseDialogDelegate = new CloseDialog(CloseMyDialog);
                TSEvents = new Events();
                // Register must follow the handler attachment; the event then drives
                // OnModelClosed, which closes this form.
                TSEvents.TeklaStructuresExit += new Events.TeklaStructuresExitDelegate(OnModelClosed);
                TSEvents.Register();
            }
            else
            {
                MessageBox.Show("No active Tekla Structures model is not open!", "Export to LDM",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Environment.Exit(-1);
            }

            // These helpers are created for their side effects on the form (window position and
            // help wiring); no reference is kept.
            new UIPosition(this, true);
            new UIHelp(this, m_HelpProvider, m_saveLoadControl, ResourceStrings.Lookup(40257));
            _about_.Text = cs_net_lib.Constants.GetProtectedVersion();
            
        }
        /// <summary>
        /// Invoke runs Close on the thread that owns the form, whichever thread raises the exit
        /// event.
        /// </summary>
        public void CloseMyDialog()
        {
            this.Invoke((System.Windows.Forms.MethodInvoker)this.Close);
        }
        #endregion

        /// <summary>
        /// Resolves the output folder from the directory box. Examples: "\SKAP" becomes "\SKAP\",
        /// its directory is "\SKAP", trimmed to "SKAP", giving the model folder plus "SKAP".
        /// "C:\out\a.sif" returns "C:\out" as is. An absolute "C:\out" survives Path.Combine, which
        /// returns its second argument when that argument is rooted.
        /// </summary>
        public string GetExportPath()
        {
            string fileName = textBox_directoy.Text;

            // A trailing separator makes GetDirectoryName return the folder itself rather than its
            // parent; text with an extension is treated as a file path.
            if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
            {
                if (!fileName.EndsWith($"{Path.DirectorySeparatorChar}"))
                {
                    fileName += $"{Path.DirectorySeparatorChar}";
                }
            }

            // GetDirectoryName returns null for a root such as "C:\"; the empty string then makes
            // Path.Combine yield the plain model path.
            var folderName = Path.GetDirectoryName(fileName) ?? String.Empty;

            // A path naming a .sif file yields that file's folder and skips the model-relative
            // step.
            if (fileName.Contains(".sif"))
            {
                return folderName;
            }

            // A leading separator makes the text rooted, and Path.Combine would then drop the
            // model path, so it is trimmed first.
            if (folderName.StartsWith($"{Path.DirectorySeparatorChar}"))
            {
                folderName = folderName.TrimStart($"{Path.DirectorySeparatorChar}".ToCharArray());
            }

            return Path.Combine(CurrentModel.GetInfo().ModelPath, folderName);
        }

        //Form Event handlers
        void Form1_Load(object sender, EventArgs e)
        {
            var PropertySheetExt = "SpreadSheet.xslx";

            // Fills the attribute file list with every matching file found across the standard
            // property directories; duplicates across directories each get their own entry.
            foreach (var filePath in EnvironmentFiles.GetMultiDirectoryFileList(EnvironmentFiles.GetStandardPropertyFileDirectories(), PropertySheetExt))
            {
                comboBox_excelsheet.Items.Add(filePath);
            }

            // Only an item equal to this string becomes selected; export later reads SelectedItem,
            // so a list without it needs a user choice.
            comboBox_excelsheet.SelectedItem = "SpreadSheet.SpreadSheet.xslx";

            // Shows the mask the file name dialog reports at start-up, before the user opens it.
            FileNameForm fileNameForm = new FileNameForm(this);
            label_filename.Text = fileNameForm.ExportFileNameMask;
        }

        /// <summary>
        /// Seeds the dialog with the current mask parts so it opens with the saved choices.
        /// </summary>
        private void button_setOutputFileName_Click(object sender, EventArgs e)
        {
            FileNameForm fileNameForm = new FileNameForm(this);
            fileNameForm.FileNameMaskPartsString = GetAttributeListMaskParts();
            if (fileNameForm.ShowDialog(Tekla.Structures.TeklaStructures.MainWindow) == DialogResult.OK)
            {
                // Writing through SetAttributeValue keeps the bound hidden text box in step, so
                // the save/load control stores the mask with the other settings.
                SetAttributeValue(this.label_filename, fileNameForm.ExportFileNameMask);
                SetAttributeValue(this.textBox_filenamemask, fileNameForm.FileNameMaskPartsString);
                sFileMaskString = fileNameForm.FileNameMaskPartsString;
                label_filename.Text = fileNameForm.ExportFileNameMask;
            }
        }

        /// <summary>
        /// Every failure in path resolution, folder creation or the export passes is caught below
        /// and shown in full as a message box, so the dialog stays open.
        /// </summary>
        private void button_export_Click(object sender, EventArgs e)
        {
            try
            {
                var exportPath = GetExportPath();

                // Creates the resolved folder, including missing parents, before any component
                // gets a path inside it.
                if (!Directory.Exists(exportPath))
                {
                    Directory.CreateDirectory(exportPath);
                }

                Tekla.Structures.Model.UI.ModelObjectSelector modelObjectSelector = new Tekla.Structures.Model.UI.ModelObjectSelector();

                // Fresh lists and result flags on every click, so counts and results from an
                // earlier export, one that stopped among them, never add to this one.
                cAssemblyCount = new List<ObjectReference>();
                cPartCount = new List<ObjectReference>();
                bExcludeExportOK = true;
                bCSExportOK = false;

                // Indices follow the combo box items: 0 and 1 export assemblies (selected or all),
                // 2 and 3 export beams and contour plates (selected or all). With no item chosen
                // the index is -1 and nothing happens.
                switch (this.comboBox_sorttype.SelectedIndex)
                {
                    case 0:
                        _modelObjectEnumerator = modelObjectSelector.GetSelectedObjects();
                        GetAssembly(_modelObjectEnumerator, cAssemblyCount, exportPath);
                        break;
                    case 1:
                        {
                            _modelObjectEnumerator = CurrentModel.GetModelObjectSelector().GetAllObjects();
                            GetAssembly(_modelObjectEnumerator, cAssemblyCount, exportPath);
                        }
                        break;
                    case 2:
                        _modelObjectEnumerator = modelObjectSelector.GetSelectedObjects();
                        GetPart(_modelObjectEnumerator, cPartCount, exportPath);
                        break;
                    case 3:
                        {
                            _modelObjectEnumerator = CurrentModel.GetModelObjectSelector().GetAllObjects();
                            GetPart(_modelObjectEnumerator, cPartCount, exportPath);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                // This also shows the NullReferenceException from SelectedItem.ToString() when no
                // attribute file is chosen.
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// The text box changes only on OK, but the field is copied either way, so a cancel still
        /// syncs it with the current text.
        /// </summary>
        private void button_selectdir_Click(object sender, EventArgs e)
        {
            DialogResult result = this.folderBrowserDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.textBox_directoy.Text = folderBrowserDialog.SelectedPath;
            }

            sExportDirectory = this.textBox_directoy.Text;
        }

        /// <summary>
        /// Concatenates, in index order 0 to FileNameForm.PartCount - 1, the attribute values of
        /// any controls named checkBoxMaskPartGroupBox_Part{i} found anywhere in this form; names
        /// with no control add nothing.
        /// </summary>
        string GetAttributeListMaskParts()
        {
            StringBuilder partsString = new StringBuilder();
            for (int i = 0; i < FileNameForm.PartCount; i++)
            {
                var fieldName = $"checkBoxMaskPartGroupBox_Part{i}";
                var fields = this.Controls.Find(fieldName, true);
                if (fields.Length != 0)
                {
                    partsString.Append(GetAttributeValue<string>(fieldName));
                }
            }
            return partsString.ToString();
        }

        /// <summary>
        /// Groups assemblies by POS_NUMBER. Each group keeps the identifier of the first assembly
        /// seen and counts the identical items. One component run then exports one file per group.
        /// </summary>
        private void GetAssembly(ModelObjectEnumerator _modelObjectEnumerator, List<ObjectReference> cAssemblyCount, string exportPath)
        {
            // An empty enumerator skips both passes and shows the "No part or assembly found!"
            // warning below.
            if (_modelObjectEnumerator.GetSize() > 0)
            {
                // Example: selecting an assembly and two of its parts that resolve to it yields
                // its ID three times; only the first is counted.
                var countedAssemblies = new HashSet<int>();
                while (_modelObjectEnumerator.MoveNext())
                {
                    oAssembly = _modelObjectEnumerator.Current as Assembly;

                    if (oAssembly == null)
                    {
                        Part part = _modelObjectEnumerator.Current as Part;
                        if (part != null)
                        {
                            // A part stands for the assembly that GetMainAssembly returns for the
                            // part's assembly, so selecting a part exports that assembly.
                            oAssembly = cs_net_lib.Model.GetMainAssembly(part.GetAssembly());
                        }
                    }

                    // An assembly counts once, however many of its parts come with it.
                    if (oAssembly != null && !countedAssemblies.Add(oAssembly.Identifier.ID))
                    {
                        continue;
                    }

                    if (oAssembly != null)
                    {
                        var barcodePos = string.Empty;
                        oAssembly.GetReportProperty("POS_NUMBER", ref barcodePos);

                        bIsItemAttribute = true;
                        bExcludeExportOK = false;

                        var bcountBarcodeGroup = false;
                        // Linear search by name. Example: POS_NUMBERs A, B, A give two entries, A
                        // (holding the first A's identifier) and B; the second A adds one to A's
                        // Count.
                        for (int i = 0; i < cAssemblyCount.Count; i++)
                        {
                            if (cAssemblyCount[i].Name == barcodePos)
                            {
                                ObjectReference cNameCount = cAssemblyCount[i];
                                cNameCount.Count = cNameCount.Count + 1;
                                bcountBarcodeGroup = true;
                                break;
                            }
                        }

                        if (!bcountBarcodeGroup)
                        {
                            cAssemblyCount.Add(new ObjectReference(barcodePos, oAssembly.Identifier));
                        }
                    }
                    else
                    {
                        // Objects that give no assembly overwrite these flags, so their values
                        // reflect the last object enumerated.
                        bCheckIfSifFile = false;
                        bIsItemAttribute = false;
                    }
                }
                // Second pass: one component per group, with the progress bar and label stepping
                // through the groups.
                for (int i = 0; i < cAssemblyCount.Count; i++)
                {
                    int icount = cAssemblyCount[i].Count;
                    // The new object carries only the stored identifier; Select and
                    // GetReportProperty below use it to reach the model assembly.
                    oAssembly = new Assembly();
                    oAssembly.Identifier = cAssemblyCount[i].Identifier;

                    if (oAssembly != null)
                    {
                        ArrayList _array = new ArrayList();
                        _array.Add(oAssembly);

                        var _modelObjectSelector = new Tekla.Structures.Model.UI.ModelObjectSelector();
                        _modelObjectSelector.Select(_array);

                        var barcodePosition = string.Empty;

                        // Maximum is the group count and Value runs from 1 to that count, so the
                        // value stays in range. Three groups show "1/3", "2/3", "3/3".
                        progressBar.Minimum = 0;
                        progressBar.Maximum = cAssemblyCount.Count;
                        progressBar.Value = i + 1;
                        label_progress.Text = $"{i + 1}/{cAssemblyCount.Count}";
                        oAssembly.GetReportProperty("POS_NUMBER", ref barcodePosition);

                        // A POS_NUMBER containing "ErrorBarcode" stops the whole run with a
                        // warning.
                        if (!barcodePosition.Contains("ErrorBarcode"))
                        {
                            if (oAssembly != null)
                            {
                                ComponentInput componentInput = new ComponentInput();
                                componentInput.AddOneInputPosition(new Tekla.Structures.Geometry3d.Point(0, 0, 0));
                                Component component = new Component(componentInput);
                                component.Name = "CPbimSKAP";
                                component.Number = -100000;
                                // Loads the chosen attribute file into the component; a null
                                // SelectedItem throws here, and the exception reaches the catch in
                                // button_export_Click.
                                component.LoadAttributesFromFile(comboBox_excelsheet.SelectedItem.ToString());
                                // Set component Attributes
                                FileNameGenerator fileNameGenerator = new FileNameGenerator(oAssembly, sFileMaskString, icount);
                                // The file name comes from the group's assembly, the mask parts
                                // and the group's count.
                                sExportFileName = fileNameGenerator.GetExportFileName();
                                // The file is placed in the resolved export folder, the one that
                                // was created and is opened after the export.
                                string export_file = System.IO.Path.Combine(exportPath, sExportFileName);

                                // The component gets the full target path as an attribute; prodnr
                                // is fixed at 0 for every group.
                                component.SetAttribute("SKAP_Att_Txt01", export_file);
                                component.SetAttribute("prodnr", 0);

                                component.Insert();

                                bCheckIfSifFile = true;
                                bCheckIfComponentDone = true;
                                Operation.DisplayPrompt(cLocalization.GetText("Exporting..."));

                                bExcludeExportOK = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(cLocalization.GetText("No POS_NUMBER was found\nCheck the picture!"), cLocalization.GetText("Export to SKAP files"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            bCheckIfSifFile = false;
                            bCheckIfComponentDone = false;
                            // Leaves the remaining groups unprocessed; components inserted earlier
                            // stay in the model, but the folder is not opened and no success
                            // message appears.
                            break;
                        }
                    }
                }
                if (bCheckIfSifFile)
                {
                    if (checkBox_showexport.Checked)
                    {
                        Process.Start(new ProcessStartInfo() { FileName = exportPath, UseShellExecute = true, Verb = "open" });
                    }
                }
                // Outcome order: success needs an inserted component, an unbroken loop and at
                // least one grouped assembly; then a stopped run with an assembly last enumerated
                // gets only a prompt; then "nothing found" gets a warning.
                if (bCheckIfComponentDone && !bExcludeExportOK)
                {
                    MessageBox.Show(cLocalization.GetText("All *.SIF files were exported!"), cLocalization.GetText("Export to SKAP files"), MessageBoxButtons.OK);
                    Operation.DisplayPrompt(cLocalization.GetText("All *.SIF files were exported!"));
                    bExcludeExportOK = true;
                    return;
                }

                if (!bCheckIfComponentDone && bIsItemAttribute)
                {
                    Operation.DisplayPrompt(cLocalization.GetText("No POS_NUMBER was found\nCheck the picture!"));
                    return;
                }

                if (bExcludeExportOK)
                {
                    MessageBox.Show(cLocalization.GetText("Select main part or main assembly!"), cLocalization.GetText("Export to SKAP files"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Operation.DisplayPrompt(cLocalization.GetText("Select main part or main assembly!"));
                }
            }
            else
            {
                // Reached only when the enumerator reports size 0; the second pass and the outcome
                // messages do not run.
                MessageBox.Show(cLocalization.GetText("No part or assembly found!"), cLocalization.GetText("Export to SKAP files"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bCheckIfSifFile = false;
            }
        }

        /// <summary>
        /// Same flow as GetAssembly, but for single parts. Only beams and contour plates are
        /// grouped, by PARTPOS, and each group counts its identical parts. Any other
        /// object type is skipped.
        /// </summary>
        private void GetPart(ModelObjectEnumerator _modelObjectEnumerator, List<ObjectReference> cPartCount, string exportPath)
        {
            // Mirrors GetAssembly, but groups by PARTPOS and builds names with
            // FileNameGeneratorPart.
            if (_modelObjectEnumerator.GetSize() > 0)
            {
                while (_modelObjectEnumerator.MoveNext())
                {
                    // Only beams and contour plates pass; every other object, assemblies included,
                    // is skipped without touching the flags.
                    if (_modelObjectEnumerator.Current is Beam)
                    {
                        oPart = _modelObjectEnumerator.Current as Beam;
                    }
                    else if (_modelObjectEnumerator.Current is ContourPlate)
                    {
                        oPart = _modelObjectEnumerator.Current as ContourPlate;
                    }
                    else
                    {
                        continue;
                    }

                    if ((oPart != null && oPart.GetType() == typeof(Beam)) || oPart.GetType() == typeof(ContourPlate))
                    {
                        var barcodePos = string.Empty;
                        // Example: PARTPOS values P1, P1, P2 give two groups, with one extra count
                        // added to P1.
                        oPart.GetReportProperty("PARTPOS", ref barcodePos);

                        var bcountBarcodeGroup = false;
                        for (int i = 0; i < cPartCount.Count; i++)
                        {
                            if (cPartCount[i].Name == barcodePos)
                            {
                                ObjectReference cNameCount = cPartCount[i];
                                cNameCount.Count = cNameCount.Count + 1;
                                bcountBarcodeGroup = true;
                                break;
                            }
                        }

                        if (!bcountBarcodeGroup)
                        {
                            cPartCount.Add(new ObjectReference(barcodePos, oPart.Identifier));
                        }
                        // Records that a part was grouped; the outcome checks below read these two
                        // flags.
                        bCSExportOK = true;
                        bExcludeExportOK = false;
                    }
                    else
                    {
                        bCheckIfSifFile = false;
                        bCSExportOK = false;
                    }
                }
                // Second pass, one component per PARTPOS group, with progress shown as in
                // GetAssembly.
                for (int i = 0; i < cPartCount.Count; i++)
                {
                    int iCount = cPartCount[i].Count;

                    if (_modelObjectEnumerator.Current is Beam)
                    {
                        oPart = _modelObjectEnumerator.Current as Beam;
                    }
                    if (_modelObjectEnumerator.Current is ContourPlate)
                    {
                        oPart = _modelObjectEnumerator.Current as ContourPlate;
                    }

                    // Overwriting the Identifier makes the property read, selection and file name
                    // below refer to the group's first part.
                    oPart.Identifier = cPartCount[i].Identifier;

                    if (oPart != null)
                    {
                        ArrayList _array = new ArrayList();
                        _array.Add(oPart);

                        var _modelObjectSelector = new Tekla.Structures.Model.UI.ModelObjectSelector();
                        _modelObjectSelector.Select(_array);

                        var barcodePosition = string.Empty;
                        progressBar.Minimum = 0;
                        progressBar.Maximum = cPartCount.Count;
                        progressBar.Value = i + 1;
                        label_progress.Text = $"{i + 1}/{cPartCount.Count}";
                        oPart.GetReportProperty("PARTPOS", ref barcodePosition);

                        // Same stop rule as the assembly pass: an "ErrorBarcode" value ends the
                        // loop with a warning.
                        if (!barcodePosition.Contains("ErrorBarcode"))
                        {
                            ComponentInput componentInput = new ComponentInput();
                            componentInput.AddOneInputPosition(new Tekla.Structures.Geometry3d.Point(0, 0, 0));
                            Component component = new Component(componentInput);
                            component.Name = "CPbimSKAP";
                            component.Number = -100000;
                            // Same attribute file load as the assembly pass; a missing selection
                            // throws here and reaches the catch in button_export_Click.
                            component.LoadAttributesFromFile(comboBox_excelsheet.SelectedItem.ToString());
                            // Set component Attributes
                            FileNameGeneratorPart fileNameGeneratorPart = new FileNameGeneratorPart(oPart, sFileMaskString, iCount);
                            sExportFileName = fileNameGeneratorPart.GetExportFileName();
                            var export_file = System.IO.Path.Combine(exportPath, sExportFileName);

                            component.SetAttribute("SKAP_Att_Txt01", export_file);
                            component.SetAttribute("prodnr", 0);

                            // Inserting the component is the per-group export step; the flags
                            // after it mark the run as having produced output.
                            component.Insert();

                            bCheckIfSifFile = true;
                            bCheckIfComponentDone = true;

                            Operation.DisplayPrompt(cLocalization.GetText("Exporting..."));
                            
                            bExcludeExportOK = false;

                        }
                        else
                        {
                            MessageBox.Show(cLocalization.GetText("No POS_NUMBER was found\nCheck the picture!"), cLocalization.GetText("Export to SKAP files"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            bCheckIfSifFile = false;
                            bCheckIfComponentDone = false;
                            // Stops at the first bad group; earlier components stay inserted and
                            // the success branch is skipped.
                            break;
                        }
                    }

                }
                if (bCheckIfSifFile)
                {
                    if (checkBox_showexport.Checked)
                    {
                        Process.Start(new ProcessStartInfo() { FileName = exportPath, UseShellExecute = true, Verb = "open" });
                    }
                }
                if (bCheckIfComponentDone && !bExcludeExportOK)
                {
                    MessageBox.Show(cLocalization.GetText("All *.SIF files were exported!"), cLocalization.GetText("Export to SKAP files"), MessageBoxButtons.OK);
                    Operation.DisplayPrompt(cLocalization.GetText("All *.SIF files were exported!"));
                    bExcludeExportOK = true;
                    return;
                }
                // Reached after an ErrorBarcode break when parts were grouped: only a status
                // prompt is shown.
                if (!bCheckIfComponentDone && bCSExportOK)
                {
                    Operation.DisplayPrompt(cLocalization.GetText("No POS_NUMBER was found\nCheck the picture!"));
                    return;
                }
                // Still true only when no beam or contour plate was enumerated.
                if (bExcludeExportOK)
                {
                    MessageBox.Show(cLocalization.GetText("Select main part!"), cLocalization.GetText("Export to SKAP files"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Operation.DisplayPrompt(cLocalization.GetText("Select main part or main assembly!"));
                }
            }
            else
            {
                // Reached only when the enumerator reports size 0.
                MessageBox.Show(cLocalization.GetText("No part or assembly found!"), cLocalization.GetText("Export to SKAP files"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bCheckIfSifFile = false;
            }
        }

        /// <summary>
        /// Keeps the field in step with typed text; export reads the text box directly.
        /// </summary>
        private void textBox_directoy_Leave(object sender, EventArgs e)
        {
            sExportDirectory = this.textBox_directoy.Text;
        }

        /// <summary>
        /// After a saved setting loads, the mask is rebuilt from the loaded controls so export and
        /// the label use it rather than the previous mask.
        /// </summary>
        private void m_saveLoadControl_AttributesLoaded(object sender, EventArgs e)
        {
            FileNameForm fileNameForm = new FileNameForm(this);
            fileNameForm.FileNameMaskPartsString = GetAttributeListMaskParts();
            SetAttributeValue(this.textBox_filenamemask, fileNameForm.FileNameMaskPartsString);
            sFileMaskString = fileNameForm.FileNameMaskPartsString;
            label_filename.Text = fileNameForm.ExportFileNameMask;
        }

        /// <summary>
        /// Disposes the designer's component container before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handler for the Tekla Structures exit event registered in the constructor; it relies on
        /// CloseDialogDelegate, which is only created when a model connection exists.
        /// </summary>
        void OnModelClosed()
        {
            CloseDialogDelegate();
        }

        /// <summary>
        /// Signature used by CloseDialogDelegate; CloseMyDialog is the method bound to it.
        /// </summary>
        public delegate void CloseDialog();
    }

}
