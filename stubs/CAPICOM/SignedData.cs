// Stands in for CAPICOM's SignedData / SignedDataClass (COM, not served): PKCS#7 signing and
// verifying over System.Security.Cryptography.Pkcs.SignedCms. As in CAPICOM, the content string is
// signed as its UTF-16 bytes and the signature is handed out Base64 encoded.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace CAPICOM
{
    public class SignedData
    {
        private Certificates certificates = new Certificates();

        public string Content { get; set; }

        /// <summary>The certificates the last verified signature carries.</summary>
        public Certificates Certificates
        {
            get { return certificates; }
        }

        public string Sign(ISigner pSigner, bool bDetached, CAPICOM_ENCODING_TYPE EncodingType)
        {
            if (Content == null)
                throw new CryptographicException("The content to sign has not been set.");
            Certificate certificate = pSigner == null ? null : pSigner.Certificate as Certificate;
            if (certificate == null)
                throw new CryptographicException("No signer certificate.");
            SignedCms cms = new SignedCms(new ContentInfo(Encoding.Unicode.GetBytes(Content)), bDetached);
            CmsSigner signer = new CmsSigner(certificate.X509);
            foreach (Attribute attribute in pSigner.AuthenticatedAttributes)
            {
                if (attribute.Name == CAPICOM_ATTRIBUTE.CAPICOM_AUTHENTICATED_ATTRIBUTE_SIGNING_TIME)
                    signer.SignedAttributes.Add(new Pkcs9SigningTime(Convert.ToDateTime(attribute.Value)));
            }
            cms.ComputeSignature(signer, true);
            return Convert.ToBase64String(cms.Encode());
        }

        /// <summary>Throws a CryptographicException when the signature does not match the content.</summary>
        public void Verify(string SignedMessage, bool bDetached, CAPICOM_SIGNED_DATA_VERIFY_FLAG VerifyFlag)
        {
            SignedCms cms = bDetached
                ? new SignedCms(new ContentInfo(Encoding.Unicode.GetBytes(Content ?? "")), true)
                : new SignedCms();
            cms.Decode(Convert.FromBase64String(SignedMessage));
            cms.CheckSignature(VerifyFlag == CAPICOM_SIGNED_DATA_VERIFY_FLAG.CAPICOM_VERIFY_SIGNATURE_ONLY);
            certificates = new Certificates(cms.Certificates);
            if (!bDetached)
                Content = Encoding.Unicode.GetString(cms.ContentInfo.Content);
        }
    }

    public class SignedDataClass : SignedData
    {
    }
}
