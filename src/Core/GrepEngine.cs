using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Shell.NET.Core.Engines {
    /// <summary>
    /// Searches the lines of every file under BaseDirectory whose name fits Includes and not
    /// Excludes, and reports the matches through its events.
    /// </summary>
    public class GrepEngine {
        public delegate void FileMatch(string fname);
        public delegate void FileCount(string fname, int count);
        public delegate void LineMatch(string fname, int lineno, string line);
        public delegate void ProcessingFile(string fname);

        /// <summary>
        /// Once for each file with a matching line, in file mode.
        /// </summary>
        public event FileMatch OnFileMatch;
        /// <summary>
        /// Once for each file with a matching line and the number of them, in count mode.
        /// </summary>
        public event FileCount OnFileCount;
        /// <summary>
        /// For each matching line, lineno counting from 1, unless in file or count mode.
        /// </summary>
        public event LineMatch OnLineMatch;
        /// <summary>
        /// Before each file is searched.
        /// </summary>
        public event ProcessingFile OnProcessingFile;

        public bool OptLineno { get; set; }
        public bool OptReverse { get; set; }
        public bool OptFileMode { get; set; }
        public bool OptCountMode { get; set; }
        public bool OptRegex { get; set; }
        public bool OptFirstOnly { get; set; }
        public bool OptIgnoreCase { get; set; }
        public Encoding OptEncoding { get; set; }
        public string Pattern { get; set; }
        public string BaseDirectory { get; set; }

        /// <summary>
        /// Wildcard patterns on file names; one entry may hold several, separated by ';'.
        /// </summary>
        public readonly List<string> Includes = new List<string>();
        public readonly List<string> Excludes = new List<string>();

        private bool m_stopped;

        /// <summary>
        /// Ends DoGrep before the next file.
        /// </summary>
        public void Stop() {
            m_stopped = true;
        }

        /// <summary>
        /// Throws when Pattern is not a valid regular expression in regex mode, or BaseDirectory
        /// does not exist.
        /// </summary>
        public void DoGrep() {
            Regex regex = new Regex(OptRegex ? Pattern : Regex.Escape(Pattern),
                OptIgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
            Regex includes = WildcardRegex(Includes);
            Regex excludes = WildcardRegex(Excludes);
            string[] files = Directory.GetFiles(BaseDirectory, "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string fname in files) {
                string name = Path.GetFileName(fname);
                if ((includes != null && !includes.IsMatch(name)) || (excludes != null && excludes.IsMatch(name))) {
                    continue;
                }
                if (OnProcessingFile != null) {
                    OnProcessingFile(fname);
                }
                if (m_stopped) {
                    return;
                }
                GrepFile(fname, regex);
            }
        }

        private void GrepFile(string fname, Regex regex) {
            int count = 0;
            int lineno = 0;
            using (StreamReader reader = new StreamReader(fname, OptEncoding)) {
                string line;
                while ((line = reader.ReadLine()) != null) {
                    lineno++;
                    if (regex.IsMatch(line) == OptReverse) {
                        continue;
                    }
                    count++;
                    if (!OptFileMode && !OptCountMode && OnLineMatch != null) {
                        OnLineMatch(fname, lineno, line);
                    }
                    if (OptFirstOnly || OptFileMode) {
                        break;
                    }
                }
            }
            if (count == 0) {
                return;
            }
            if (OptFileMode) {
                if (OnFileMatch != null) {
                    OnFileMatch(fname);
                }
            } else if (OptCountMode && OnFileCount != null) {
                OnFileCount(fname, count);
            }
        }

        /// <summary>
        /// One regular expression for all the patterns of the entries, or null when they hold
        /// none.
        /// </summary>
        private static Regex WildcardRegex(List<string> entries) {
            List<string> patterns = new List<string>();
            foreach (string entry in entries) {
                foreach (string pattern in entry.Split(';')) {
                    if (pattern.Trim().Length > 0) {
                        patterns.Add(Regex.Escape(pattern.Trim()).Replace(@"\*", ".*").Replace(@"\?", "."));
                    }
                }
            }
            if (patterns.Count == 0) {
                return null;
            }
            return new Regex("^(" + String.Join("|", patterns.ToArray()) + ")$", RegexOptions.IgnoreCase);
        }
    }
}
