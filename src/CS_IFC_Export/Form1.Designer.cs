using System.Drawing;
using System.Windows.Forms;

namespace CS_IFC_Export
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl_main;
        private System.Windows.Forms.TabPage tabPage_settings;
        private System.Windows.Forms.CheckBox checkBox_showexport;
        private System.Windows.Forms.ComboBox comboBox_excelsheet;
        private System.Windows.Forms.Label label_excelschema;
        private System.Windows.Forms.Button button_setOutputFileName;
        private System.Windows.Forms.Label label_filename;
        private System.Windows.Forms.TextBox textBox_directoy;
        private System.Windows.Forms.Label label_dirname;
        private Tekla.Structures.Dialog.UIControls.SaveLoad m_saveLoadControl;
        private System.Windows.Forms.Label labelfilenamemask;
        private System.Windows.Forms.TextBox textBox_filenamemask;
        private System.Windows.Forms.Button button_selectdir;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.HelpProvider m_HelpProvider;
        private System.Windows.Forms.Button button_export;
        private System.Windows.Forms.Label label_sorttype;
        private System.Windows.Forms.ComboBox comboBox_sorttype;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label_progress;
        private System.Windows.Forms.TabPage tabPage_about;
        private System.Windows.Forms.Label _about_;
        private System.Windows.Forms.PictureBox pictureBox_tekla;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Label _version__;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_main;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            tabControl_main = new TabControl();
            tabPage_settings = new TabPage();
            label_progress = new Label();
            progressBar = new ProgressBar();
            button_export = new Button();
            label_sorttype = new Label();
            comboBox_sorttype = new ComboBox();
            button_selectdir = new Button();
            textBox_filenamemask = new TextBox();
            labelfilenamemask = new Label();
            label_dirname = new Label();
            textBox_directoy = new TextBox();
            label_filename = new Label();
            button_setOutputFileName = new Button();
            label_excelschema = new Label();
            comboBox_excelsheet = new ComboBox();
            checkBox_showexport = new CheckBox();
            tabPage_about = new TabPage();
            _about_ = new Label();
            pictureBox_tekla = new PictureBox();
            label_version = new Label();
            _version__ = new Label();
            m_saveLoadControl = new Tekla.Structures.Dialog.UIControls.SaveLoad();
            folderBrowserDialog = new FolderBrowserDialog();
            m_HelpProvider = new HelpProvider();
            tableLayoutPanel_main = new TableLayoutPanel();
            tabControl_main.SuspendLayout();
            tabPage_settings.SuspendLayout();
            tabPage_about.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox_tekla)).BeginInit();
            tableLayoutPanel_main.SuspendLayout();
            SuspendLayout();
            // 
            // tabControl_main
            // 
            structuresExtender.SetAttributeName(tabControl_main, null);
            structuresExtender.SetAttributeTypeName(tabControl_main, null);
            structuresExtender.SetBindPropertyName(tabControl_main, null);
            tabControl_main.Controls.Add(tabPage_settings);
            tabControl_main.Controls.Add(tabPage_about);
            tabControl_main.Dock = DockStyle.Fill;
            tabControl_main.Location = new Point(3, 33);
            tabControl_main.Name = "tabControl_main";
            tabControl_main.SelectedIndex = 0;
            tabControl_main.Size = new Size(470, 218);
            tabControl_main.TabIndex = 0;
            // 
            // tabPage_edit
            // 
            structuresExtender.SetAttributeName(tabPage_settings, null);
            structuresExtender.SetAttributeTypeName(tabPage_settings, null);
            structuresExtender.SetBindPropertyName(tabPage_settings, null);
            tabPage_settings.Controls.Add(label_progress);
            tabPage_settings.Controls.Add(progressBar);
            tabPage_settings.Controls.Add(button_export);
            tabPage_settings.Controls.Add(label_sorttype);
            tabPage_settings.Controls.Add(comboBox_sorttype);
            tabPage_settings.Controls.Add(button_selectdir);
            tabPage_settings.Controls.Add(textBox_filenamemask);
            tabPage_settings.Controls.Add(labelfilenamemask);
            tabPage_settings.Controls.Add(label_dirname);
            tabPage_settings.Controls.Add(textBox_directoy);
            tabPage_settings.Controls.Add(label_filename);
            tabPage_settings.Controls.Add(button_setOutputFileName);
            tabPage_settings.Controls.Add(label_excelschema);
            tabPage_settings.Controls.Add(comboBox_excelsheet);
            tabPage_settings.Controls.Add(checkBox_showexport);
            tabPage_settings.Location = new Point(4, 22);
            tabPage_settings.Name = "tabPage_edit";
            tabPage_settings.Padding = new Padding(3);
            tabPage_settings.Size = new Size(462, 192);
            tabPage_settings.TabIndex = 0;
            tabPage_settings.Text = "Edit";
            tabPage_settings.UseVisualStyleBackColor = true;
            // 
            // label_progress
            // 
            structuresExtender.SetAttributeName(label_progress, null);
            structuresExtender.SetAttributeTypeName(label_progress, null);
            label_progress.AutoSize = true;
            structuresExtender.SetBindPropertyName(label_progress, null);
            label_progress.Location = new Point(223, 160);
            label_progress.Margin = new Padding(2, 0, 2, 0);
            label_progress.Name = "label_progress";
            label_progress.Size = new Size(30, 13);
            label_progress.TabIndex = 21;
            label_progress.Text = "0/0";
            // 
            // progressBar
            // 
            structuresExtender.SetAttributeName(progressBar, null);
            structuresExtender.SetAttributeTypeName(progressBar, null);
            structuresExtender.SetBindPropertyName(progressBar, null);
            progressBar.Location = new Point(11, 134);
            progressBar.Margin = new Padding(2);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(446, 19);
            progressBar.TabIndex = 20;
            // 
            // button_export
            // 
            structuresExtender.SetAttributeName(button_export, null);
            structuresExtender.SetAttributeTypeName(button_export, null);
            structuresExtender.SetBindPropertyName(button_export, null);
            button_export.Location = new Point(11, 165);
            button_export.Name = "button_export";
            button_export.Size = new Size(122, 20);
            button_export.TabIndex = 19;
            button_export.Text = "Export";
            button_export.UseVisualStyleBackColor = true;
            button_export.Click += button_export_Click;
            // 
            // label_sorttype
            // 
            structuresExtender.SetAttributeName(label_sorttype, null);
            structuresExtender.SetAttributeTypeName(label_sorttype, null);
            label_sorttype.AutoSize = true;
            structuresExtender.SetBindPropertyName(label_sorttype, null);
            label_sorttype.Location = new Point(9, 86);
            label_sorttype.Name = "label_sorttype";
            label_sorttype.Size = new Size(100, 13);
            label_sorttype.TabIndex = 18;
            label_sorttype.Text = "Selection filter";
            // 
            // comboBox_sorttype
            // 
            structuresExtender.SetAttributeName(comboBox_sorttype, "comboBox_sorttype");
            structuresExtender.SetAttributeTypeName(comboBox_sorttype, "String");
            structuresExtender.SetBindPropertyName(comboBox_sorttype, "Text");
            comboBox_sorttype.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_sorttype.FormattingEnabled = true;
            comboBox_sorttype.Items.AddRange(new object[] { "a. Selected assemblies", "b. All assemblies", "c. Selected parts (only beams and contourplates)", "d. All parts (only beams and contourplates)" });
            comboBox_sorttype.Location = new Point(130, 86);
            comboBox_sorttype.Name = "comboBox_sorttype";
            comboBox_sorttype.Size = new Size(327, 21);
            comboBox_sorttype.TabIndex = 17;
            // 
            // button_selectdir
            // 
            structuresExtender.SetAttributeName(button_selectdir, null);
            structuresExtender.SetAttributeTypeName(button_selectdir, null);
            structuresExtender.SetBindPropertyName(button_selectdir, null);
            button_selectdir.Location = new Point(322, 35);
            button_selectdir.Name = "button_selectdir";
            button_selectdir.Size = new Size(34, 20);
            button_selectdir.TabIndex = 15;
            button_selectdir.Text = "...";
            button_selectdir.UseVisualStyleBackColor = true;
            button_selectdir.Click += button_selectdir_Click;
            // 
            // textBox_filenamemask
            // 
            structuresExtender.SetAttributeName(textBox_filenamemask, "textBox_filenamemask");
            structuresExtender.SetAttributeTypeName(textBox_filenamemask, "String");
            structuresExtender.SetBindPropertyName(textBox_filenamemask, "Text");
            textBox_filenamemask.Location = new Point(249, 60);
            textBox_filenamemask.Name = "textBox_filenamemask";
            textBox_filenamemask.Size = new Size(25, 20);
            textBox_filenamemask.TabIndex = 13;
            textBox_filenamemask.Visible = false;
            // 
            // labelfilenamemask
            // 
            structuresExtender.SetAttributeName(labelfilenamemask, null);
            structuresExtender.SetAttributeTypeName(labelfilenamemask, null);
            labelfilenamemask.AutoSize = true;
            structuresExtender.SetBindPropertyName(labelfilenamemask, null);
            labelfilenamemask.Location = new Point(8, 63);
            labelfilenamemask.Name = "labelfilenamemask";
            labelfilenamemask.Size = new Size(108, 13);
            labelfilenamemask.TabIndex = 12;
            labelfilenamemask.Text = "File name mask";
            // 
            // label_dirname
            // 
            structuresExtender.SetAttributeName(label_dirname, null);
            structuresExtender.SetAttributeTypeName(label_dirname, null);
            label_dirname.AutoSize = true;
            structuresExtender.SetBindPropertyName(label_dirname, null);
            label_dirname.Location = new Point(8, 35);
            label_dirname.Name = "label_dirname";
            label_dirname.Size = new Size(94, 13);
            label_dirname.TabIndex = 11;
            label_dirname.Text = "Directory path";
            // 
            // textBox_directoy
            // 
            structuresExtender.SetAttributeName(textBox_directoy, "textBox_directoy");
            structuresExtender.SetAttributeTypeName(textBox_directoy, "String");
            structuresExtender.SetBindPropertyName(textBox_directoy, "Text");
            textBox_directoy.Location = new Point(130, 35);
            textBox_directoy.Name = "textBox_directoy";
            textBox_directoy.Size = new Size(186, 20);
            textBox_directoy.TabIndex = 10;
            textBox_directoy.Text = "\\SKAP";
            textBox_directoy.Leave += textBox_directoy_Leave;
            // 
            // label_filename
            // 
            structuresExtender.SetAttributeName(label_filename, ResourceStrings.Lookup(40468));
            structuresExtender.SetAttributeTypeName(label_filename, "String");
            label_filename.AutoSize = true;
            structuresExtender.SetBindPropertyName(label_filename, "Text");
            label_filename.Location = new Point(127, 63);
            label_filename.Name = "label_filename";
            label_filename.Size = new Size(116, 13);
            label_filename.TabIndex = 9;
            label_filename.Text = "...";
            // 
            // button_setOutputFileName
            // 
            structuresExtender.SetAttributeName(button_setOutputFileName, null);
            structuresExtender.SetAttributeTypeName(button_setOutputFileName, null);
            structuresExtender.SetBindPropertyName(button_setOutputFileName, null);
            button_setOutputFileName.Location = new Point(362, 35);
            button_setOutputFileName.Name = "button_setOutputFileName";
            button_setOutputFileName.Size = new Size(94, 20);
            button_setOutputFileName.TabIndex = 8;
            button_setOutputFileName.Text = "File name...";
            button_setOutputFileName.UseVisualStyleBackColor = true;
            button_setOutputFileName.Click += button_setOutputFileName_Click;
            // 
            // label_excelschema
            // 
            structuresExtender.SetAttributeName(label_excelschema, null);
            structuresExtender.SetAttributeTypeName(label_excelschema, null);
            label_excelschema.AutoSize = true;
            structuresExtender.SetBindPropertyName(label_excelschema, null);
            label_excelschema.Location = new Point(8, 8);
            label_excelschema.Name = "label_excelschema";
            label_excelschema.Size = new Size(102, 13);
            label_excelschema.TabIndex = 6;
            label_excelschema.Text = "Select *.xlsx schema";
            // 
            // comboBox_excelsheet
            // 
            structuresExtender.SetAttributeName(comboBox_excelsheet, "SKAP_Att_Txt01");
            structuresExtender.SetAttributeTypeName(comboBox_excelsheet, "String");
            structuresExtender.SetBindPropertyName(comboBox_excelsheet, "Text");
            comboBox_excelsheet.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_excelsheet.FormattingEnabled = true;
            comboBox_excelsheet.Location = new Point(130, 8);
            comboBox_excelsheet.Name = "comboBox_excelsheet";
            comboBox_excelsheet.Size = new Size(327, 21);
            comboBox_excelsheet.TabIndex = 4;
            // 
            // checkBox_showexport
            // 
            structuresExtender.SetAttributeName(checkBox_showexport, null);
            structuresExtender.SetAttributeTypeName(checkBox_showexport, null);
            checkBox_showexport.AutoSize = true;
            structuresExtender.SetBindPropertyName(checkBox_showexport, null);
            checkBox_showexport.Location = new Point(10, 112);
            checkBox_showexport.Name = "checkBox_showexport";
            checkBox_showexport.Size = new Size(98, 17);
            checkBox_showexport.TabIndex = 1;
            checkBox_showexport.Text = "Open directory after export?";
            checkBox_showexport.UseVisualStyleBackColor = true;
            // 
            // tabPage_about
            // 
            structuresExtender.SetAttributeName(tabPage_about, null);
            structuresExtender.SetAttributeTypeName(tabPage_about, null);
            structuresExtender.SetBindPropertyName(tabPage_about, null);
            tabPage_about.Controls.Add(_about_);
            tabPage_about.Controls.Add(pictureBox_tekla);
            tabPage_about.Controls.Add(label_version);
            tabPage_about.Controls.Add(_version__);
            tabPage_about.Location = new Point(4, 22);
            tabPage_about.Name = "tabPage_about";
            tabPage_about.Padding = new Padding(3);
            tabPage_about.Size = new Size(462, 192);
            tabPage_about.TabIndex = 1;
            tabPage_about.Text = "About";
            tabPage_about.UseVisualStyleBackColor = true;
            // 
            // _about_
            // 
            structuresExtender.SetAttributeName(_about_, null);
            structuresExtender.SetAttributeTypeName(_about_, null);
            _about_.AutoSize = true;
            structuresExtender.SetBindPropertyName(_about_, null);
            _about_.Location = new Point(184, 14);
            _about_.Name = "_about_";
            _about_.Size = new Size(0, 13);
            _about_.TabIndex = 20;
            // 
            // pictureBox_tekla
            // 
            structuresExtender.SetAttributeName(pictureBox_tekla, null);
            structuresExtender.SetAttributeTypeName(pictureBox_tekla, null);
            structuresExtender.SetBindPropertyName(pictureBox_tekla, null);
            pictureBox_tekla.Image = (Image)resources.GetObject("pictureBox_tekla.Image");
            pictureBox_tekla.Location = new Point(15, 30);
            pictureBox_tekla.Name = "pictureBox_tekla";
            pictureBox_tekla.Size = new Size(155, 155);
            pictureBox_tekla.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox_tekla.TabIndex = 19;
            pictureBox_tekla.TabStop = false;
            // 
            // label_version
            // 
            structuresExtender.SetAttributeName(label_version, null);
            structuresExtender.SetAttributeTypeName(label_version, null);
            label_version.AutoSize = true;
            structuresExtender.SetBindPropertyName(label_version, null);
            label_version.Location = new Point(93, 14);
            label_version.Name = "label_version";
            label_version.Size = new Size(61, 13);
            label_version.TabIndex = 18;
            label_version.Text = "[version]";
            // 
            // _version__
            // 
            structuresExtender.SetAttributeName(_version__, null);
            structuresExtender.SetAttributeTypeName(_version__, null);
            _version__.AutoSize = true;
            structuresExtender.SetBindPropertyName(_version__, null);
            _version__.Location = new Point(35, 14);
            _version__.Name = "_version__";
            _version__.Size = new Size(52, 13);
            _version__.TabIndex = 17;
            _version__.Text = "Version";
            // 
            // m_saveLoadControl
            // 
            structuresExtender.SetAttributeName(m_saveLoadControl, null);
            structuresExtender.SetAttributeTypeName(m_saveLoadControl, null);
            m_saveLoadControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            structuresExtender.SetBindPropertyName(m_saveLoadControl, null);
            m_saveLoadControl.Dock = DockStyle.Fill;
            m_saveLoadControl.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
            m_saveLoadControl.HelpKeyword = "";
            m_saveLoadControl.HelpUrl = "";
            m_saveLoadControl.Location = new Point(4, 4);
            m_saveLoadControl.Margin = new Padding(4);
            m_saveLoadControl.Name = "m_saveLoadControl";
            m_saveLoadControl.SaveAsText = "";
            m_saveLoadControl.Size = new Size(468, 22);
            m_saveLoadControl.TabIndex = 1;
            m_saveLoadControl.UserDefinedHelpFilePath = null;
            m_saveLoadControl.AttributesLoaded += m_saveLoadControl_AttributesLoaded;
            // 
            // tableLayoutPanel_main
            // 
            structuresExtender.SetAttributeName(tableLayoutPanel_main, null);
            structuresExtender.SetAttributeTypeName(tableLayoutPanel_main, null);
            structuresExtender.SetBindPropertyName(tableLayoutPanel_main, null);
            tableLayoutPanel_main.ColumnCount = 1;
            tableLayoutPanel_main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel_main.Controls.Add(m_saveLoadControl, 0, 0);
            tableLayoutPanel_main.Controls.Add(tabControl_main, 0, 1);
            tableLayoutPanel_main.Dock = DockStyle.Fill;
            tableLayoutPanel_main.Location = new Point(0, 0);
            tableLayoutPanel_main.Name = "tableLayoutPanel_main";
            tableLayoutPanel_main.RowCount = 2;
            tableLayoutPanel_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel_main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel_main.Size = new Size(476, 254);
            tableLayoutPanel_main.TabIndex = 2;
            // 
            // Form1
            // 
            structuresExtender.SetAttributeName(this, null);
            structuresExtender.SetAttributeTypeName(this, null);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            structuresExtender.SetBindPropertyName(this, null);
            ClientSize = new Size(476, 254);
            Controls.Add(tableLayoutPanel_main);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form1";
            Text = "Export to SKAP files";

            Load += new System.EventHandler(this.Form1_Load);
            tabControl_main.ResumeLayout(false);
            tabPage_settings.ResumeLayout(false);
            tabPage_settings.PerformLayout();
            tabPage_about.ResumeLayout(false);
            tabPage_about.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox_tekla)).EndInit();
            tableLayoutPanel_main.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
