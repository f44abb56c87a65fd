// Stands in for CAPICOM's Certificates collection (COM, not served): 1-based, over an
// X509Certificate2Collection.
using System.Collections;
using System.Security.Cryptography.X509Certificates;

namespace CAPICOM
{
    public class Certificates : IEnumerable
    {
        private readonly ArrayList items = new ArrayList();

        public Certificates()
        {
        }

        internal Certificates(X509Certificate2Collection collection)
        {
            foreach (X509Certificate2 certificate in collection)
                items.Add(new Certificate(certificate));
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>CAPICOM collections count from 1.</summary>
        public object this[int Index]
        {
            get { return items[Index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
