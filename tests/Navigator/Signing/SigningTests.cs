using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Text;
using Navigator.Common;
using Xunit;

namespace Tests.Navigator.Signing
{
    public class SigningTests : IClassFixture<TestCertificates>
    {
        private readonly TestCertificates certs;

        public SigningTests(TestCertificates certs)
        {
            this.certs = certs;
        }

        private string Write(string name, string text)
        {
            string path = Path.Combine(certs.Folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void SignFile_gives_a_detached_Base64_PKCS7_with_signing_time()
        {
            string signature = null;
            Assert.Equal("SUCCESS", SignatureGenerator.SignFile(":20:REF1\r\n:23G:NEWM", certs.WithKey.SerialNumber.ToLower(), ref signature));

            SignedCms cms = new SignedCms();
            cms.Decode(Convert.FromBase64String(signature));
            Assert.Empty(cms.ContentInfo.Content);
            Assert.Equal(certs.WithKey.Thumbprint, cms.SignerInfos[0].Certificate.Thumbprint);
            Pkcs9SigningTime time = cms.SignerInfos[0].SignedAttributes.Cast<CryptographicAttributeObject>()
                .SelectMany(a => a.Values.Cast<AsnEncodedData>()).OfType<Pkcs9SigningTime>().Single();
            Assert.InRange(time.SigningTime.ToUniversalTime(), DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddMinutes(5));
            Assert.NotEqual("", SignatureGenerator.GetServiceProviderDG(":20:REF1", certs.WithKey.SerialNumber));
        }

        [Fact]
        public void A_signed_file_verifies_and_names_its_signer_until_a_byte_changes()
        {
            string content = Write("out.iso", ":20:REF1\r\n:23G:NEWM\r\n");
            string signature = null;
            SignatureGenerator.GetServiceProviderDG(content, certs.WithKey.SerialNumber, ref signature);
            string signaturePath = GenericFunctions.GetDownloadSignatureFilePath(content);
            File.WriteAllText(signaturePath, signature);

            Assert.Equal("S0", VerifySignature.VerifySign(content, signaturePath, true, certs.WithKey.SerialNumber));
            CertificateDetails details = VerifySignature.VerifyAndGetCertificateDetails(File.ReadAllText(content), signature, true);
            Assert.Equal(certs.WithKey.SerialNumber, details.SerialNumber);
            Assert.Equal(certs.WithKey.Thumbprint, details.ThumbPrint);
            // The display names keep only the parts starting with the hidden prefix S724.
            Assert.Equal("", details.SubjectName);
            Assert.Equal("", details.IssuerName);

            File.WriteAllText(content, ":20:REF2\r\n:23G:NEWM\r\n");
            Assert.Equal("S296", VerifySignature.VerifySign(content, signaturePath, true, certs.WithKey.SerialNumber));
            Assert.Null(VerifySignature.VerifyAndGetCertificateDetails(File.ReadAllText(content), signature, true));
        }

        [Fact]
        public void Signing_reports_each_failure()
        {
            string signature = "";
            Assert.Equal("NO CERTIFICATES FOUND", SignatureGenerator.SignFile("x", "00", ref signature));
            Assert.Equal("ERROR READING CERTIFICATES", SignatureGenerator.SignFile("x", null, ref signature));
            Assert.StartsWith("UNREGISTERED_OCX", SignatureGenerator.SignFile("x", certs.WithoutKey.SerialNumber, ref signature));
            Assert.Equal("", signature);
            Assert.Equal("", SignatureGenerator.GetServiceProviderDG("x", "00"));
            Assert.Throws<FileNotFoundException>(() => SignatureGenerator.GetServiceProviderDG(Path.Combine(certs.Folder, "none"), "00", ref signature));
            // VerifySignature.SignFile opens the store named by hidden string S420, which holds no certificate.
            Assert.Equal("S428", VerifySignature.SignFile("x", certs.WithKey.SerialNumber, ref signature));
        }

        [Fact]
        public void Verifying_reports_each_failure()
        {
            string content = Write("in.iso", "x"), signature = Write("in.sig.iso", "not a signature"), none = Path.Combine(certs.Folder, "none");
            Assert.Equal("S18", VerifySignature.VerifySign(none, signature, true, ""));
            Assert.Equal("S130", VerifySignature.VerifySign(content, none, true, ""));
            Assert.Equal("S296", VerifySignature.VerifySign(content, signature, true, ""));
            Assert.Equal("", VerifySignature.VerifySign(content, signature, false, ""));
        }

        [Fact]
        public void Signature_paths_keep_folder_and_name()
        {
            string folder = Path.Combine(certs.Folder, "a.xml");
            Assert.Equal(Path.Combine(folder, "out.sig.xml"), GenericFunctions.GetSignatureFilePath(Path.Combine(folder, "out.xml")));
            Assert.Equal(Path.Combine(folder, "out.sig.xml"), GenericFunctions.GetDownloadSignatureFilePath(Path.Combine(folder, "out.xml")));
            Assert.Equal("", GenericFunctions.GetSignatureFilePath("out"));
            Assert.Equal("", GenericFunctions.GetDownloadSignatureFilePath(null));
        }

        [Fact]
        public void SignatureStripping_drops_from_the_last_marker()
        {
            string path = Path.Combine(certs.Folder, "strip.iso");
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                GenericFunctions.SignatureStripping(fs, Encoding.ASCII.GetBytes("AB8zCD8zSIG"), 0, 0);
                GenericFunctions.SignatureStripping(fs, Encoding.ASCII.GetBytes("EFGH"), 2, 0);
            }
            Assert.Equal("AB8zCDGH", File.ReadAllText(path));
            using (FileStream fs = new FileStream(path, FileMode.Create))
                GenericFunctions.SignatureStripping(fs, new byte[] { 0xC3, 0xA9, 0x38, 0x7A, 0x53 }, 0, 0);
            Assert.Equal("é", File.ReadAllText(path));
        }
    }
}
