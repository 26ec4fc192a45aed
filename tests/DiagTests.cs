/*
 * Checks the Diag helpers. An error raised while opening a file must be appended to the debug file
 * named by Diag.DebugFile. Both licence decoders, one reading a file and one taking a string, must
 * return the same error texts for missing, too short and wrongly summed input.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace MMTestCreator.Tests
{
    public class DiagTests
    {
        [Fact]
        public void ReportedErrorIsWrittenToTheDebugFileWithTimeAndStack()
        {
            // Each run uses a fresh log name, so text left by earlier runs can't make the match
            // pass.
            string log = Path.Combine(Path.GetTempPath(), "mmtc-" + Guid.NewGuid().ToString("N") + ".log");
            string bad = Path.GetTempFileName();
            // This text is not a test file, so the open fails; the failure is reported in a
            // message box that OnMessage dismisses.
            File.WriteAllText(bad, "not a test");
            Diag.DebugFile = log;
            using (TestEditor2 ed = new TestEditor2())
            {
                ed.Show();
                Ui.OnFileDialog(Ui.Get<FileDialog>(ed, "openFileDialog1"), bad);
                Ui.OnMessage(DialogResult.OK);
                Ui.Click(ed, "toolStripButton2");
            }
            // FileShare.ReadWrite lets the log be read even if the program still holds it open for
            // writing.
            using (StreamReader r = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // The expected entry is a two-digit date and time, then the error text, then a
                // stack trace starting with "at ".
                Assert.Matches(new Regex(@"\d\d-\d\d-\d\d \d\d:\d\d:\d\d XML File read Error\s+at "), r.ReadToEnd());
            }
        }

        [Fact]
        public void LicenceDecodersRefuseMissingShortAndWrongChecksumText()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string zeros = new string('0', 400);
            Assert.Equal("ERROR: No Licence file " + missing, Diag.deHash(missing));
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            Assert.Equal("ERROR:Licence file is corrupted,abc", Diag.deHash(file));
            File.WriteAllText(file, zeros);
            Assert.Equal("ERROR:Licence file is corrupted,10000 != 0", Diag.deHash(file));
            File.Delete(file);
            Assert.Equal("ERROR:Licence file is corrupted,abc", Diag.deHashString("abc"));
            Assert.Equal("ERROR:Licence file is corrupted,10000 != 0", Diag.deHashString(zeros));
        }
    }
}
