using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RENBEMEX.Controls;

namespace Tests
{
    /// <summary>A shown form holding one FlexGrid, as a calling form has it.</summary>
    internal sealed class GridForm : IDisposable
    {
        public readonly Form Form = new Form();
        public readonly FlexGrid Grid = new FlexGrid();

        public GridForm(object source = null)
        {
            Form.Size = new Size(500, 400);
            Grid.Dock = DockStyle.Fill;
            Form.Controls.Add(Grid);
            Form.Show();
            if (source != null) Grid.DataSource = source;
            Application.DoEvents();
        }

        /// <summary>Symbol, Qty, Side: ABC 100 B, XYZ 250 S, QRS 75 B.</summary>
        public static DataTable Orders()
        {
            DataTable t = new DataTable("Orders");
            t.Columns.Add("Symbol", typeof(string));
            t.Columns.Add("Qty", typeof(int));
            t.Columns.Add("Side", typeof(string));
            t.Rows.Add("ABC", 100, "B");
            t.Rows.Add("XYZ", 250, "S");
            t.Rows.Add("QRS", 75, "B");
            return t;
        }

        /// <summary>The shown texts of one grid column, top to bottom.</summary>
        public string Column(string name)
        {
            C1.Win.C1FlexGrid.C1FlexGrid f = Grid.Grid;
            string s = "";
            for (int r = 0; r < f.Rows.Count; r++) s += (r > 0 ? "," : "") + f.GetDataDisplay(r, f.Cols[name].Index);
            return s;
        }

        /// <summary>Calls a protected On... handler, as the windowing system does.</summary>
        public static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        public static MouseEventArgs Left(Point p) { return new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0); }

        /// <summary>Inside the cell, a few pixels from its top left corner.</summary>
        public Point At(int row, int col)
        {
            Rectangle r = Grid.Grid.GetCellRect(row, col, false);
            return new Point(r.X + 5, r.Y + 5);
        }

        /// <summary>Runs the action once a modal dialog is up (the next form to open).</summary>
        public static Timer WhenDialogShows(Action<Form> action)
        {
            Timer timer = new Timer();
            timer.Interval = 300;
            timer.Tick += delegate
            {
                Form top = null;
                foreach (Form open in Application.OpenForms) if (open.Modal && open.Visible) top = open;
                if (top == null) return;
                timer.Stop();
                timer.Dispose();
                action(top);
            };
            timer.Start();
            return timer;
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
