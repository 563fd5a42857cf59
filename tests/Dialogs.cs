using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Garrino.Tests
{
    // Test helper: runs code that may show message boxes and answers each one
    // (the button given, default OK), returning the texts they showed.
    public static class Dialogs
    {
        /// <summary>
        /// The timer is a WinForms timer and ticks only while a message loop runs, which a shown
        /// message box provides. The action must therefore run on the UI thread.
        /// </summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Works on a copy, because closing a form changes Application.OpenForms.
                foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                {
                    if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
                    // MessageBoxForm and msgbox_text are private names of the runtime's message
                    // box. They are looked up by name.
                    shown.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }
    }
}
