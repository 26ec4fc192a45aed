/*
 * Exercises the question editor inside the main window: adding, checking, editing, deleting and
 * reordering questions, dropping pictures, and points mode. Each test gets its own shown
 * TestEditor2, with its editor control and question list fetched once, and disposes it at the end.
 * Most questions are added through Ui.AddQuestion, which fills the text-only tab and marks answer
 * B right.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MMTestCreator.Tests
{
    public class QuestionTests : IDisposable
    {
        private TestEditor2 ed = new TestEditor2();
        private TestEditorQuestion2 q;
        private ListBox list;

        public QuestionTests()
        {
            ed.Show();
            q = Ui.Get<TestEditorQuestion2>(ed, "testEditorQuestion21");
            list = Ui.Get<ListBox>(ed, "listBox1");
        }

        public void Dispose()
        {
            ed.Dispose();
        }

        private string Names()
        {
            return string.Join(" ", list.Items.Cast<object>());
        }

        private void Text(string box, string text)
        {
            Ui.Get<TextBox>(q, box).Text = text;
        }

        [Fact]
        public void SavedQuestionAppearsInListSelected()
        {
            Ui.AddQuestion(ed, "Q1");
            Assert.Equal("Q1", Names());
            Assert.Equal(0, list.SelectedIndex);
            // AddQuestion marks B right, so the saved question holds B.
            Assert.Equal("B", ((QuestionListItem)list.Items[0]).MyQuestion.answ);
        }

        [Fact]
        public void EmptyFieldsAreListedInOneMessageAndNothingIsAdded()
        {
            // A new question is saved with every field empty except an invalid points value.
            Ui.Click(ed, "toolStripButton1");
            Text("PointsTB", "x");
            string msg = null;
            Ui.OnMessage(DialogResult.OK, m => msg = m);
            Ui.Click(q, "BSave");
            // Every missing field is listed in one message, each on its own line after the
            // heading. Points typed as x count as missing because they must be a whole number.
            Assert.Equal(new[] { "Please fill in:", "Question", "Answer", "Answer A", "Answer B", "Answer C", "Points (a whole number)" },
                Array.ConvertAll(msg.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries), s => s.Trim()));
            Assert.Empty(list.Items);
        }

        [Fact]
        public void EditedQuestionKeepsItsPlace()
        {
            Ui.AddQuestion(ed, "Q1");
            Ui.AddQuestion(ed, "Q2");
            // Selecting a list item loads that question into the editor, and saving then replaces
            // it in place instead of adding a new one.
            list.SelectedIndex = 0;
            Assert.Equal("Q1", Ui.Get<TextBox>(q, "TBQuestion").Text);
            Text("TBQuestion", "Q1 changed");
            Ui.Click(q, "BSave");
            Assert.Equal("Q1 changed|Q2", string.Join("|", list.Items.Cast<object>()));
        }

        [Fact]
        public void DeleteRemovesSelectedQuestionAndClearsEditor()
        {
            Ui.AddQuestion(ed, "Q1");
            Ui.AddQuestion(ed, "Q2");
            list.SelectedIndex = 0;
            // Deleting the selected question removes it from the list and leaves the editor fields
            // empty.
            Ui.Click(q, "BDel");
            Assert.Equal("Q2", Names());
            Assert.Equal("", Ui.Get<TextBox>(q, "TBQuestion").Text);
        }

        [Fact]
        public void UpAndDownMoveTheSelectedQuestionAndStopAtTheEnds()
        {
            Ui.AddQuestion(ed, "Q1");
            Ui.AddQuestion(ed, "Q2");
            Ui.AddQuestion(ed, "Q3");
            // button1 moves the selected question up and button2 moves it down. Each is disabled
            // at its own end of the list, and the selection follows the moved question.
            Button up = Ui.Get<Button>(ed, "button1"), down = Ui.Get<Button>(ed, "button2");
            list.SelectedIndex = 0;
            Assert.False(up.Enabled);
            Ui.Click(ed, "button2");
            Assert.Equal("Q2 Q1 Q3", Names());
            Assert.Equal(1, list.SelectedIndex);
            Ui.Click(ed, "button2");
            Assert.Equal("Q2 Q3 Q1", Names());
            Assert.Equal(2, list.SelectedIndex);
            Assert.False(down.Enabled);
            Ui.Click(ed, "button1");
            Assert.Equal("Q2 Q1 Q3", Names());
            Assert.Equal(1, list.SelectedIndex);
        }

        /// <summary>
        /// The drag-drop handlers are private, so they are called by reflection. The DragEventArgs
        /// carries a FileDrop holding a one-element array of paths.
        /// </summary>
        private void Drop(string handler, string file)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { file });
            typeof(TestEditorQuestion2).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(q, new object[] { q, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
        }

        /// <summary>
        /// Fills the answers with a, b and c, marks A right and saves; the question and its text
        /// have to be set before this is called.
        /// </summary>
        private void Answers()
        {
            Text("TBA", "a"); Text("TBB", "b"); Text("TBC", "c");
            Ui.Get<RadioButton>(q, "RBA").Checked = true;
            Ui.Click(q, "BSave");
        }

        [Fact]
        public void DroppedPicturesAreKeptWithTheirQuestionsUnderTheirOwnNames()
        {
            string png = Path.Combine(Path.GetTempPath(), "mmtc-pic.png"), bmp = Path.Combine(Path.GetTempPath(), "mmtc-pic.bmp");
            // Two small real images are written to disk so the drop handlers have files they can
            // load.
            using (Bitmap b = new Bitmap(4, 4)) { b.Save(png, ImageFormat.Png); b.Save(bmp, ImageFormat.Bmp); }
            Ui.Click(ed, "toolStripButton1");
            // The first picture is dropped on the picture-only panel with tab 1 shown; the second
            // question uses tab 2, which has both a picture and text.
            Ui.Get<TabControl>(q, "tabControl1").SelectedIndex = 1;
            Drop("PBPictureOnly_DragDrop", png);
            Text("TBQuestion", "Q1");
            Answers();
            Ui.Click(ed, "toolStripButton1");
            Ui.Get<TabControl>(q, "tabControl1").SelectedIndex = 2;
            Drop("PBPicture_DragDrop", bmp);
            Text("TBQuestion", "Q2");
            Text("TBText", "text");
            Answers();
            // The stored extension comes from the dropped file's name.
            Assert.Equal(".bmp", ((QuestionListItem)list.Items[1]).MyQuestion.obr_ext);
            // Selecting the first question again must bring back its tab and its picture. Saving
            // it again must keep the original file bytes, name and extension.
            list.SelectedIndex = 0;
            Assert.Equal(1, Ui.Get<TabControl>(q, "tabControl1").SelectedIndex);
            Assert.NotNull(Ui.Get<Panel>(q, "PBPictureOnly").BackgroundImage);
            Ui.Click(q, "BSave");
            TestQuestion q1 = ((QuestionListItem)list.Items[0]).MyQuestion;
            Assert.Equal(File.ReadAllBytes(png), q1.obr);
            Assert.Equal("mmtc-pic.png .png", q1.obr_name + " " + q1.obr_ext);
        }

        [Fact]
        public void PointsAreKeptInPointsMode()
        {
            // Points mode (index 1) is chosen before the new question is started, so the points
            // box is shown and the typed value is kept.
            Ui.Get<ToolStripComboBox>(ed, "toolStripComboBox1").SelectedIndex = 1;
            Ui.Click(ed, "toolStripButton1");
            Assert.True(Ui.Get<TextBox>(q, "PointsTB").Visible);
            Text("PointsTB", "5");
            Ui.AddQuestion(ed, "Q1");
            Assert.Equal(5, ((QuestionListItem)list.Items[0]).MyQuestion.classpoints);
        }
    }
}
