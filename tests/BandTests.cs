/*
 * Drives the score-band dialog, TestClassification, through the shared UI helpers: its rows are
 * found inside panel4, edited through their From and To boxes, and accepted with bOK or dropped
 * with bClose. The first two tests open the dialog from the main window's toolbar, so Ui.OnForm
 * has to be armed before the click that shows it. The third shows the dialog on its own with an
 * empty band list and a preset maximum. Each test checks what reaches the main window's
 * MyClassification, or the text of the message that lists the faults.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MMTestCreator.Tests
{
    public class BandTests
    {
        /// <summary>
        /// Cast throws if panel4 holds anything other than rows, and the array keeps the panel's
        /// control order.
        /// </summary>
        private static TestClassificationRow[] Rows(TestClassification dlg)
        {
            return Ui.Get<Panel>(dlg, "panel4").Controls.Cast<TestClassificationRow>().ToArray();
        }

        private static void Set(TestClassificationRow row, string from, string to)
        {
            Ui.Get<TextBox>(row, "TBFrom").Text = from;
            Ui.Get<TextBox>(row, "TBTo").Text = to;
        }

        [Fact]
        public void OkOnValidBandsHandsThemToTheMainWindow()
        {
            using (TestEditor2 ed = new TestEditor2())
            {
                ed.Show();
                // Three added questions give the maximum of 3 that the dialog's label is expected
                // to show.
                for (int i = 1; i <= 3; i++) Ui.AddQuestion(ed, "Q" + i);
                string max = null, refused = null;
                // The handler runs inside the dialog's modal loop, once the toolbar click further
                // down has shown the dialog.
                Ui.OnForm<TestClassification>(dlg =>
                {
                    max = Ui.Get<Label>(dlg, "label1").Text;
                    // Three rows are added and one checked row is removed. After that, removing
                    // every remaining row is expected to be refused, which leaves two rows.
                    for (int i = 0; i < 3; i++) Ui.Click(dlg, "bAdd");
                    Rows(dlg)[0].Checked = true;
                    Ui.Click(dlg, "bRemove");
                    foreach (TestClassificationRow r in Rows(dlg)) r.Checked = true;
                    // The answer is armed only now, so the first removal must pass without a
                    // message; only the refusal to remove all rows is captured.
                    Ui.OnMessage(DialogResult.OK, m => refused = m);
                    Ui.Click(dlg, "bRemove");
                    TestClassificationRow[] rows = Rows(dlg);
                    Assert.Equal(2, rows.Length);
                    Set(rows[0], "0", "1");
                    Set(rows[1], "2", "3");
                    rows[1].Description = "good";
                    Ui.Click(dlg, "bOK");
                });
                Ui.Click(ed, "toolStripButton6");
                Assert.Equal("Maximum score of the test: 3", max);
                Assert.Equal("At least one band must stay: not every row can be removed.", refused);
                // Bands are expected in the main window with the higher band first and the empty
                // description shown as "...".
                Assert.Equal(new[] { "good 2-3", "... 0-1" }, ed.MyClassification.Cast<TestClassif>().Select(c => c.text + " " + c.PointsFrom + "-" + c.PointsTo));
            }
        }

        [Fact]
        public void CloseAfterAddLeavesTheMainWindowsBands()
        {
            using (TestEditor2 ed = new TestEditor2())
            {
                ed.Show();
                // A single 0-0 band is put straight into the main window's list before the dialog
                // opens.
                TestClassif band = new TestClassif();
                band.PointsFrom = 0;
                band.PointsTo = 0;
                ed.MyClassification.Add(band);
                Ui.OnForm<TestClassification>(dlg =>
                {
                    // A row added and then dropped with bClose must not reach the main window: the
                    // same band object, and only that one, has to remain.
                    Ui.Click(dlg, "bAdd");
                    Ui.Click(dlg, "bClose");
                });
                Ui.Click(ed, "toolStripButton6");
                Assert.Same(band, Assert.Single(ed.MyClassification));
            }
        }

        [Fact]
        public void OkReportsEveryFaultOfTheBandsAndStaysOpen()
        {
            using (TestClassification dlg = new TestClassification())
            {
                // Show is used instead of ShowDialog so that the test keeps control, and the
                // maximum of 3 is set before the dialog is shown.
                dlg.MyClassification = new ArrayList();
                dlg.MaxPoits = 3;
                dlg.Show();
                for (int i = 0; i < 5; i++) Ui.Click(dlg, "bAdd");
                TestClassificationRow[] rows = Rows(dlg);
                // Each row is wrong in its own way: rows 0 and 1 share score 1, row 2 runs from 3
                // down to 2, row 3's From is not a number, and row 4 goes past 3. The message
                // lists each fault once, in a fixed order rather than in row order.
                Set(rows[0], "0", "1");
                Set(rows[1], "1", "1");
                Set(rows[2], "3", "2");
                Set(rows[3], "x", "1");
                Set(rows[4], "5", "6");
                string msg = null;
                Ui.OnMessage(DialogResult.OK, m => msg = m);
                Ui.Click(dlg, "bOK");
                Assert.Equal("The score bands are not valid:\n  A band starts above its end.\n  Two bands overlap.\n"
                    + "  From and To must be whole numbers.\n  A score from 0 to the maximum is not covered by any band.\n"
                    + "  A band reaches past the maximum score.\n", msg);
                // After a refused OK the DialogResult stays None, so the dialog remains open for
                // correction.
                Assert.Equal(DialogResult.None, dlg.DialogResult);
                Assert.True(dlg.Visible);
            }
        }
    }
}
