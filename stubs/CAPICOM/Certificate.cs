// Stands in for CAPICOM's ICertificate / Certificate (COM, not served): the names and numbers of an
// X509Certificate2.
using System.Security.Cryptography.X509Certificates;

namespace CAPICOM
{
    public interface ICertificate
    {
        string SubjectName { get; }
        string IssuerName { get; }
        string SerialNumber { get; }
        string Thumbprint { get; }
    }

    public class Certificate : ICertificate
    {
        internal Certificate(X509Certificate2 certificate)
        {
            X509 = certificate;
        }

        internal X509Certificate2 X509 { get; private set; }

        public string SubjectName
        {
            get { return X509.Subject; }
        }

        public string IssuerName
        {
            get { return X509.Issuer; }
        }

        public string SerialNumber
        {
            get { return X509.SerialNumber; }
        }

        public string Thumbprint
        {
            get { return X509.Thumbprint; }
        }
    }
}
