// Stands in for CAPICOM's ISigner / Signer / SignerClass (COM, not served): the certificate that
// signs and the authenticated attributes it adds.
namespace CAPICOM
{
    public interface ISigner
    {
        ICertificate Certificate { get; set; }
        Attributes AuthenticatedAttributes { get; }
    }

    public class Signer : ISigner
    {
        private readonly Attributes authenticatedAttributes = new Attributes();

        public ICertificate Certificate { get; set; }

        public Attributes AuthenticatedAttributes
        {
            get { return authenticatedAttributes; }
        }
    }

    public class SignerClass : Signer
    {
    }
}
