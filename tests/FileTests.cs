/*
 * Saves and opens tests through the main window's toolbar, with the file dialogs answered by
 * Ui.OnFileDialog. Each test gets a fresh, shown TestEditor2 and its own temporary folder, and
 * Dispose removes both. The template file the editor needs next to the program is copied in for
 * the run and deleted afterwards only if this class put it there. The tests cover a full
 * save-and-open round trip, opening a file in an older format, and the New button's save prompt.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MMTestCreator.Tests
{
    public class FileTests : IDisposable
    {
        private TestEditor2 ed = new TestEditor2();
        private string dir = Path.Combine(Path.GetTempPath(), "mmtc-" + Guid.NewGuid().ToString("N"));
        private string template = Path.Combine(Application.StartupPath, "testtemplate.xml");
        /// <summary>
        /// This is set only when the constructor copied the template, so Dispose leaves alone a
        /// template that was already there.
        /// </summary>
        private bool copied;

        /// <summary>
        /// Under the test host, Application.StartupPath is the host's folder, so the shipped
        /// template is put there while a test runs.
        /// </summary>
        public FileTests()
        {
            Directory.CreateDirectory(dir);
            if (!File.Exists(template))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testtemplate.xml"), template);
                copied = true;
            }
            ed.Show();
        }

        public void Dispose()
        {
            ed.Dispose();
            Directory.Delete(dir, true);
            if (copied) File.Delete(template);
        }

        private static TestQuestion Question(TestEditor2 editor, int i)
        {
            // Questions are read back from the list items, not from the editor's fields.
            return ((QuestionListItem)Ui.Get<ListBox>(editor, "listBox1").Items[i]).MyQuestion;
        }

        private static void Open(TestEditor2 editor, string path)
        {
            // The dialog answer must be armed before the click that shows the dialog.
            Ui.OnFileDialog(Ui.Get<FileDialog>(editor, "openFileDialog1"), path);
            Ui.Click(editor, "toolStripButton2");
        }

        [Fact]
        public void SavedTestOpensWhole()
        {
            string path = Path.Combine(dir, "quiz.xml");
            Ui.Get<TextBox>(ed, "TBTestName").Text = "Quiz";
            Ui.Get<ToolStripComboBox>(ed, "toolStripComboBox1").SelectedIndex = 1;
            Ui.AddQuestion(ed, "Q1");
            // The points are typed after Q1 is saved, and the check further down expects them on
            // Q2, the question added next.
            Ui.Get<TextBox>(Ui.Get<TestEditorQuestion2>(ed, "testEditorQuestion21"), "PointsTB").Text = "2";
            Ui.AddQuestion(ed, "Q2");
            // The picture bytes and name are set on the question object directly, without a drop.
            Question(ed, 0).obr = new byte[] { 1, 2, 3 };
            Question(ed, 0).obr_name = "pic.png";
            TestClassif band = new TestClassif();
            band.text = "all";
            band.PointsFrom = 0;
            band.PointsTo = 3;
            ed.MyClassification.Add(band);
            Ui.OnFileDialog(Ui.Get<FileDialog>(ed, "saveFileDialog1"), path);
            Ui.Click(ed, "toolStripButton3");
            // Saving is expected to record the chosen path as the editor's current test path.
            Assert.Equal(path, ed.MyTestPath);

            // A second window opens the file, so none of the checked values can come from the
            // first window's memory.
            using (TestEditor2 other = new TestEditor2())
            {
                other.Show();
                Open(other, path);
                Assert.Equal("Quiz", Ui.Get<TextBox>(other, "TBTestName").Text);
                Assert.Equal(1, Ui.Get<ToolStripComboBox>(other, "toolStripComboBox1").SelectedIndex);
                Assert.Equal(new[] { "Q1", "Q2" }, new[] { Question(other, 0).question, Question(other, 1).question });
                Assert.Equal(new byte[] { 1, 2, 3 }, Question(other, 0).obr);
                Assert.Equal(2, Question(other, 1).classpoints);
                Assert.Equal("B", Question(other, 1).answ);
                // Points mode (index 1), the picture, the right answer B and the band must all
                // come back from the file.
                Assert.Equal("all 0-3", other.MyClassification.Cast<TestClassif>().Select(c => c.text + " " + c.PointsFrom + "-" + c.PointsTo).Single());
            }
        }

        [Fact]
        public void OlderFormatOpensWithoutThePreviousTestsModeOrBandsAndIsWrittenBackInTheCurrentFormat()
        {
            string path = Path.Combine(dir, "old.xml");
            // The older-format sample ships with the tests under data.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "old.xml"), path);
            // Points mode and a band are set before opening so the checks can show that opening
            // replaces them: the mode goes back to index 0 and the bands are emptied.
            Ui.Get<ToolStripComboBox>(ed, "toolStripComboBox1").SelectedIndex = 1;
            ed.MyClassification.Add(new TestClassif());
            Open(ed, path);
            Assert.Equal(0, Ui.Get<ToolStripComboBox>(ed, "toolStripComboBox1").SelectedIndex);
            Assert.Empty(ed.MyClassification);
            Assert.Equal("Old quiz", Ui.Get<TextBox>(ed, "TBTestName").Text);
            Assert.Equal("Capital of France?|2 + 2?", string.Join("|", Ui.Get<ListBox>(ed, "listBox1").Items.Cast<object>()));
            // Opening the old file is expected to write it straight back in the current format,
            // with SAMEVALUE classification and one point per question.
            string saved = File.ReadAllText(path);
            Assert.Contains("<classification>SAMEVALUE</classification>", saved);
            Assert.Contains("<classpoints>1</classpoints>", saved);
        }

        [Fact]
        public void NewTestKeepsATestWhoseSaveIsRefusedAndNoClearsWithoutSavingAndStartsInSameValueMode()
        {
            // A question, a band and points mode make the test unsaved, so New asks about saving.
            Ui.AddQuestion(ed, "Q1");
            ed.MyClassification.Add(new TestClassif());
            Ui.Get<ToolStripComboBox>(ed, "toolStripComboBox1").SelectedIndex = 1;
            // Yes to the save prompt leads to a second message, answered with OK. The save is
            // refused, and the question stays.
            Ui.OnMessage(DialogResult.Yes, m => Ui.OnMessage(DialogResult.OK));
            Ui.Click(ed, "toolStripButton5");
            Assert.Single(Ui.Get<ListBox>(ed, "listBox1").Items);
            Ui.Get<TextBox>(ed, "TBTestName").Text = "Quiz";
            // With a name set, answering No clears everything without saving and returns to
            // same-value mode, index 0.
            Ui.OnMessage(DialogResult.No);
            Ui.Click(ed, "toolStripButton5");
            Assert.Empty(Ui.Get<ListBox>(ed, "listBox1").Items);
            Assert.Empty(ed.MyClassification);
            Assert.Equal(0, Ui.Get<ToolStripComboBox>(ed, "toolStripComboBox1").SelectedIndex);
            Assert.Equal("", Ui.Get<TextBox>(ed, "TBTestName").Text);
            Assert.Equal("", ed.MyTestPath);
        }
    }
}
