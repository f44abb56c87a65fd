/*
 * Keeps one dictionary store shared across the process, built when the type is first used: the
 * static constructor creates Instance, and that constructor asks the store factory for a hash-lock
 * store named by a string-table entry. Callers reach the store through Instance.CSVDetailsHash,
 * whose setter can also swap it.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.CompilerServices;
using Microsoft.CSharp;





using Common;
using Microsoft.Win32;



namespace Navigator.Common
{
    public partial class CSVDetailHash
    {
        public static CSVDetailHash Instance ;        private global::Common.IStoreDict csvDetailsHash;
        public global::Common.IStoreDict CSVDetailsHash
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return csvDetailsHash;}
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { csvDetailsHash = value; }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CSVDetailHash()
        {
            InitializeRuntime();
            try
            {
                // Any exception from the lookup, the factory or the cast to IStoreDict is
                // rethrown; when this runs from the static constructor, callers see it wrapped in
                // a TypeInitializationException.
                csvDetailsHash = (global::Common.IStoreDict)CreateStore(HiddenStrings.StringTable.GetString(10482));               
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CSVDetailHash()
        {
            InitializeRuntime();
            Instance = new CSVDetailHash();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateStore(object storeName)
        {
            // A storeName that is not a string makes this cast throw InvalidCastException.
            return global::Common.StoreFactory.CreateHashLockStore((string)storeName);
        }
    }
}
