namespace Common
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;

	//The object type information has NOT been preserved and will NOT be there when the file is read.

	#region Documentation

	/// <summary>
	/// 	File content is in the form of multi-objects (Records) with binary format.
	/// </summary>
	/// <remarks>
	/// 	<para>Main difference from <see cref="Common.TextFileWriter">TextFileWriter</see>
	/// 	(other than the storage format of data) is that this class provides <c>Write</c> functions for writing at a specific location.</para>
	/// </remarks>
	#endregion Documentation
	public sealed class BinaryFileWriter : IFileWriter, IDisposable
	{
		#region Fields

		private string _fileName = string.Empty;

		/// <summary>
		/// Represents a stream provided as a permitted method for accessing a file.
		/// </summary>
		private System.IO.FileStream _fileStream;

		/// <summary>
		/// Represents a writer which can write primitive types in binary to a stream.
		/// </summary>
		private System.IO.BinaryWriter _binaryWriter;

		/// <summary>
		/// The start-location of a record
		/// </summary>
		private long _recordLocation;

		/// <summary>
		/// Indicates whether the instance is disposed.
		/// </summary>
		private bool _isDisposed = false;
		#endregion Fields

		#region Constructors

		#region Documentation

		/// <summary>
		/// Initializes a new instance of the <see cref="Common.BinaryFileWriter"/> class with target file.
		/// </summary>
		/// <param name="fileName">
		/// [<see cref="System.String"/>] A target file.
		/// </param>
		/// <returns>
		/// A <see cref="Common.BinaryFileWriter"/> object.
		/// </returns>
		/// <remarks>
		/// <para>
		/// File opening stream is not permitted for later accessing using <c>OpenTextFile</c> method of another 
		/// class object we are using this class instance in.
		/// </para>
		/// </remarks>
		#endregion Documentation
		public BinaryFileWriter(string fileName)
		{
			_fileName = fileName;

			// A bare file name has an empty directory part, so no folder is created.
			if (string.IsNullOrEmpty(Path.GetDirectoryName(_fileName)) == false && Directory.Exists(Path.GetDirectoryName(_fileName)) == false)
				Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
			// OpenOrCreate keeps existing contents; the seek below makes new records append rather
			// than overwrite from byte zero.
			_fileStream = new FileStream(_fileName, FileMode.OpenOrCreate, FileAccess.Write);
			_binaryWriter = new BinaryWriter(_fileStream);

			_binaryWriter.BaseStream.Seek(0, SeekOrigin.End);
			_recordLocation = _binaryWriter.BaseStream.Position;
		}

		#endregion Constructors

		#region Methods

		#region Documentation

		/// <summary>
		/// Converts an object to its marshalled byte representation.
		/// </summary>
		#endregion Documentation
		byte[] GetBytesObj(object obj)
		{
			int objSize = default(int);
			byte[] _bytesObj = default(byte[]);
			IntPtr zero = default(IntPtr);
			// Marshal.SizeOf needs a type with defined layout; the record size is whatever the
			// marshalled layout gives, not the managed size.
			objSize = Marshal.SizeOf(obj);
			zero = Marshal.AllocCoTaskMem(objSize);
			Marshal.StructureToPtr(obj, zero, false);
			_bytesObj = new byte[objSize];
			Marshal.Copy(zero, _bytesObj, 0, objSize);
			// The unmanaged block is freed only when no earlier call throws.
			Marshal.FreeCoTaskMem(zero);
			return _bytesObj;
		}
		void IFileWriter.Close()
		{
			try
			{
				// Nulling the writer makes a second Close do nothing, so Dispose and Close can
				// both run.
				if (_binaryWriter != null)
				{
					_binaryWriter.Close();
					_binaryWriter = null;
					_fileStream.Close();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		#region Documentation

		/// <summary>
		/// Releases all resources used by this instance.
		/// </summary>
		/// <remarks>
		/// </remarks>
		#endregion Documentation
		public void Dispose()
		{
			// Dispose after an explicit Close is harmless because Close itself is guarded.
			if (!_isDisposed)
			{
				((IFileWriter)this).Close();
				_isDisposed = true;
			}
		}

		#region Documentation

		/// <summary>
		/// Writes an object to a specified location in a file.
		/// </summary>
		/// <param name="obj">
		/// [<see cref="System.Object"/>] An object to be written.
		/// </param>
		/// <param name="location">
		/// [<see cref="System.Int32"/>] The zero-based locating of the current record object in the file. No value after 
		/// the end of file position.
		/// </param>
		#endregion Documentation
		void IFileWriter.Write(object obj, int location)
		{
			try
			{
				byte[] buffer = GetBytesObj(obj);

				Write(buffer, location);
			}
			catch (Exception e)
			{
				throw e;
			}

		}

		#region Documentation

		/// <summary>
		/// Writes a record instance to the target file.
		/// </summary>
		/// <param name="obj">
		/// [<see cref="System.Byte"/>[]] The bytes of a record to be written.
		/// </param>
		/// <remarks>
		/// <para>This function does not seek location and write on the file.</para>
		/// </remarks>
		#endregion Documentation
		public void Write(byte[] obj)
		{
			try
			{
				_binaryWriter.Write(obj);
				_binaryWriter.Flush();
				// Remembers the new end so indexed writes can return here afterwards.
				_recordLocation = _binaryWriter.BaseStream.Position;
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public void Write(byte[] obj, int location)
		{
			try
			{
				// Offset is location times this buffer's length, so every record in the file must
				// marshal to the same size; location 3 with 40-byte records writes at byte 120.
				// The product is int and can overflow for large files.
				_binaryWriter.Seek(location * obj.Length, SeekOrigin.Begin);
				_binaryWriter.Write(obj);
				_binaryWriter.Flush();
				// Restores the append position so a later Write(byte[]) still adds to the end
				// instead of continuing after the overwritten record.
				_binaryWriter.BaseStream.Position = _recordLocation;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		void IFileWriter.Write(object obj)
		{
			try
			{
				byte[] buffer = GetBytesObj(obj);
				Write(buffer);
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		#endregion Methods
	}
}
