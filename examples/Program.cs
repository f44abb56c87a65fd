using System;
using Common;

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
            return 0;
        }
    }
}
