using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Xml;

namespace Common
{
	public class EncryptedXMLWriter : IFileWriter
	{
		string m_FilePath = "";
		FileStream m_FileStream = null;
		BinaryWriter m_BinaryWriter = null;

		public EncryptedXMLWriter(string fileName)
		{
			m_FilePath = fileName;
			// The parent folder is created only when the path names one; a bare file name goes to
			// the current directory.
			if (!string.IsNullOrEmpty(Path.GetDirectoryName(m_FilePath)) && !Directory.Exists(Path.GetDirectoryName(m_FilePath)))
				Directory.CreateDirectory(Path.GetDirectoryName(m_FilePath));
			// Both branches start the file empty, so old content is discarded.
			if (!new FileInfo(fileName).Exists)
				m_FileStream = new FileStream(m_FilePath, FileMode.Create, FileAccess.Write);
			else
				m_FileStream = new FileStream(m_FilePath, FileMode.Truncate, FileAccess.Write);

			m_BinaryWriter = new BinaryWriter(m_FileStream);
			// The file is empty here, so the position stays at 0.
			m_BinaryWriter.BaseStream.Seek(0, SeekOrigin.End);
		}

		public void Write(XmlDocument xDoc)
		{
			string strXML = xDoc.InnerXml;
			Write(Encoding.UTF8.GetBytes(strXML));
		}
		public void Write(object obj) { }
		public void Write(object obj, int location)	{throw new Exception("The method as not been implemented");}

		public void Write(byte[] obj)
		{
			// The bytes are read as UTF-8 text, passed to Cryptic with true, and the result is
			// stored as ASCII bytes.
			byte[] buffer = Encoding.ASCII.GetBytes(Cryption.Cryptic(Encoding.UTF8.GetString(obj),true));
			m_BinaryWriter.Write(buffer);
			m_BinaryWriter.Flush();
			// The stream is closed after this write, so each instance takes one Write call.
			m_FileStream.Close();
		}

		public void Write(byte[] obj, int location)	{throw new Exception("The method as not been implemented");}

		public void Close(){
			m_BinaryWriter.Close();
			m_FileStream = null;
			m_BinaryWriter = null;
		}
	}
}
