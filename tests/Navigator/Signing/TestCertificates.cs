using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Tests.Navigator.Signing
{
    /// <summary>
    /// Two self-signed certificates in the LocalMachine "My" store for the tests, removed after: one with
    /// its private key, one without. Mono's store finds a certificate's private key in the key container
    /// named by the hex of the certificate's to-be-signed hash, so the key is persisted there.
    /// </summary>
    public sealed class TestCertificates : IDisposable
    {
        public readonly X509Certificate2 WithKey, WithoutKey;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "navsign-" + Guid.NewGuid().ToString("N"));
        private readonly RSACryptoServiceProvider container;

        public TestCertificates()
        {
            Directory.CreateDirectory(Folder);
            // One RSA key signs both certificates, so they differ only in serial, validity times
            // and signature, and so in their to-be-signed hashes.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048);
            byte[] tbs;
            WithKey = Make(rsa, out tbs);
            // The container is named after the SHA-256 of WithKey's to-be-signed bytes only, so
            // the key is found for WithKey and not for WithoutKey.
            container = new RSACryptoServiceProvider(new CspParameters
            {
                KeyContainerName = BitConverter.ToString(SHA256.Create().ComputeHash(tbs)).Replace("-", ""),
                Flags = CspProviderFlags.UseMachineKeyStore
            });
            container.ImportParameters(rsa.ExportParameters(true));
            container.PersistKeyInCsp = true;
            // A fresh serial gives a different to-be-signed hash, so no container matches it even
            // though the key is the same.
            WithoutKey = Make(rsa, out tbs);
            Store(s => s.AddRange(new X509Certificate2Collection(new[] { WithKey, WithoutKey })));
        }

        public void Dispose()
        {
            Store(s => s.RemoveRange(new X509Certificate2Collection(new[] { WithKey, WithoutKey })));
            // Turning persistence off before Clear removes the container from the machine key
            // store instead of leaving it behind.
            container.PersistKeyInCsp = false;
            container.Clear();
            Directory.Delete(Folder, true);
        }

        private static void Store(Action<X509Store> action)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            action(store);
            store.Close();
        }

        private static X509Certificate2 Make(RSA rsa, out byte[] tbs)
        {
            RSAParameters key = rsa.ExportParameters(false);
            byte[] serial = Guid.NewGuid().ToByteArray().Take(8).ToArray();
            // Bit 7 is cleared so the INTEGER stays positive with no padding byte; bit 4 is set so
            // the first byte is never zero. For example 0xFF gives 0x7F and 0x00 gives 0x10.
            serial[0] = (byte)(0x10 | serial[0] & 0x6F);
            // X.509 requires this identifier both inside the to-be-signed part and beside the
            // signature, and the two must match.
            byte[] algorithm = Der(0x30, new byte[] { 6, 9, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 1, 1, 11, 5, 0 });
            byte[] name = Der(0x30, Der(0x31, Der(0x30, new byte[] { 6, 3, 0x55, 4, 3 }, Der(0x0C, Encoding.UTF8.GetBytes("Navigator Signing Test")))));
            // The fields are serial, algorithm, issuer, validity and subject key, with no version
            // field. Issuer and subject are the same name because the certificate is self-signed.
            // Validity runs from a day back to a day ahead so clock skew cannot fail the tests.
            tbs = Der(0x30, Integer(serial), algorithm, name, Der(0x30, Time(DateTime.UtcNow.AddDays(-1)), Time(DateTime.UtcNow.AddDays(1))), name,
                Der(0x30, Der(0x30, new byte[] { 6, 9, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 1, 1, 1, 5, 0 }),
                    Der(3, new byte[] { 0 }, Der(0x30, Integer(key.Modulus), Integer(key.Exponent)))));
            // The leading 0 in a BIT STRING says no bits are unused.
            return new X509Certificate2(Der(0x30, tbs, algorithm, Der(3, new byte[] { 0 }, rsa.SignData(tbs, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))));
        }

        private static byte[] Der(byte tag, params byte[][] parts)
        {
            byte[] body = parts.SelectMany(p => p).ToArray();
            // A body under 128 bytes takes the short form; longer ones use 0x81 or 0x82 plus the
            // length, which covers up to 65535 bytes. For example, 300 bytes gives 82 01 2C.
            byte[] length = body.Length < 0x80 ? new[] { (byte)body.Length }
                : body.Length < 0x100 ? new byte[] { 0x81, (byte)body.Length } : new byte[] { 0x82, (byte)(body.Length >> 8), (byte)body.Length };
            return new[] { tag }.Concat(length).Concat(body).ToArray();
        }

        private static byte[] Integer(byte[] value)
        {
            // INTEGER is signed, so a value whose top bit is set, like a typical modulus, gets a 0
            // byte in front to stay positive.
            return Der(2, value[0] >= 0x80 ? new byte[] { 0 }.Concat(value).ToArray() : value);
        }

        private static byte[] Time(DateTime utc)
        {
            // This is UTCTime with a two-digit year and a "Z", so the caller must pass a UTC time.
            return Der(0x17, Encoding.ASCII.GetBytes(utc.ToString("yyMMddHHmmss") + "Z"));
        }
    }
}
