using System;
using System.IO;
using System.Windows.Forms;

namespace Shell.NET.Core {
    /// <summary>
    /// List of result lines; each item is the ResultListData that the line shows.
    /// </summary>
    public class ResultList : ListBox {
        public bool ShowFilename { get; set; }
        public bool ShowLineno { get; set; }

        /// <summary>
        /// Header lines name their file relative to it.
        /// </summary>
        public string BaseDirectory { get; set; }

        public ResultList() {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Draws the lines itself: otherwise Mono measures every line again each time one is added.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e) {
            e.DrawBackground();
            if (e.Index >= 0) {
                TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), e.Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.ExpandTabs);
            }
        }

        public ResultListData[] Data {
            get {
                ResultListData[] data = new ResultListData[Items.Count];
                Items.CopyTo(data, 0);
                return data;
            }
        }

        public string[] Lines {
            get {
                string[] lines = new string[Items.Count];
                for (int i = 0; i < lines.Length; i++) {
                    lines[i] = Items[i].ToString();
                }
                return lines;
            }
        }

        public void Clear() {
            Items.Clear();
        }

        public void AddLineFilename(string fname) {
            string name = fname;
            if (fname.StartsWith(BaseDirectory)) {
                name = fname.Substring(BaseDirectory.Length).TrimStart(Path.DirectorySeparatorChar,
                    Path.AltDirectorySeparatorChar);
            }
            AddLine(new ResultListData(fname, "{0}", name));
        }

        public void AddLine(ResultListData data) {
            Items.Add(data);
        }
    }

    /// <summary>
    /// One result line: its text, String.Format(format, args), and the file it comes from.
    /// </summary>
    public class ResultListData {
        private string m_filename;
        private string m_text;

        public ResultListData(string filename, string format, params object[] args) {
            m_filename = filename;
            m_text = String.Format(format, args);
        }

        public string Filename {
            get { return m_filename; }
        }

        public override string ToString() {
            return m_text;
        }
    }
}
