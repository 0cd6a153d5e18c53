using System;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Drives Windows Forms windows as a user would: finds controls by name, answers modal dialogs
    /// once they show, and raises the mouse and grid events the controls handle.
    /// </summary>
    public static class FormDriver
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static Exception failure;

        /// <summary>
        /// Runs answer on the first visible open form that match accepts, once the message loop of
        /// the modal dialog about to be shown is running. A failure in answer closes the dialog and
        /// is thrown again by Check, after the dialog has returned.
        /// </summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> answer)
        {
            failure = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && match(form))
                    {
                        timer.Stop();
                        timer.Dispose();
                        try
                        {
                            answer(form);
                        }
                        catch (Exception ex)
                        {
                            failure = ex;
                            form.Close();
                        }
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            WhenShown(f => f is T, f => answer((T)f));
        }

        public static void Check()
        {
            if (failure != null)
                throw new Exception("The dialog's answer failed", failure);
        }

        /// <summary>
        /// Types the path into a Save As dialog and presses Save.
        /// </summary>
        public static void SaveAs(string path)
        {
            WhenShown(f => f.Text == "Save As", f =>
            {
                foreach (Control c in f.Controls)
                {
                    ComboBox box = c as ComboBox;
                    if (c.GetType() == typeof(ComboBox) && box.DropDownStyle != ComboBoxStyle.DropDownList)
                        box.Text = path;
                }
                foreach (Control c in f.Controls)
                {
                    if (c is Button && c.Text == "Save")
                        ((Button)c).PerformClick();
                }
            });
        }

        public static void Raise(object target, string method, EventArgs args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                null, new[] { args.GetType() }, null).Invoke(target, new object[] { args });
        }

        public static void Mouse(Control control, string method, System.Drawing.Point at)
        {
            Raise(control, method, new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }
}
