/*
 * Base contract for byte-array compressors: one method each way plus a write-only encryption
 * password.
 */
namespace Common
{
    public abstract class AbstractCompressor
    {
        public abstract byte[] Compress(byte[] bytesToCompress);
        public abstract byte[] DeCompress(byte[] bytesToDeCompress);
        public abstract string EncryptionPassword
        {
            set;
        }
    }
}
