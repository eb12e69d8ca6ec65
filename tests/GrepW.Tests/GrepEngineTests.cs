/*
 * Builds a small tree of files in a fresh temporary folder for each test, then runs a GrepEngine
 * made by NewEngine and collected by Grep, and compares what it reports. Grep turns the engine's
 * events into plain strings, so each test can check the exact files, line numbers and order. xUnit
 * builds a new instance for every test and disposes it afterwards, so no files are left over from
 * one test to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Shell.NET.Core.Engines;
using Xunit;

namespace GrepW.Tests {
    /// <summary>
    /// The rules of the search, on a tree of files written under a temporary folder.
    /// </summary>
    public class GrepEngineTests : IDisposable {
        /// <summary>
        /// A random name gives each test its own tree, which Dispose deletes along with everything
        /// under it.
        /// </summary>
        private string m_dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public GrepEngineTests() {
            // Creating the "sub" folder also creates m_dir itself.
            Directory.CreateDirectory(Path.Combine(m_dir, "sub"));
        }

        public void Dispose() {
            Directory.Delete(m_dir, true);
        }

        private void Write(string name, string text, Encoding encoding) {
            File.WriteAllText(Path.Combine(m_dir, name), text, encoding);
        }

        /// <summary>
        /// Every engine starts with UTF-8. The encoding test sets OptEncoding again to read the
        /// file another way.
        /// </summary>
        private GrepEngine NewEngine(string pattern) {
            GrepEngine engine = new GrepEngine();
            engine.Pattern = pattern;
            engine.BaseDirectory = m_dir;
            engine.OptEncoding = Encoding.UTF8;
            return engine;
        }

        /// <summary>
        /// Runs engine and returns what it reports: "name" for a file, "name:lineno:line" for a
        /// line.
        /// </summary>
        private List<string> Grep(GrepEngine engine) {
            // Only file and line reports are hooked. Count-mode reports would not appear in the
            // list.
            List<string> found = new List<string>();
            engine.OnFileMatch += delegate(string fname) {
                found.Add(Path.GetFileName(fname));
            };
            engine.OnLineMatch += delegate(string fname, int lineno, string line) {
                found.Add(Path.GetFileName(fname) + ":" + lineno + ":" + line);
            };
            engine.DoGrep();
            return found;
        }

        [Fact]
        public void FilesFitAnIncludedPatternAndNoExcludedOne() {
            // Files are searched in ordinal order of their full path, so "b.cs" comes before
            // anything under "sub".
            foreach (string name in new string[] { "a.txt", "b.cs", "c.log", "sub/d.TXT", "sub/e.md" }) {
                Write(name, "x", Encoding.UTF8);
            }
            GrepEngine engine = NewEngine("x");
            engine.OptFileMode = true;
            // Splitting on ';' and trimming makes this entry give two patterns. The empty entry
            // adds none, and "a*" then drops a.txt. The patterns ignore case, so d.TXT fits
            // "*.txt", while c.log and e.md fit nothing.
            engine.Includes.Add("*.txt; *.cs");
            engine.Includes.Add("");
            engine.Excludes.Add("a*");
            Assert.Equal(new string[] { "b.cs", "d.TXT" }, Grep(engine));

            engine = NewEngine("x");
            engine.OptFileMode = true;
            // Entries with no patterns in them give no filter at all, so all 5 files are searched.
            engine.Includes.Add("");
            engine.Excludes.Add("");
            Assert.Equal(5, Grep(engine).Count);
        }

        [Fact]
        public void PatternIsPlainTextOrARegularExpression() {
            // Plain text is escaped, so "a.c" matches only the literal line. As a regular
            // expression, '.' also takes "abc", and ignoring case adds "ABC".
            Write("a.txt", "a.c\nabc\nABC\n", Encoding.UTF8);
            Assert.Equal(new string[] { "a.txt:1:a.c" }, Grep(NewEngine("a.c")));
            GrepEngine engine = NewEngine("a.c");
            engine.OptRegex = true;
            Assert.Equal(new string[] { "a.txt:1:a.c", "a.txt:2:abc" }, Grep(engine));
            engine = NewEngine("a.c");
            engine.OptRegex = true;
            engine.OptIgnoreCase = true;
            Assert.Equal(3, Grep(engine).Count);
            engine = NewEngine("A.C");
            engine.OptIgnoreCase = true;
            Assert.Equal(new string[] { "a.txt:1:a.c" }, Grep(engine));
        }

        [Fact]
        public void ReverseTakesTheLinesThatDoNotMatch() {
            Write("a.txt", "x\ny\nz\n", Encoding.UTF8);
            GrepEngine engine = NewEngine("x");
            engine.OptReverse = true;
            Assert.Equal(new string[] { "a.txt:2:y", "a.txt:3:z" }, Grep(engine));
        }

        [Fact]
        public void FirstOnlyStopsEachFileAtItsFirstMatch() {
            Write("a.txt", "x1\nx2\n", Encoding.UTF8);
            Write("b.txt", "y\nx3\nx4\n", Encoding.UTF8);
            GrepEngine engine = NewEngine("x");
            engine.OptFirstOnly = true;
            Assert.Equal(new string[] { "a.txt:1:x1", "b.txt:2:x3" }, Grep(engine));
        }

        [Fact]
        public void FilesAreReadWithTheChosenEncoding() {
            // Read as UTF-8, the Latin-1 byte for 'é' is not valid. The line then no longer holds
            // "café", so nothing is found.
            Write("a.txt", "café\n", Encoding.GetEncoding("iso-8859-1"));
            Assert.Empty(Grep(NewEngine("café")));
            GrepEngine engine = NewEngine("café");
            engine.OptEncoding = Encoding.GetEncoding("iso-8859-1");
            Assert.Equal(new string[] { "a.txt:1:café" }, Grep(engine));
        }

        [Fact]
        public void BadInputThrowsSayingWhich() {
            GrepEngine engine = NewEngine("x");
            engine.BaseDirectory = Path.Combine(m_dir, "missing");
            // A missing folder makes the file listing throw an IOException that names the path.
            // ThrowsAny also accepts derived types.
            Exception e = Assert.ThrowsAny<IOException>(delegate { engine.DoGrep(); });
            Assert.Contains("missing", e.Message);

            // The unbalanced parenthesis fails when the regex is built, before any file is read.
            engine = NewEngine("x(");
            engine.OptRegex = true;
            e = Assert.ThrowsAny<ArgumentException>(delegate { engine.DoGrep(); });
            Assert.Contains("x(", e.Message);
        }
    }
}
