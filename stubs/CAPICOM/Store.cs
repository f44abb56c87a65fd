// Stands in for CAPICOM's Store / StoreClass (COM, not served): a certificate store opened over
// System.Security.Cryptography.X509Certificates.X509Store.
using System;
using System.Security.Cryptography.X509Certificates;

namespace CAPICOM
{
    public class Store
    {
        private Certificates certificates = new Certificates();

        /// <summary>Opens the named store read-only and takes its certificates. Names are matched
        /// to the framework's store names without regard to case ("MY" is "My").</summary>
        public void Open(CAPICOM_STORE_LOCATION StoreLocation, string StoreName, CAPICOM_STORE_OPEN_MODE OpenMode)
        {
            StoreLocation location = StoreLocation == CAPICOM_STORE_LOCATION.CAPICOM_LOCAL_MACHINE_STORE
                ? System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine
                : System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser;
            X509Store store;
            StoreName known;
            if (Enum.TryParse(StoreName, true, out known) && Enum.IsDefined(typeof(StoreName), known))
                store = new X509Store(known, location);
            else
                store = new X509Store(StoreName, location);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                certificates = new Certificates(store.Certificates);
            }
            finally
            {
                store.Close();
            }
        }

        public Certificates Certificates
        {
            get { return certificates; }
        }
    }

    public class StoreClass : Store
    {
    }
}
