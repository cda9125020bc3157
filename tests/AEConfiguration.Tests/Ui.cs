using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono is driven from one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AEConfiguration.Tests
{
    /// <summary>
    /// Reaches the controls as a user would: by name, and through their protected event raisers.
    /// </summary>
    internal static class Ui
    {
        public static T Find<T>(Control parent, string stName) where T : Control
        {
            return (T)parent.Controls.Find(stName, true)[0];
        }

        public static object Field(object owner, string stName)
        {
            return owner.GetType().GetField(stName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Raise(Control control, string stMethod, EventArgs e)
        {
            typeof(Control).GetMethod(stMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Types one character and tells whether the control's filter swallowed it.
        /// </summary>
        public static bool Rejected(Control control, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            Raise(control, "OnKeyPress", e);
            return e.Handled;
        }

        /// <summary>
        /// Shows the control in a form, types into the up-down box's own text box, which Value takes
        /// only once committed, and moves the focus on; the caller disposes the form.
        /// </summary>
        public static Form TypeAndLeave(Control control, UpDownBase box, string stText, Control next)
        {
            Form form = new Form();
            form.Controls.Add(control);
            form.Show();
            box.Focus();
            box.Controls[1].Text = stText;
            next.Focus();
            return form;
        }

        public static string[] Column(ListView view, int nColumn)
        {
            string[] texts = new string[view.Items.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = view.Items[i].SubItems[nColumn].Text;
            return texts;
        }
    }
}
