// Stands in for CAPICOM's UtilitiesClass (COM, not served): Base64 over a string's UTF-16 bytes,
// as CAPICOM treats a string as its bytes.
using System;
using System.Text;

namespace CAPICOM
{
    public class UtilitiesClass
    {
        public string Base64Encode(string SrcString)
        {
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(SrcString));
        }

        public string Base64Decode(string EncodedString)
        {
            return Encoding.Unicode.GetString(Convert.FromBase64String(EncodedString));
        }

        /// <summary>Packs a byte array into a string; a string passes through unchanged.</summary>
        public string ByteArrayToString(object varByteArray)
        {
            byte[] bytes = varByteArray as byte[];
            return bytes != null ? Encoding.Unicode.GetString(bytes) : (string)varByteArray;
        }
    }
}
