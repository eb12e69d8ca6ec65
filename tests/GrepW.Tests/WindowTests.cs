/*
 * Drives the application window only through its controls, found by name, on a tree of files in a
 * temporary folder, with settings kept in a separate temporary file. Search fills in the pattern
 * and folder, flips the named check boxes and clicks Search. It then reads the listed lines, which
 * are ready as soon as the click returns. Other tests check that settings are loaded when the
 * window opens and saved when it closes, and how Stop and the current-file label behave. The
 * assembly attribute below makes test classes run one after another instead of in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using LR.App;
using Shell.NET.Core;
using Shell.NET.GrepW;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GrepW.Tests {
    /// <summary>
    /// The jobs of the window, driven through its controls on a tree of files written under a
    /// temporary folder.
    /// </summary>
    public class WindowTests : IDisposable {
        private string m_dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private string m_configPath;
        private AppForm m_form;

        public WindowTests() {
            Directory.CreateDirectory(Path.Combine(m_dir, "sub"));
            // The settings file lives outside m_dir, so the file saved on closing never shows up
            // among the searched files.
            m_configPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".cfg");
        }

        public void Dispose() {
            if (m_form != null) {
                // Closing saves the settings file. It is deleted after this so that no file is
                // left behind.
                m_form.Close();
            }
            Directory.Delete(m_dir, true);
            File.Delete(m_configPath);
        }

        private void Write(string name, string text) {
            File.WriteAllText(Path.Combine(m_dir, name), text);
        }

        private void Open() {
            // The second argument is passed as null.
            m_form = new AppForm(new AppConfig(m_configPath), null);
            // Showing the window makes it load before any control is read. StartShowsSavedSettings
            // relies on this to see the saved values.
            m_form.Show();
        }

        private T Find<T>(string name) where T : Control {
            // Searching all children finds controls nested inside tabs and panels. The first match
            // is taken, and a missing name throws.
            return (T) m_form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Opens the window, searches m_dir for pattern with the named options ticked (or
        /// unticked, where they start ticked) and returns the lines listed.
        /// </summary>
        private string[] Search(string pattern, params string[] toggled) {
            // The window is reused when a test has already opened it to hook its label.
            if (m_form == null) {
                Open();
            }
            Find<TextBox>("m_textPattern").Text = pattern;
            Find<TextBox>("m_baseDirectory").Text = m_dir;
            foreach (string name in toggled) {
                // Each named option is flipped from its current state, so options that start
                // ticked become unticked.
                Find<CheckBox>(name).Checked = !Find<CheckBox>(name).Checked;
            }
            // The click runs the whole search on this thread before returning.
            Find<Button>("m_btnSearch").PerformClick();
            return Find<ResultList>("m_listResults").Lines;
        }

        [Fact]
        public void StartShowsSavedSettings() {
            AppConfig config = new AppConfig(m_configPath);
            config.Set("TextPattern", "needle");
            config.Set("BaseDirectory", m_dir);
            // No key is saved for ignore case, yet the test expects that box ticked.
            config.Set("Checked", true);
            config.Set("LineNo", false);
            config.Save();
            Open();
            Assert.Equal("needle", Find<TextBox>("m_textPattern").Text);
            Assert.Equal(m_dir, Find<TextBox>("m_baseDirectory").Text);
            Assert.True(Find<CheckBox>("m_optRegex").Checked);
            Assert.False(Find<CheckBox>("m_optLineno").Checked);
            Assert.True(Find<CheckBox>("m_optIgnoreCase").Checked);
        }

        [Fact]
        public void ClosingSavesSettings() {
            Open();
            Find<TextBox>("m_inclFiles").Text = "*.cs;*.txt";
            Find<TextBox>("m_exclFiles").Text = "*.log";
            Find<CheckBox>("m_optReverse").Checked = true;
            Find<CheckBox>("m_optShowFile").Checked = false;
            m_form.Close();
            m_form = null;
            AppConfig config = new AppConfig(m_configPath);
            config.Load();
            Assert.Equal("*.cs;*.txt", config.Get("IncludedFiles"));
            Assert.Equal("*.log", config.Get("ExcludedFiles"));
            Assert.True(config.Get("Reverse", false));
            // A default of true means a missing "ShowFile" key would fail here, not just a false
            // value.
            Assert.False(config.Get("ShowFile", true));
        }

        [Fact]
        public void LinesAreListedUnderOneHeaderPerFile() {
            Write("a.txt", "x one\nnone\nx two\n");
            Write("sub/b.cs", "x three\n");
            Assert.Equal(new string[] { "a.txt", "line 1     \t: x one", "line 3     \t: x two",
                "sub/b.cs", "line 1     \t: x three" }, Search("x"));
        }

        [Fact]
        public void WithoutFileNamesAndLineNumbersOnlyTheTextIsListed() {
            Write("a.txt", "x one\nx two\n");
            Assert.Equal(new string[] { "x one", "x two" }, Search("x", "m_optShowFile", "m_optLineno"));
        }

        [Fact]
        public void CountModeListsACountPerMatchingFile() {
            Write("a.txt", "x\nx\ny\n");
            Write("b.txt", "y\n");
            // b.txt has no match, so it gets neither a header nor a count.
            Assert.Equal(new string[] { "a.txt", "match count: 2" }, Search("x", "m_optCountMode"));
        }

        [Fact]
        public void FileModeListsEachMatchingFile() {
            Write("a.txt", "x\nx\n");
            Write("b.txt", "y\n");
            Write("sub/c.txt", "x\n");
            // a.txt matches twice but is listed once.
            Assert.Equal(new string[] { "a.txt", "sub/c.txt" }, Search("x", "m_optFileMode"));
        }

        [Fact]
        public void StopEndsTheSearchAndKeepsWhatWasFound() {
            Write("a.txt", "x\n");
            Write("b.txt", "x\n");
            Open();
            Label label = Find<Label>("m_lblCurrentFile");
            Button stop = Find<Button>("m_btnStop");
            // The label names b.txt just before it would be searched. The Stop click there ends
            // the search, so only a.txt's results remain.
            label.TextChanged += delegate(object sender, EventArgs e) {
                if (label.Text.EndsWith("b.txt")) {
                    stop.PerformClick();
                }
            };
            Assert.Equal(new string[] { "a.txt", "line 1     \t: x" }, Search("x"));
            // The buttons are swapped back once the search ends.
            Assert.True(Find<Button>("m_btnSearch").Visible);
            Assert.False(stop.Visible);
        }

        [Fact]
        public void LabelNamesEachFileWhileSearchingAndIsClearedAfter() {
            Write("a.txt", "x\n");
            Write("sub/b.txt", "y\n");
            Open();
            List<string> shown = new List<string>();
            Label label = Find<Label>("m_lblCurrentFile");
            label.TextChanged += delegate(object sender, EventArgs e) {
                shown.Add(label.Text);
            };
            Search("x");
            // b.txt is named even though nothing in it matches. The empty string is the label
            // cleared after the search.
            Assert.Equal(new string[] { Path.Combine(m_dir, "a.txt"), Path.Combine(m_dir, "sub/b.txt"), "" },
                shown);
        }
    }
}
