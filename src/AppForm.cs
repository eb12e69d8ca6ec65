/*
 * A Windows form for a grep-style search. LoadConfig and SaveConfig copy the checkbox states and
 * text fields to and from m_config under named keys. Scan builds a GrepEngine from the current
 * controls, wires its three events to the handlers below and calls DoGrep. The handlers then
 * append filename, matched-line or count rows to m_listResults. The ShowFilename and ShowLineno
 * flags that Scan sets on the list decide how OnLineMatch lays out each row.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using LR.App;
using LR.Windows.Forms;

using Shell.NET.Core;
using Shell.NET.Core.Engines;

namespace Shell.NET.GrepW {
    public class AppForm : Shell.NET.Core.Forms.ScannerAppBaseForm {
        private LR.Windows.Forms.DirectoryTextBox m_baseDirectory;
        private System.Windows.Forms.CheckBox m_optShowFile;
        private System.Windows.Forms.CheckBox m_optFirstOnly;
        private System.Windows.Forms.CheckBox m_optIgnoreCase;
        private System.Windows.Forms.CheckBox m_optCountMode;
        private System.Windows.Forms.CheckBox m_optFileMode;
        private System.Windows.Forms.CheckBox m_optLineno;
        private System.Windows.Forms.CheckBox m_optReverse;
        private System.Windows.Forms.CheckBox m_optRegex;
        private LR.Windows.Forms.FilePatternTextBox m_exclFiles;
        private LR.Windows.Forms.FilePatternTextBox m_inclFiles;
        private System.Windows.Forms.Label m_lblBaseDirectory;
        private System.Windows.Forms.Label m_lblIncludePatterns;
        private System.Windows.Forms.Label m_lblTextPattern;
        private System.Windows.Forms.Label m_lblExcludePatterns;
        private System.Windows.Forms.Label lblTextEncoding;
        private LR.Windows.Forms.Widgets.TextEncodingComboBox cboTextEncoding;
        private LR.Windows.Forms.RegexTextBox m_textPattern;

        public AppForm() : this(null, null) { }
        /// <summary>
        /// Runs after the base constructor, since InitializeComponent sets properties on inherited
        /// controls such as m_tabMain and m_listResults.
        /// </summary>
        public AppForm(LR.App.AppConfig config, LR.App.CmdLineApp app) : base(config, app) {
            InitializeComponent();
        }

        /// <summary>
        /// The fallbacks true for LineNo, IgnoreCase and ShowFile match the checked state set in
        /// InitializeComponent. The regex option is read under the key "Checked", the same key
        /// SaveConfig writes, so both must change together or the saved state is not found.
        /// </summary>
        protected override void LoadConfig() {
            base.LoadConfig();

            m_optLineno.Checked = m_config.Get("LineNo", true);
            m_optReverse.Checked = m_config.Get("Reverse", false);
            m_optFileMode.Checked = m_config.Get("FileMode", false);
            m_optCountMode.Checked = m_config.Get("CountMode", false);
            m_optRegex.Checked = m_config.Get("Checked", false);
            m_optFirstOnly.Checked = m_config.Get("FirstOnly", false);
            m_optIgnoreCase.Checked = m_config.Get("IgnoreCase", true);
            m_optShowFile.Checked = m_config.Get("ShowFile", true);

            m_baseDirectory.Text = m_config.Get("BaseDirectory");
            m_textPattern.Text = m_config.Get("TextPattern");
            m_inclFiles.Text = m_config.Get("IncludedFiles");
            m_exclFiles.Text = m_config.Get("ExcludedFiles");
        }

        /// <summary>
        /// Writes this form's keys first and calls base.SaveConfig last.
        /// </summary>
        protected override void SaveConfig() {
            m_config.Set("LineNo", m_optLineno.Checked);
            m_config.Set("Reverse", m_optReverse.Checked);
            m_config.Set("FileMode", m_optFileMode.Checked);
            m_config.Set("CountMode", m_optCountMode.Checked);
            m_config.Set("Checked", m_optRegex.Checked);
            m_config.Set("FirstOnly", m_optFirstOnly.Checked);
            m_config.Set("IgnoreCase", m_optIgnoreCase.Checked);
            m_config.Set("ShowFile", m_optShowFile.Checked);

            m_config.Set("BaseDirectory", m_baseDirectory.Text);
            m_config.Set("TextPattern", m_textPattern.Text);
            m_config.Set("IncludedFiles", m_inclFiles.Text);
            m_config.Set("ExcludedFiles", m_exclFiles.Text);

            base.SaveConfig();
        }

        protected override void Scan() {
            // Prepare grep engine 
            GrepEngine engine = new GrepEngine();
            // Stores the engine in the inherited m_engine field before SetupEngine runs.
            m_engine = engine;
            engine.OptLineno = m_optLineno.Checked;
            engine.OptReverse = m_optReverse.Checked;
            engine.OptFileMode = m_optFileMode.Checked;
            engine.OptCountMode = m_optCountMode.Checked;
            engine.OptRegex = m_optRegex.Checked;
            engine.OptFirstOnly = m_optFirstOnly.Checked;
            engine.OptIgnoreCase = m_optIgnoreCase.Checked;
            // If no encoding is selected, SelectedItem is null and the cast passes null on.
            engine.OptEncoding = (Encoding) cboTextEncoding.SelectedItem;
            SetupEngine();
            engine.OnFileMatch += new GrepEngine.FileMatch(OnFileMatch);
            engine.OnFileCount += new GrepEngine.FileCount(OnFileCount);
            engine.OnLineMatch += new GrepEngine.LineMatch(OnLineMatch);

            // Clear current output so that we can repopulate it.
            m_listResults.ShowFilename = m_optShowFile.Checked;
            // Copies the engine flag, which equals m_optLineno.Checked, so OnLineMatch formats
            // rows to match the run.
            m_listResults.ShowLineno = engine.OptLineno;
            m_listResults.BaseDirectory = m_baseDirectory.Text;
            // Cleared before DoGrep, so OnLineMatch's last-row check never sees a row from a
            // previous search.
            m_listResults.Clear();

            // RUN ME
            engine.Pattern = m_textPattern.Text;
            engine.BaseDirectory = m_baseDirectory.Text;
            // Each box's whole text is added as one entry, even when empty.
            engine.Includes.Add(m_inclFiles.Text);
            engine.Excludes.Add(m_exclFiles.Text);
            engine.DoGrep();
        }

        private void InitializeComponent() { 
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AppForm));
            this.m_baseDirectory = new LR.Windows.Forms.DirectoryTextBox();
            this.m_inclFiles = new LR.Windows.Forms.FilePatternTextBox();
            this.m_textPattern = new LR.Windows.Forms.RegexTextBox();
            this.m_lblBaseDirectory = new System.Windows.Forms.Label();
            this.m_lblIncludePatterns = new System.Windows.Forms.Label();
            this.m_lblTextPattern = new System.Windows.Forms.Label();
            this.m_optShowFile = new System.Windows.Forms.CheckBox();
            this.m_optFirstOnly = new System.Windows.Forms.CheckBox();
            this.m_optIgnoreCase = new System.Windows.Forms.CheckBox();
            this.m_optCountMode = new System.Windows.Forms.CheckBox();
            this.m_optFileMode = new System.Windows.Forms.CheckBox();
            this.m_optLineno = new System.Windows.Forms.CheckBox();
            this.m_optReverse = new System.Windows.Forms.CheckBox();
            this.m_optRegex = new System.Windows.Forms.CheckBox();
            this.m_exclFiles = new LR.Windows.Forms.FilePatternTextBox();
            this.m_lblExcludePatterns = new System.Windows.Forms.Label();
            this.lblTextEncoding = new System.Windows.Forms.Label();
            this.cboTextEncoding = new LR.Windows.Forms.Widgets.TextEncodingComboBox();
            this.m_tabHeader.SuspendLayout();
            this.m_tabMain.SuspendLayout();
            this.m_tabOptions.SuspendLayout();
            this.m_pnlOptionsFooter.SuspendLayout();
            this.m_pnlMainFooter.SuspendLayout();
            this.m_pnlStartStop.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_listResults
            // 
            this.m_listResults.Location = new System.Drawing.Point(0, 208);
            this.m_listResults.Name = "m_listResults";
            this.m_listResults.Size = new System.Drawing.Size(656, 226);
            this.m_listResults.TabIndex = 9;
            // 
            // m_tabHeader
            // 
            this.m_tabHeader.Name = "m_tabHeader";
            this.m_tabHeader.Size = new System.Drawing.Size(656, 208);
            // 
            // m_tabMain
            // 
            this.m_tabMain.Controls.Add(this.m_exclFiles);
            this.m_tabMain.Controls.Add(this.m_lblExcludePatterns);
            this.m_tabMain.Controls.Add(this.m_baseDirectory);
            this.m_tabMain.Controls.Add(this.m_inclFiles);
            this.m_tabMain.Controls.Add(this.m_textPattern);
            this.m_tabMain.Controls.Add(this.m_lblBaseDirectory);
            this.m_tabMain.Controls.Add(this.m_lblIncludePatterns);
            this.m_tabMain.Controls.Add(this.m_lblTextPattern);
            this.m_tabMain.Name = "m_tabMain";
            this.m_tabMain.Size = new System.Drawing.Size(648, 176);
            this.m_tabMain.TabIndex = 6;
            this.m_tabMain.Text = "Files and patterns";
            this.m_tabMain.Controls.SetChildIndex(this.m_pnlMainFooter, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_lblTextPattern, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_lblIncludePatterns, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_lblBaseDirectory, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_textPattern, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_inclFiles, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_baseDirectory, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_lblExcludePatterns, 0);
            this.m_tabMain.Controls.SetChildIndex(this.m_exclFiles, 0);
            // 
            // m_tabOptions
            // 
            this.m_tabOptions.Controls.Add(this.cboTextEncoding);
            this.m_tabOptions.Controls.Add(this.lblTextEncoding);
            this.m_tabOptions.Controls.Add(this.m_optShowFile);
            this.m_tabOptions.Controls.Add(this.m_optFirstOnly);
            this.m_tabOptions.Controls.Add(this.m_optIgnoreCase);
            this.m_tabOptions.Controls.Add(this.m_optCountMode);
            this.m_tabOptions.Controls.Add(this.m_optFileMode);
            this.m_tabOptions.Controls.Add(this.m_optLineno);
            this.m_tabOptions.Controls.Add(this.m_optReverse);
            this.m_tabOptions.Controls.Add(this.m_optRegex);
            this.m_tabOptions.Name = "m_tabOptions";
            this.m_tabOptions.Size = new System.Drawing.Size(648, 176);
            this.m_tabOptions.Controls.SetChildIndex(this.m_pnlOptionsFooter, 0);
            this.m_tabOptions.Controls.SetChildIndex(this.m_optRegex, 0);
            this.m_tabOptions.Controls.SetChildIndex(this.m_optReverse, 0);
            this.m_tabOptions.Controls.SetChildIndex(this.m_optLineno, 0);
            this.m_tabOptions.Controls.SetChildIndex(this.m_optFileMode, 0);
            this.m_tabOptions.Controls.SetChildIndex(this.m_optCountMode, 0);
            this.m_tabOptions.Controls.SetChildIndex(this.m_optIgnoreCase, 0);
            this.m_tabOptions.Controls.SetChildIndex(this.m_optFirstOnly, 0);
            this.m_tabOptions.Controls.SetChildIndex(this.m_optShowFile, 0);
            this.m_tabOptions.Controls.SetChildIndex(this.lblTextEncoding, 0);
            this.m_tabOptions.Controls.SetChildIndex(this.cboTextEncoding, 0);
            // 
            // m_lblCurrentFile
            // 
            this.m_lblCurrentFile.Name = "m_lblCurrentFile";
            this.m_lblCurrentFile.Size = new System.Drawing.Size(627, 28);
            this.m_lblCurrentFile.TabIndex = 17;
            // 
            // m_pnlOptionsFooter
            // 
            this.m_pnlOptionsFooter.Location = new System.Drawing.Point(0, 136);
            this.m_pnlOptionsFooter.Name = "m_pnlOptionsFooter";
            this.m_pnlOptionsFooter.Size = new System.Drawing.Size(648, 40);
            this.m_pnlOptionsFooter.TabIndex = 2;
            // 
            // m_pnlMainFooter
            // 
            this.m_pnlMainFooter.Location = new System.Drawing.Point(0, 120);
            this.m_pnlMainFooter.Size = new System.Drawing.Size(648, 56);
            this.m_pnlMainFooter.TabIndex = 8;
            // 
            // m_pnlStartStop
            // 
            this.m_pnlStartStop.Location = new System.Drawing.Point(440, 0);
            this.m_pnlStartStop.Name = "m_pnlStartStop";
            this.m_pnlStartStop.TabIndex = 9;
            // 
            // m_btnStop
            // 
            this.m_btnStop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_btnStop.Location = new System.Drawing.Point(8, 8);
            this.m_btnStop.Name = "m_btnStop";
            this.m_btnStop.Size = new System.Drawing.Size(184, 40);
            this.m_btnStop.TabIndex = 11;
            // 
            // m_btnSearch
            // 
            this.m_btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.m_btnSearch.HoverBackColor = System.Drawing.Color.SlateBlue;
            this.m_btnSearch.HoverBorderColor = System.Drawing.Color.SlateBlue;
            this.m_btnSearch.HoverForeColor = System.Drawing.Color.White;
            this.m_btnSearch.Icon = ((System.Drawing.Icon)(resources.GetObject("m_btnSearch.Icon")));
            this.m_btnSearch.Image = null;
            this.m_btnSearch.Location = new System.Drawing.Point(8, 8);
            this.m_btnSearch.Name = "m_btnSearch";
            this.m_btnSearch.NormalBackColor = System.Drawing.Color.Transparent;
            this.m_btnSearch.NormalBorderColor = System.Drawing.Color.DarkBlue;
            this.m_btnSearch.NormalForeColor = System.Drawing.Color.DarkBlue;
            this.m_btnSearch.Size = new System.Drawing.Size(184, 40);
            this.m_btnSearch.TabIndex = 10;
            this.m_btnSearch.Text = "Search";
            // 
            // m_selnCulture
            // 
            this.m_selnCulture.AutoSet = true;
            this.m_selnCulture.BackColor = System.Drawing.Color.Transparent;
            this.m_selnCulture.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_selnCulture.Location = new System.Drawing.Point(528, 0);
            this.m_selnCulture.Name = "m_selnCulture";
            this.m_selnCulture.Size = new System.Drawing.Size(120, 40);
            this.m_selnCulture.TabIndex = 2;
            // 
            // m_baseDirectory
            // 
            this.m_baseDirectory.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.m_baseDirectory.BackColor = System.Drawing.SystemColors.Window;
            this.m_baseDirectory.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_baseDirectory.Location = new System.Drawing.Point(128, 96);
            this.m_baseDirectory.Name = "m_baseDirectory";
            this.m_baseDirectory.SaveFileMode = false;
            this.m_baseDirectory.Size = new System.Drawing.Size(512, 21);
            this.m_baseDirectory.TabIndex = 4;
            this.m_baseDirectory.Tooltip = "LR.Windows.Forms.DirectoryTextBox.Tooltip";
            // 
            // m_inclFiles
            // 
            this.m_inclFiles.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.m_inclFiles.BackColor = System.Drawing.SystemColors.Window;
            this.m_inclFiles.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_inclFiles.Location = new System.Drawing.Point(128, 32);
            this.m_inclFiles.Name = "m_inclFiles";
            this.m_inclFiles.SaveFileMode = false;
            this.m_inclFiles.Size = new System.Drawing.Size(512, 21);
            this.m_inclFiles.TabIndex = 2;
            this.m_inclFiles.Tooltip = "LR.Windows.Forms.FilePatternTextBox.Tooltip";
            // 
            // m_textPattern
            // 
            this.m_textPattern.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.m_textPattern.Location = new System.Drawing.Point(128, 8);
            this.m_textPattern.MaxLength = 100;
            this.m_textPattern.Name = "m_textPattern";
            this.m_textPattern.Size = new System.Drawing.Size(512, 20);
            this.m_textPattern.TabIndex = 1;
            this.m_textPattern.Text = "";
            this.m_textPattern.ToolTip = "0_msgEnterSearchPattern";
            this.m_textPattern.WordWrap = false;
            // 
            // m_lblBaseDirectory
            // 
            this.m_lblBaseDirectory.BackColor = System.Drawing.Color.Transparent;
            this.m_lblBaseDirectory.Location = new System.Drawing.Point(8, 96);
            this.m_lblBaseDirectory.Name = "m_lblBaseDirectory";
            this.m_lblBaseDirectory.Size = new System.Drawing.Size(120, 22);
            this.m_lblBaseDirectory.TabIndex = 10;
            this.m_lblBaseDirectory.Text = "Base directory:";
            this.m_lblBaseDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblBaseDirectory.UseMnemonic = false;
            // 
            // m_lblIncludePatterns
            // 
            this.m_lblIncludePatterns.BackColor = System.Drawing.Color.Transparent;
            this.m_lblIncludePatterns.Location = new System.Drawing.Point(8, 32);
            this.m_lblIncludePatterns.Name = "m_lblIncludePatterns";
            this.m_lblIncludePatterns.Size = new System.Drawing.Size(120, 22);
            this.m_lblIncludePatterns.TabIndex = 9;
            this.m_lblIncludePatterns.Text = "Included files:";
            this.m_lblIncludePatterns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblIncludePatterns.UseMnemonic = false;
            // 
            // m_lblTextPattern
            // 
            this.m_lblTextPattern.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTextPattern.Location = new System.Drawing.Point(8, 8);
            this.m_lblTextPattern.Name = "m_lblTextPattern";
            this.m_lblTextPattern.Size = new System.Drawing.Size(120, 20);
            this.m_lblTextPattern.TabIndex = 8;
            this.m_lblTextPattern.Text = "Text pattern:";
            this.m_lblTextPattern.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblTextPattern.UseMnemonic = false;
            // 
            // m_optShowFile
            // 
            this.m_optShowFile.Checked = true;
            this.m_optShowFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_optShowFile.Location = new System.Drawing.Point(224, 72);
            this.m_optShowFile.Name = "m_optShowFile";
            this.m_optShowFile.Size = new System.Drawing.Size(200, 32);
            this.m_optShowFile.TabIndex = 25;
            this.m_optShowFile.Text = "Show file names";
            // 
            // m_optFirstOnly
            // 
            this.m_optFirstOnly.Location = new System.Drawing.Point(424, 8);
            this.m_optFirstOnly.Name = "m_optFirstOnly";
            this.m_optFirstOnly.Size = new System.Drawing.Size(192, 32);
            this.m_optFirstOnly.TabIndex = 26;
            this.m_optFirstOnly.Text = "Stop after first match";
            // 
            // m_optIgnoreCase
            // 
            this.m_optIgnoreCase.Checked = true;
            this.m_optIgnoreCase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_optIgnoreCase.Location = new System.Drawing.Point(8, 72);
            this.m_optIgnoreCase.Name = "m_optIgnoreCase";
            this.m_optIgnoreCase.Size = new System.Drawing.Size(216, 32);
            this.m_optIgnoreCase.TabIndex = 22;
            this.m_optIgnoreCase.Text = "Ignore case";
            // 
            // m_optCountMode
            // 
            this.m_optCountMode.Location = new System.Drawing.Point(224, 40);
            this.m_optCountMode.Name = "m_optCountMode";
            this.m_optCountMode.Size = new System.Drawing.Size(200, 32);
            this.m_optCountMode.TabIndex = 24;
            this.m_optCountMode.Text = "Show match count";
            // 
            // m_optFileMode
            // 
            this.m_optFileMode.Location = new System.Drawing.Point(424, 40);
            this.m_optFileMode.Name = "m_optFileMode";
            this.m_optFileMode.Size = new System.Drawing.Size(192, 32);
            this.m_optFileMode.TabIndex = 27;
            this.m_optFileMode.Text = "File mode";
            // 
            // m_optLineno
            // 
            this.m_optLineno.Checked = true;
            this.m_optLineno.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_optLineno.Location = new System.Drawing.Point(224, 8);
            this.m_optLineno.Name = "m_optLineno";
            this.m_optLineno.Size = new System.Drawing.Size(200, 32);
            this.m_optLineno.TabIndex = 23;
            this.m_optLineno.Text = "Show line numbers";
            // 
            // m_optReverse
            // 
            this.m_optReverse.Location = new System.Drawing.Point(8, 40);
            this.m_optReverse.Name = "m_optReverse";
            this.m_optReverse.Size = new System.Drawing.Size(216, 32);
            this.m_optReverse.TabIndex = 21;
            this.m_optReverse.Text = "Reverse mode";
            // 
            // m_optRegex
            // 
            this.m_optRegex.Location = new System.Drawing.Point(8, 8);
            this.m_optRegex.Name = "m_optRegex";
            this.m_optRegex.Size = new System.Drawing.Size(216, 32);
            this.m_optRegex.TabIndex = 20;
            this.m_optRegex.Text = "Regular expression mode";
            // 
            // m_exclFiles
            // 
            this.m_exclFiles.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.m_exclFiles.BackColor = System.Drawing.SystemColors.Window;
            this.m_exclFiles.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_exclFiles.Location = new System.Drawing.Point(128, 64);
            this.m_exclFiles.Name = "m_exclFiles";
            this.m_exclFiles.SaveFileMode = false;
            this.m_exclFiles.Size = new System.Drawing.Size(512, 21);
            this.m_exclFiles.TabIndex = 3;
            this.m_exclFiles.Tooltip = "LR.Windows.Forms.FilePatternTextBox.Tooltip";
            // 
            // m_lblExcludePatterns
            // 
            this.m_lblExcludePatterns.BackColor = System.Drawing.Color.Transparent;
            this.m_lblExcludePatterns.Location = new System.Drawing.Point(8, 64);
            this.m_lblExcludePatterns.Name = "m_lblExcludePatterns";
            this.m_lblExcludePatterns.Size = new System.Drawing.Size(120, 22);
            this.m_lblExcludePatterns.TabIndex = 15;
            this.m_lblExcludePatterns.Text = "Excluded files:";
            this.m_lblExcludePatterns.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblExcludePatterns.UseMnemonic = false;
            // 
            // lblTextEncoding
            // 
            this.lblTextEncoding.BackColor = System.Drawing.Color.Transparent;
            this.lblTextEncoding.Location = new System.Drawing.Point(8, 120);
            this.lblTextEncoding.Name = "lblTextEncoding";
            this.lblTextEncoding.Size = new System.Drawing.Size(80, 24);
            this.lblTextEncoding.TabIndex = 28;
            this.lblTextEncoding.Text = "Encoding:";
            this.lblTextEncoding.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboTextEncoding
            // 
            this.cboTextEncoding.BackColor = System.Drawing.SystemColors.Window;
            this.cboTextEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTextEncoding.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cboTextEncoding.Location = new System.Drawing.Point(96, 120);
            this.cboTextEncoding.Name = "cboTextEncoding";
            this.cboTextEncoding.Size = new System.Drawing.Size(144, 21);
            this.cboTextEncoding.Sorted = true;
            this.cboTextEncoding.TabIndex = 29;
            // 
            // AppForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(656, 462);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AppForm";
            this.Text = "Shell.NET - Grep";
            this.m_tabHeader.ResumeLayout(false);
            this.m_tabMain.ResumeLayout(false);
            this.m_tabOptions.ResumeLayout(false);
            this.m_pnlOptionsFooter.ResumeLayout(false);
            this.m_pnlMainFooter.ResumeLayout(false);
            this.m_pnlStartStop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void OnFileMatch(string fname) {
            m_listResults.AddLineFilename(fname);
        }

        private void OnLineMatch(string fname, int lineno, string line) {
            String format = "";
            if (m_listResults.ShowFilename) {
                bool addFile = true;
                if (m_listResults.Data.Length > 0) {
                    ResultListData lastData = m_listResults.Data[m_listResults.Lines.Length - 1];
                    if (lastData.Filename.Equals(fname)) {
                        addFile = false;
                    }
                }
                if (addFile) {
                    m_listResults.AddLineFilename(fname);
                }
            }
            if (m_listResults.ShowLineno) {
                format += "line {1,-5} \t: ";
            }
            format += "{2}";
            m_listResults.AddLine(new ResultListData(fname, format, fname, lineno, line));
        }

        /// <summary>
        /// Adds a filename row, then a count row, then passes an empty name to OnProcessingFile.
        /// </summary>
        private void OnFileCount(string fname, int count) {
            m_listResults.AddLineFilename(fname);
            m_listResults.AddLine(new ResultListData(fname, "match count: {0}", count));
            OnProcessingFile("");
        }
    }
}
