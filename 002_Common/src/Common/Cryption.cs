/*
 * Encrypts and decrypts strings with Rijndael in CBC mode through Cryptic, whose flag picks the
 * direction. Both directions derive the same key from the fixed pass phrase with
 * PasswordDeriveBytes, so changing any constant stops earlier ciphertext from decrypting. The
 * vector bytes go in the salt position and also serve as the IV, and initSalt fills the hash-name
 * position. Ciphertext is returned as Base64, blank input comes back unchanged, and any failure
 * yields an empty string.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace Common
{
   public class Cryption
   {
private const string initVector = "INIT_VECTOR_HERE";

private const string passPhrase = "PASS_PHRASE_HERE";        //can be any string
private const string initSalt = "SHA1";            // can be "MD5"
private const int iterations = 2;

private const string key = "KEY_PLACEHOLDER_"; //can be any "string"
/// <summary>
/// Divided by 8, this asks PasswordDeriveBytes for 32 bytes, which is a 256-bit key.
/// </summary>
private const int keysize = 256;
private static string Encrypt(object nonNullableString)
   {
      string outStr;
      // Empty or whitespace-only input is returned as is. A null argument throws here, because
      // Trim runs outside the try.
      if (((string)nonNullableString).Trim().Length == 0)
      {
         return ((string)nonNullableString);
      }
      try
      {
         // The ASCII length must equal the block size, 16 bytes for the default 128-bit block.
         // Otherwise CreateEncryptor throws and the catch returns empty.
         byte[] bytesInitVector = Encoding.ASCII.GetBytes(initVector);
         byte[] plainStringBytes = Encoding.UTF8.GetBytes((string)nonNullableString);
         PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, bytesInitVector, initSalt, iterations);
         byte[] keyBytes = password.GetBytes(keysize / 8);
         RijndaelManaged symmetricKey = new RijndaelManaged();
         symmetricKey.Mode = CipherMode.CBC;
         ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, bytesInitVector);
         MemoryStream memoryStream = new MemoryStream();
         CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
         cryptoStream.Write(plainStringBytes, 0, plainStringBytes.Length);
         // This writes the final padded block, and it must run before memoryStream.ToArray() or
         // the tail of the ciphertext is lost.
         cryptoStream.FlushFinalBlock();
         byte[] cipherStringBytes = memoryStream.ToArray();
         memoryStream.Close();
         cryptoStream.Close();
         outStr = Convert.ToBase64String(cipherStringBytes);
      }
      catch
      {
         outStr = string.Empty;
      }
      return outStr;
   }
   /// <summary>
   /// Decrypts specified ciphertext using Rijndael symmetric key algorithm.
   /// </summary>
   private static string Decrypt(object cipheredNonNullableString)
   {
      string outStr;
      if (((string)cipheredNonNullableString).Trim().Length == 0)
      {
         return ((string)cipheredNonNullableString);
      }
      try
      {
         byte[] bytesInitVector = Encoding.ASCII.GetBytes(initVector);
         byte[] cipherStringBytes = Convert.FromBase64String((string)cipheredNonNullableString);
         PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, bytesInitVector, initSalt, iterations);
         byte[] keyBytes = password.GetBytes(keysize / 8);
         RijndaelManaged symmetricKey = new RijndaelManaged();
         symmetricKey.Mode = CipherMode.CBC;
         ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, bytesInitVector);
         MemoryStream memoryStream = new MemoryStream(cipherStringBytes);
         CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
         // Padded ciphertext is never shorter than its plaintext, so this buffer is large enough.
         // The count then trims it, for example 16 cipher bytes from a 5-byte string give 5.
         byte[] plainStringBytes = new byte[cipherStringBytes.Length];
         int decryptedByteCount = cryptoStream.Read(plainStringBytes, 0, plainStringBytes.Length);
         memoryStream.Close();
         cryptoStream.Close();
         outStr = Encoding.UTF8.GetString(plainStringBytes, 0, decryptedByteCount);
      }
      catch
      {
         outStr = string.Empty;
      }
      return outStr;
   }
   public static string Cryptic(string anyString, bool encrypt)
   {
      string retVal;
      if (encrypt) { retVal = Encrypt(anyString); }
      else { retVal = Decrypt(anyString); }
      return retVal;
   }
   }
}
