using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tuner.Tests
{
    /// <summary>Runs UI work that may open modal windows: each MessageBox is closed and its text kept,
    /// another modal form is handed to onDialog (queued on the UI thread, so it may open boxes too).</summary>
    public static class Modal
    {
        public static List<string> Run(Action act, Action<Form> onDialog = null, DialogResult answer = DialogResult.Cancel)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            bool done = false;
            Exception error = null;
            var watcher = new Thread(() =>
            {
                while (!done)
                {
                    Thread.Sleep(100);
                    Ui.Run(() =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        {
                            var field = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            if (f.Modal) GC.SuppressFinalize(f);   // Mono's finalizer of a shown, undisposed dialog throws
                            if (field != null) { lock (texts) texts.Add((string)field.GetValue(f)); f.DialogResult = answer; }
                            else if (f.Modal && onDialog != null && seen.Add(f)) f.BeginInvoke((Action)(() => { try { onDialog(f); } catch (Exception e) { error = e; f.Close(); } }));
                        }
                    });
                }
            }) { IsBackground = true };
            watcher.Start();
            try { Ui.Run(act); }
            finally { done = true; watcher.Join(); }
            if (error != null) throw new Exception("in dialog", error);
            return texts;
        }

        /// <summary>A control of a form by name, searched through its children.</summary>
        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
