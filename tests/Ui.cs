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
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        public static void Click(object owner, string name)
        {
            object c = Get<object>(owner, name);
            if (c is ToolStripButton) ((ToolStripButton)c).PerformClick();
            else ((Button)c).PerformClick();
        }

        /// <summary>
        /// Runs act on the next open form of type T (the newest), once it is shown.
        /// </summary>
        public static void OnForm<T>(Action<T> act) where T : Form
        {
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().LastOrDefault(x => x.Visible);
                if (f == null) return;
                t.Stop();
                t.Dispose();
                act(f);
            };
            t.Start();
        }

        /// <summary>
        /// Answers the next message box with res and hands its text to seen.
        /// </summary>
        public static void OnMessage(DialogResult res, Action<string> seen = null)
        {
            OnForm<Form>(f =>
            {
                if (seen != null) seen(Get<string>(f, "msgbox_text"));
                f.DialogResult = res;
            });
        }
    }
}
