using System;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>A shown form holding the controls under test; keys go to the control's own WndProc.</summary>
    internal sealed class InputHost : IDisposable
    {
        public readonly Form Form;

        public InputHost(Form form, params Control[] controls)
        {
            Form = form ?? new Form();
            foreach (Control c in controls) Form.Controls.Add(c);
            Form.Show();
            Application.DoEvents();
        }

        private static void Send(Control c, int msg, int wParam)
        {
            Message m = Message.Create(c.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { m });
        }

        /// <summary>Types each character as WM_KEYDOWN, WM_CHAR and WM_KEYUP.</summary>
        public static void Type(Control c, string text)
        {
            foreach (char ch in text)
            {
                int vk = char.IsLetterOrDigit(ch) ? char.ToUpperInvariant(ch) : 0;
                if (vk != 0) Send(c, 0x100, vk);
                Send(c, 0x102, ch);
                if (vk != 0) Send(c, 0x101, vk);
            }
            Application.DoEvents();
        }

        /// <summary>Calls a protected On... handler, as the windowing system does.</summary>
        public static T Raise<T>(Control c, string method, T e) where T : EventArgs
        {
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(T) }, null).Invoke(c, new object[] { e });
            return e;
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
