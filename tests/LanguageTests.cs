/*
 * Checks that the stored language setting decides the user-interface language of newly made
 * windows. The setting is written through reflection, and Dispose restores both the setting and
 * the thread's UI culture.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MMTestCreator.Tests
{
    public class LanguageTests : IDisposable
    {
        /// <summary>
        /// The program's settings object is found by its type name through reflection on the
        /// program's assembly.
        /// </summary>
        private static readonly object settings = typeof(TestEditor2).Assembly.GetType("MMTestCreator.Properties.Settings").GetProperty("Default").GetValue(null);
        private CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

        /// <summary>
        /// Sets the stored language for this test only: it is never saved.
        /// </summary>
        private static void Language(string lang)
        {
            settings.GetType().GetProperty("Language").SetValue(settings, lang);
        }

        public void Dispose()
        {
            // Dispose sets en-US back, not the value that was stored before the test.
            Language("en-US");
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        [Fact]
        public void FrenchLanguageGivesAFrenchMainWindow()
        {
            Language("fr-FR");
            using (TestEditor2 ed = new TestEditor2())
            {
                Assert.Equal("Nom du test :", Ui.Get<Label>(ed, "LTestName").Text);
                Assert.Equal("Nouvelle question", Ui.Get<ToolStripButton>(ed, "toolStripButton1").Text);
            }
        }

        [Fact]
        public void SwitchLanguagePreselectsTheStoredLanguage()
        {
            Language("fr-FR");
            using (SwitchLanguage sl = new SwitchLanguage())
            {
                sl.Show();
                // French is expected at index 2 of the language list.
                Assert.Equal(2, Ui.Get<ComboBox>(sl, "comboBox1").SelectedIndex);
            }
        }
    }
}
