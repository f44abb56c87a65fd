/*
 * Encrypts and decrypts strings with AES, deriving both the key and the IV from a passphrase
 * through Rfc2898DeriveBytes (PBKDF2). The public Cryptic overloads choose a passphrase and route
 * the call to the private Encrypt or Decrypt methods. Those two methods share the same derivation
 * steps and return Base64 ciphertext or UTF-16 text, or an empty string when anything throws. A
 * value round-trips only when it is encrypted and decrypted through the same overload and source.
 */
namespace Common
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public class AESEncryptDecrypt
    {
        private const string ENCRY_PASS_PHRASE = "YOUR_PASS_PHRASE";     // Passphrase from which a pseudo-random password will be derived. The derived password will be used to encrypt the plain text.
        private const string SALT = "YOUR_SALT";                    // Salt that will be used to encrypt the password.
        /// <summary>
        /// Passed as the salt to Rfc2898DeriveBytes in both directions, so changing it makes every
        /// earlier ciphertext undecryptable.
        /// </summary>
        private static readonly byte[] INIT_VECTOR = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };  // Salt that will be used to encrypt the password.

        private static string Encrypt(string plainText, string passPhrase)
        {
            string cipherString = string.Empty;

           
            try
            {
                // Convert plain text to byte array.
                //
                byte[] plainTextBytes = Encoding.Unicode.GetBytes(plainText);  // can cause exception
                //
                using (Aes aesProvider = Aes.Create())
                {
                    // Create a key derivation function from passphrase and salt.
                    Rfc2898DeriveBytes derivedPassword = new Rfc2898DeriveBytes(passPhrase, INIT_VECTOR);
                    // Key and IV come from one derived byte stream: the first 32 bytes give an
                    // AES-256 key and the next 16 give the IV, so Decrypt must request them in
                    // this same order.
                    aesProvider.Key = derivedPassword.GetBytes(32);
                    aesProvider.IV = derivedPassword.GetBytes(16);
                    using (MemoryStream encryptedMemStream = new MemoryStream())
                    {
                        CryptoStream stream = new CryptoStream(encryptedMemStream, aesProvider.CreateEncryptor(), CryptoStreamMode.Write);

                        stream.Write(plainTextBytes, 0, plainTextBytes.Length);
                        // Closing flushes the final padded block into the memory stream, and
                        // calling ToArray before this would drop that block. For example, five
                        // characters make ten bytes, which pad to one 16-byte block and encode as
                        // 24 Base64 characters.
                        stream.Close();
                        cipherString = Convert.ToBase64String(encryptedMemStream.ToArray());
                    }
                }
                

                return cipherString;
            }
            catch
            {
                // Any failure yields an empty string, while empty input still encrypts to a full
                // padding block, so an empty result here signals an error.
                return string.Empty;
            }
        }

        private static string Decrypt(string cipherString, string passPhrase)
        {
            string plainText = string.Empty;
            // Convert cipher text to byte array.


            try
            {
                byte[] cipherTextBytes = Convert.FromBase64String(cipherString);
              
                using (Aes aesProvider = Aes.Create())
                {
                    // Create a key derivation function from passphrase and salt.
                    Rfc2898DeriveBytes derivedPassword = new Rfc2898DeriveBytes(passPhrase, INIT_VECTOR);
                    aesProvider.Key = derivedPassword.GetBytes(32);
                    aesProvider.IV = derivedPassword.GetBytes(16);
                    using (MemoryStream decryptedMemoryStream = new MemoryStream())
                    {
                        CryptoStream stream = new CryptoStream(decryptedMemoryStream,  aesProvider.CreateDecryptor(),  CryptoStreamMode.Write);

                        stream.Write(cipherTextBytes, 0, cipherTextBytes.Length);
                        // Closing runs the final block and its padding check, so a wrong
                        // passphrase or corrupted input usually throws here and falls to the
                        // catch.
                        stream.Close();
                        // Decodes as UTF-16 to mirror the Encoding.Unicode conversion used when
                        // encrypting.
                        plainText = Encoding.Unicode.GetString(decryptedMemoryStream.ToArray());
                    }
                }

                return plainText;
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string Cryptic(string anyString, bool encrypt, string sEncryptionSource)
        {
            string strEncrypted = string.Empty;
            string strDecrypted = string.Empty;
            string strPassPhrase = string.Empty;

            // Only this source code selects a fixed passphrase; any other value leaves the
            // passphrase at its initial value, so ciphertext from different sources is not
            // interchangeable.
            if (sEncryptionSource == "STPMNT")
            {
                strPassPhrase = "PROPASS";
            }
            // By the code, strDecrypted receives the encrypted result and strEncrypted the
            // decrypted one, and the second branch returns whichever was set.
            if (encrypt)
                strDecrypted = AESEncryptDecrypt.Encrypt(anyString, strPassPhrase);
            else
                strEncrypted = AESEncryptDecrypt.Decrypt(anyString, strPassPhrase);

            if (encrypt)
                return strDecrypted;
            else
                return strEncrypted;
        }

        public static string Cryptic(string anyString, bool encrypt)
        {
            string strEncrypted = string.Empty;
            string strDecrypted = string.Empty;
            // One fixed passphrase is shared by all callers of this overload and differs from the
            // one chosen in the three-argument overload.
            string strPassPhrase = "JalraLia06031978";
            if (encrypt)
            {
                strDecrypted = AESEncryptDecrypt.Encrypt(anyString, strPassPhrase);

            }
            else
            {
                strEncrypted = AESEncryptDecrypt.Decrypt(anyString, strPassPhrase);
            }

            if (encrypt)
                return strDecrypted;
            else
                return strEncrypted;

        }
    }
}
