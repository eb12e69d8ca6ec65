using System;
using System.Windows.Forms;

using LR.App;
using LR.Windows.Forms;
using LR.Windows.Forms.Widgets;

using Shell.NET.Core.Engines;

namespace Shell.NET.Core.Forms {
    /// <summary>
    /// Window of a scanner: option tabs at the top, the results below them, the file being scanned
    /// at the bottom; Search runs Scan and Stop ends it. Settings are loaded when the window opens
    /// and saved when it closes.
    /// </summary>
    public abstract class ScannerAppBaseForm : Form {
        protected AppConfig m_config;
        /// <summary>
        /// The engine of the Scan that runs; null between scans.
        /// </summary>
        protected GrepEngine m_engine;
        protected ResultList m_listResults;
        protected TabControl m_tabHeader;
        protected TabPage m_tabMain;
        protected TabPage m_tabOptions;
        protected Panel m_pnlMainFooter;
        protected Panel m_pnlOptionsFooter;
        protected Panel m_pnlStartStop;
        protected HoverButton m_btnSearch;
        protected HoverButton m_btnStop;
        protected CultureSelector m_selnCulture;
        protected Label m_lblCurrentFile;
        private bool m_closeAfterScan;

        /// <param name="app">Unused: message boxes take their title from MsgBox.MSGBOX_TITLE.</param>
        protected ScannerAppBaseForm(AppConfig config, CmdLineApp app) {
            m_config = config;
            InitializeComponent();
        }

        /// <summary>
        /// Docks the parts that the derived window sizes and fills: the result list takes the room
        /// left between the header tabs and the current-file label.
        /// </summary>
        private void InitializeComponent() {
            m_listResults = new ResultList();
            m_tabHeader = new TabControl();
            m_tabMain = new TabPage();
            m_tabOptions = new TabPage();
            m_pnlMainFooter = new Panel();
            m_pnlOptionsFooter = new Panel();
            m_pnlStartStop = new Panel();
            m_btnSearch = new HoverButton();
            m_btnStop = new HoverButton();
            m_selnCulture = new CultureSelector();
            m_lblCurrentFile = new Label();

            m_listResults.Dock = DockStyle.Fill;
            m_tabHeader.Dock = DockStyle.Top;
            m_tabHeader.Controls.Add(m_tabMain);
            m_tabHeader.Controls.Add(m_tabOptions);
            m_tabOptions.Text = "Options";
            m_tabMain.Controls.Add(m_pnlMainFooter);
            m_pnlMainFooter.Dock = DockStyle.Bottom;
            m_pnlMainFooter.Controls.Add(m_pnlStartStop);
            m_pnlStartStop.Dock = DockStyle.Right;
            m_pnlStartStop.Width = 208;
            m_pnlStartStop.Controls.Add(m_btnSearch);
            m_pnlStartStop.Controls.Add(m_btnStop);
            m_btnSearch.Click += new EventHandler(OnSearch);
            m_btnStop.Click += new EventHandler(OnStop);
            m_btnStop.Text = "Stop";
            m_btnStop.Visible = false;
            m_tabOptions.Controls.Add(m_pnlOptionsFooter);
            m_pnlOptionsFooter.Dock = DockStyle.Bottom;
            m_pnlOptionsFooter.Controls.Add(m_selnCulture);
            m_lblCurrentFile.Dock = DockStyle.Bottom;
            Controls.Add(m_listResults);
            Controls.Add(m_tabHeader);
            Controls.Add(m_lblCurrentFile);
        }

        protected virtual void LoadConfig() {
            m_config.Load();
        }

        protected virtual void SaveConfig() {
            m_config.Save();
        }

        /// <summary>
        /// Sets up m_engine from the window and runs it.
        /// </summary>
        protected abstract void Scan();

        protected void SetupEngine() {
            m_engine.OnProcessingFile += new GrepEngine.ProcessingFile(OnProcessingFile);
        }

        /// <summary>
        /// Names the file being scanned ("" for none) and lets the window paint and take a click
        /// on Stop while Scan runs.
        /// </summary>
        protected void OnProcessingFile(string fname) {
            m_lblCurrentFile.Text = fname;
            Application.DoEvents();
        }

        protected override void OnLoad(EventArgs e) {
            LoadConfig();
            base.OnLoad(e);
        }

        /// <summary>
        /// Closed while Scan runs, the window would leave the program running: Scan is stopped
        /// instead, and the window closes once it has ended.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {
            if (m_engine != null) {
                m_engine.Stop();
                m_closeAfterScan = e.Cancel = true;
            } else {
                SaveConfig();
            }
            base.OnFormClosing(e);
        }

        private void OnSearch(object sender, EventArgs e) {
            m_btnSearch.Visible = false;
            m_btnStop.Visible = true;
            try {
                Scan();
            } catch (Exception ex) {
                MsgBox.Show(ex.Message);
            }
            m_engine = null;
            OnProcessingFile("");
            m_btnStop.Visible = false;
            m_btnSearch.Visible = true;
            if (m_closeAfterScan) {
                Close();
            }
        }

        private void OnStop(object sender, EventArgs e) {
            m_engine.Stop();
        }
    }
}
