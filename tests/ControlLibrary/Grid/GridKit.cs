using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>Reflection and dialog helpers for the grid, status bar and base form tests.</summary>
    internal static class GridKit
    {
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object o, string field)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, All);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(field);
        }

        /// <summary>Calls a method, also a protected or private one, declared on type or its bases.</summary>
        public static object Call(Type type, object o, string method, params object[] args)
        {
            try
            {
                for (Type t = type; t != null; t = t.BaseType)
                {
                    MethodInfo m = Array.Find(t.GetMethods(All), x => x.Name == method && x.GetParameters().Length == args.Length && x.DeclaringType == t);
                    if (m != null) return m.Invoke(o, args);
                }
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            throw new MissingMethodException(method);
        }

        public static void Click(Control c) { Call(typeof(Control), c, "OnClick", EventArgs.Empty); }

        public static void Key(Control c, string handler, Keys key) { Call(typeof(Control), c, handler, new KeyEventArgs(key)); }

        /// <summary>
        /// Within a few seconds, answers the first open dialog whose caption is given with the
        /// result; the function returned gives its message text (Mono's message box keeps it in
        /// msgbox_text), or null when no such dialog came up.
        /// </summary>
        public static Func<string> Answer(string caption, DialogResult result)
        {
            string seen = null;
            Timer timer = new Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                if (++ticks > 30) timer.Stop();
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Text != caption || !f.Modal) continue;
                    timer.Stop();
                    FieldInfo text = f.GetType().GetField("msgbox_text", All);
                    seen = text == null ? "" : (string)text.GetValue(f);
                    f.DialogResult = result;
                    break;
                }
            };
            timer.Start();
            return () => { timer.Stop(); return seen; };
        }

        /// <summary>Rows Id 0..n-1 with Name "N" + Id % 7.</summary>
        public static DataTable Table(int n)
        {
            DataTable t = new DataTable("T");
            t.Columns.Add("Id", typeof(int));
            t.Columns.Add("Name", typeof(string));
            for (int i = 0; i < n; i++) t.Rows.Add(i, "N" + (i % 7));
            return t;
        }
    }
}
