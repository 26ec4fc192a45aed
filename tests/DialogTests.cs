/*
 * Checks two small dialogs: About must close with OK from its button, and a character picked in
 * CharMap must go into the question box whose button opened the map.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MMTestCreator.Tests
{
    public class DialogTests
    {
        [Fact]
        public void AboutClosesWithOk()
        {
            using (About a = new About())
            {
                Ui.OnForm<About>(f => Ui.Click(f, "button1"));
                Assert.Equal(DialogResult.OK, a.ShowDialog());
            }
        }

        [Fact]
        public void CharPickedInCharMapLandsInQuestionBox()
        {
            using (TestEditor2 ed = new TestEditor2())
            {
                ed.Show();
                Ui.Click(ed, "toolStripButton1");
                TestEditorQuestion2 q = Ui.Get<TestEditorQuestion2>(ed, "testEditorQuestion21");
                // The map's first control is taken to be its button panel; clicking π there closes
                // the map with OK.
                Ui.OnForm<CharMap>(m => m.Controls[0].Controls.OfType<Button>().First(b => b.Text == "π").PerformClick());
                Ui.Click(q, "CHM_q");
                Assert.Equal("π", Ui.Get<TextBox>(q, "TBQuestion").Text);
            }
        }
    }
}
