/*
 * Reads back a file of fixed-size records, each an object serialized by
 * GenericMethods.ObjectToBytes and wrapped by ProtectedData under the machine scope with Key as
 * extra entropy. The constructor measures the record size from a default instance of the given
 * type and opens the file. Read then walks the whole file from its start, unprotecting and
 * deserializing each record into an array of that type. Close and Dispose release the reader and
 * stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Collections;

namespace Common
{
    public class EncryptedBinaryReader : IFileReader
    {
        /// <summary>
        /// Passed as the entropy to both Protect and Unprotect, so a record unprotects only with
        /// this same value under the machine scope.
        /// </summary>
        public static byte[] Key = ASCIIEncoding.ASCII.GetBytes("axz1234");
        string FileName="";
        Type ObjType;
        int EncryptedSize;

        FileStream FleStrm;
        BinaryReader BinRdr;

        public EncryptedBinaryReader(string fileName, Type type) 
        {
            FileName = fileName;
            ObjType = type;

            // Read treats this as the length of every stored record. That holds only when each
            // stored object protects to the same length as a default instance.
            EncryptedSize = GetSizeOfEncryptedObject(type);

            // OpenOrCreate creates a missing file empty, and Read on it returns an empty array.
            FleStrm = new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.Read);
            BinRdr = new BinaryReader(FleStrm);
        }
        /// <summary>
        /// Measures the protected length of a default instance of the type; Read uses it as the
        /// record size.
        /// </summary>
        private int GetSizeOfEncryptedObject(Type e)
        {
            try
            {
                var obj = Activator.CreateInstance(e);
                return ProtectedData.Protect(GenericMethods.ObjectToBytes(obj), Key, DataProtectionScope.LocalMachine).Length;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public object[] Read()
        {
            try
            {
                ArrayList values = new ArrayList();
                // Rewinding lets repeated calls to Read each return every record from the
                // beginning.
                BinRdr.BaseStream.Position = 0;
                byte[] vs = new byte[EncryptedSize];
                int r=0;
                // Each pass reads up to one EncryptedSize-byte record; a short final read still goes to
                // Unprotect with its unfilled tail left as zeros.
                while ((r = BinRdr.Read(vs, 0, EncryptedSize)) > 0)
                {
                    vs = (byte[])ProtectedData.Unprotect(vs, Key, DataProtectionScope.LocalMachine);
                    object u = GenericMethods.BytesToObject(vs, ObjType);

                    values.Add(u);
                    // A new buffer is needed because vs now holds the unprotected bytes, whose
                    // length need not equal the record size.
                    vs = new byte[EncryptedSize];
                }

                // Array.CreateInstance gives an array whose element type is ObjType, so callers
                // can cast the result to that type. The cast to object[] requires ObjType to be a
                // reference type.
                object[] ts = (object[])Array.CreateInstance(ObjType, values.Count);
                values.CopyTo(ts, 0);

                return ts;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Close()
        {
            try
            {
                if (BinRdr != null)
                {
                    BinRdr.Close();
                    // Setting BinRdr to null makes any later Close skip the release.
                    BinRdr = null;
                    FleStrm.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        bool disposed = false;
        public void Dispose()
        {
            if (!disposed)
            {
                Close();
                disposed = true;
            }
        }
        public List<byte[]> ReadBytes()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public byte[] ReadBytes(int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }       
    }
}
