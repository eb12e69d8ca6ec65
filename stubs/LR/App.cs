// Stand-in for the maker's library LR: a small working replacement with only the members that
// GrepW calls.
using System;
using System.Collections.Generic;
using System.IO;

using LR.Windows.Forms;

namespace LR.App {
    /// <summary>
    /// Base of a program started from the command line: names it, gives it its settings and shows
    /// an exception that escapes its Main in a message box.
    /// </summary>
    public abstract class CmdLineApp {
        /// <summary>
        /// The program's name, its assembly's; the settings file is named after it.
        /// </summary>
        public readonly string APP_NAME;
        protected AppConfig m_config;

        /// <param name="unused">Kept for the callers; this stand-in has no use for it.</param>
        protected CmdLineApp(bool unused) {
            APP_NAME = GetType().Assembly.GetName().Name;
        }

        public void Enter(string[] args) {
            try {
                m_config = new AppConfig(Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.ApplicationData), APP_NAME + ".cfg"));
                Main();
            } catch (Exception e) {
                MsgBox.Show(e.Message);
            }
        }

        protected abstract int Main();
    }

    /// <summary>
    /// Settings kept as "key=value" lines in a plain text file.
    /// </summary>
    public class AppConfig {
        private string m_path;
        private Dictionary<string, string> m_values = new Dictionary<string, string>();

        public AppConfig(string path) {
            m_path = path;
        }

        /// <summary>
        /// Reads the file over the values held; a missing file leaves them as they are.
        /// </summary>
        public void Load() {
            if (!File.Exists(m_path)) {
                return;
            }
            foreach (string line in File.ReadAllLines(m_path)) {
                int eq = line.IndexOf('=');
                if (eq > 0) {
                    m_values[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            }
        }

        public void Save() {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in m_values) {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_path)));
            File.WriteAllLines(m_path, lines.ToArray());
        }

        /// <summary>
        /// The value of key, or "" when it has none.
        /// </summary>
        public string Get(string key) {
            string value;
            return m_values.TryGetValue(key, out value) ? value : "";
        }

        public bool Get(string key, bool defaultValue) {
            bool value;
            return Boolean.TryParse(Get(key), out value) ? value : defaultValue;
        }

        public void Set(string key, string value) {
            m_values[key] = value;
        }

        public void Set(string key, bool value) {
            Set(key, value.ToString());
        }
    }
}
