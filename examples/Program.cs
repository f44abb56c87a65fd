using System;
using System.Data;
using System.Windows.Forms;
using Common;
using DataTypes;
using RENBEMEX.Controls;

namespace Example
{
    /// <summary>
    /// Uses the libraries the way a calling program would and prints what they give back.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            // Common: a keyed store from the factory, and an encryption round trip.
            IStoreDict store = StoreFactory.CreateHashStore("orders", true, typeof(string));
            store.Add("ORD-1", "BUY 100 INFY");
            store.Add("ORD-2", "SELL 50 TCS");
            Console.WriteLine("store " + store.Count() + " items, ORD-2 = " + store["ORD-2"]);
            string secret = Cryption.Cryptic("order book", true);
            Console.WriteLine("encrypted: " + secret);
            Console.WriteLine("decrypted: " + Cryption.Cryptic(secret, false));

            // DataTypes: fixed-width values, amounts and timestamps.
            OMSClientName client = "ACME LTD";
            Console.WriteLine("client: " + client.ToDBString() + " (" + OMSClientName.Length + " bytes)");
            OMSValue.Format = "AmountLong";
            Console.WriteLine("amount: " + ((OMSValue)1234.5 + 0.25));
            OMSTimeStamp ts = new DateTime(2024, 3, 15, 10, 30, 5);
            Console.WriteLine("timestamp: " + (int)ts + " s = " + ts + ", day " + ts.GET_YYYYMMDD);

            // Navigator.Common: a signature file name, an encrypted log line, and the licence's sender check.
            Console.WriteLine("signature file: " + Navigator.Common.GenericFunctions.GetDownloadSignatureFilePath("report.iso"));
            string logLine = Navigator.Common.GenericFunctions.Encrypt("entry");
            Console.WriteLine("log line decrypted: " + Navigator.Common.GenericFunctions.Decrypt(logLine));
            Console.WriteLine("sender IN300001 licensed: " + Navigator.Common.GenericFunctions.IsValidSender("IN300001"));

            // RENBEMEX.Controls: a FlexGrid on a form showing a bound table.
            DataTable table = new DataTable("Orders");
            table.Columns.Add("Symbol", typeof(string));
            table.Columns.Add("Quantity", typeof(int));
            table.Rows.Add("ABC", 100);
            table.Rows.Add("XYZ", 250);
            using (Form form = new Form())
            {
                FlexGrid grid = new FlexGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                grid.DataSource = table;
                Application.DoEvents();
                Console.WriteLine("FlexGrid rows (caption row included): " + grid.VisibleRowCount);
                for (int r = 1; r < grid.VisibleRowCount; r++)
                    Console.WriteLine("  " + grid.Grid[r, "Symbol"] + " " + grid.Grid[r, "Quantity"]);
            }

            // ControlLibrary and BaseForms: a grid control with paging on an interactive base form.
            using (BaseForms.BaseFormInteractive form = new BaseForms.BaseFormInteractive())
            {
                ControlLibrary.GridControl orders = new ControlLibrary.GridControl { Dock = DockStyle.Fill };
                form.Controls.Add(orders);
                form.ShowMessageBoxOnCLosing = false;
                form.Show();
                orders.DataSource = table;
                Application.DoEvents();
                Console.WriteLine("GridControl records: " + orders.RecordCount);
            }
            return 0;
        }
    }
}
