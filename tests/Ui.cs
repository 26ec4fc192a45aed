using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MMTestCreator.Tests
{
    /// <summary>
    /// Reaches the program's private controls by name and answers the dialogs it opens, from a
    /// timer that ticks inside the dialog's own message loop.
    /// </summary>
    static class Ui
    {
        public static T Get<T>(object owner, string name)
        {
            FieldInfo f = null;
            for (Type t = owner.GetType(); f == null; t = t.BaseType) f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            return (T)f.GetValue(owner);
        }

        public static void Click(object owner, string name)
        {
            object c = Get<object>(owner, name);
            if (c is ToolStripButton) ((ToolStripButton)c).PerformClick();
            else ((Button)c).PerformClick();
        }

        /// <summary>
        /// New question from the toolbar, filled in on the text-only tab, B right, and saved.
        /// </summary>
        public static void AddQuestion(TestEditor2 ed, string question)
        {
            Click(ed, "toolStripButton1");
            TestEditorQuestion2 q = Get<TestEditorQuestion2>(ed, "testEditorQuestion21");
            Get<TextBox>(q, "TBQuestion").Text = question;
            Get<TextBox>(q, "TBTextOnly").Text = "text";
            Get<TextBox>(q, "TBA").Text = "a";
            Get<TextBox>(q, "TBB").Text = "b";
            Get<TextBox>(q, "TBC").Text = "c";
            Get<RadioButton>(q, "RBB").Checked = true;
            Click(q, "BSave");
        }

        /// <summary>
        /// Runs act on the newest shown form of type T, from the next modal loop.
        /// </summary>
        public static void OnForm<T>(Action<T> act) where T : Form
        {
            When(f => f is T, f => act((T)f));
        }

        /// <summary>
        /// Answers the next message box with res and hands its text to seen.
        /// </summary>
        public static void OnMessage(DialogResult res, Action<string> seen = null)
        {
            When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                if (seen != null) seen(Get<string>(f, "msgbox_text"));
                f.DialogResult = res;
            });
        }

        /// <summary>
        /// Answers the next showing of Mono's file dialog d with path, as typed and confirmed.
        /// </summary>
        public static void OnFileDialog(FileDialog d, string path)
        {
            When(f => f == Get<Form>(d, "form"), f =>
            {
                Get<ComboBox>(d, "fileNameComboBox").Text = path;
                Get<Button>(d, "openSaveButton").PerformClick();
            });
        }

        private static void When(Func<Form, bool> match, Action<Form> act)
        {
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && match(x));
                if (f == null) return;
                t.Stop();
                t.Dispose();
                act(f);
            };
            t.Start();
        }
    }
}
