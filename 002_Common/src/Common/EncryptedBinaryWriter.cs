/*
 * Appends objects to a file, each one serialized and then encrypted with Windows DPAPI at machine
 * scope. The constructor opens or creates the file and moves to its end, so new data follows
 * whatever is already there. Each object write is flushed at once. startPos holds the offset after
 * the latest Write(object), and the two-argument overload seeks back to it after writing. Close
 * releases the writer and stream, and Dispose runs Close once.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace Common
{
	public class EncryptedBinaryWriter : IFileWriter
	{
		private string fullFileName = string.Empty;
		private FileStream fStream;
		private BinaryWriter binWriter;
		/// <summary>
		/// Starts as the file length at open, then becomes the offset just past the latest
		/// Write(object).
		/// </summary>
		private long startPos;
		private bool disposed;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public EncryptedBinaryWriter(string fileName)
		{
			fullFileName = fileName;
			string path = Path.GetDirectoryName(fullFileName);
			// A bare file name has an empty directory part, so no directory is created for it.
			if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			fStream = new FileStream(fullFileName, FileMode.OpenOrCreate, FileAccess.Write);
			binWriter = new BinaryWriter(fStream);
			// OpenOrCreate does not truncate, so seeking to End makes writes append instead of
			// overwriting from offset zero.
			startPos = binWriter.BaseStream.Seek(0L, SeekOrigin.End);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Write(object obj)
		{
			try
			{
				byte[] aToken = GenericMethods.ObjectToBytes(obj);
				// EncryptedBinaryReader.Key is passed as the optional entropy, so decrypting needs
				// the same entropy on the same machine.
				aToken = ProtectedData.Protect(aToken, EncryptedBinaryReader.Key, DataProtectionScope.LocalMachine);
				// BinaryWriter writes the raw ciphertext bytes with no length prefix.
				binWriter.Write(aToken);
				binWriter.Flush();
				startPos = binWriter.BaseStream.Position;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Close()
		{
			try
			{
				if (binWriter != null)
				{
					binWriter.Close();
					fStream.Close();
					// With the writer set to null, any later Close call does nothing.
					binWriter = null;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			if (!disposed)
			{
				Close();
				disposed = true;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Write(object obj, int location)
		{
			try
			{
				byte[] aToken = GenericMethods.ObjectToBytes(obj);
				aToken = ProtectedData.Protect(aToken, EncryptedBinaryReader.Key, DataProtectionScope.LocalMachine);
				binWriter.Write(aToken);
				binWriter.Flush();
				// After writing, the position returns to startPos; Convert.ToInt32 throws
				// OverflowException once startPos exceeds Int32.MaxValue.
				binWriter.Seek(Convert.ToInt32(startPos), SeekOrigin.Begin);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Write(byte[] obj)
		{
			// Both byte[] overloads always throw, so callers must pass objects.
			throw new Exception(HiddenStrings.StringTable.GetString(1962));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Write(byte[] obj, int location)
		{
			throw new Exception(HiddenStrings.StringTable.GetString(2052));
		}
	}
}
