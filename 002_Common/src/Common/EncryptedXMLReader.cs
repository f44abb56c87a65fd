/*
 * Reads a whole file into memory, passes its ASCII text through Cryption.Cryptic with the flag
 * false, and returns the resulting bytes in a one-element array. The constructor opens the file.
 * Read consumes and closes the stream, so it works once per instance. Close then releases the
 * reader.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.IO.Compression;
using System.Collections.Generic;

namespace Common
{
	public class EncryptedXMLReader : IFileReader
	{
		private FileStream m_FileStream = null;
		private BinaryReader m_BinaryReader = null;
		public static byte[] Key = Encoding.ASCII.GetBytes("ENCRYPTION_KEY_PLACEHOLDER");

		public EncryptedXMLReader(string fileName)
		{
			m_FileStream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read);
			m_BinaryReader = new BinaryReader(m_FileStream);
		}

		public object[] Read()
		{
			// The buffer covers the whole file. Convert.ToInt32 throws OverflowException for files
			// over int.MaxValue bytes, and ASCII decoding turns any byte above 127 into '?'.
			byte[] buffer = new byte[Convert.ToInt32(m_BinaryReader.BaseStream.Length)];
			m_BinaryReader.Read(buffer, 0, Convert.ToInt32(m_BinaryReader.BaseStream.Length));
			byte[] original = Encoding.ASCII.GetBytes(Cryption.Cryptic(Encoding.ASCII.GetString(buffer),false));
			m_BinaryReader.BaseStream.Close();

            object[] file = new object[1];
            file[0] = original;
            return file;
		}

		public List<byte[]> ReadBytes()	{
			throw new Exception("The method as not been implemented");
		}

		public byte[] ReadBytes(int index)	{
			throw new Exception("The method as not been implemented");
		}

		public void Close()
		{
            m_BinaryReader.Close();
            m_FileStream.Dispose();
            m_BinaryReader = null;
            m_FileStream = null;
		}
	}
}
