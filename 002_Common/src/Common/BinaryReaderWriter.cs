/*
 * Stores fixed-size marshalled records in one file, appending them and reading them back all at
 * once or by index. One FileStream opened in the constructor is shared by a BinaryReader and a
 * BinaryWriter, so every read first moves the position to the start or to an index, and every
 * append first seeks to the cached writePosition. Objects pass through unmanaged memory: ToBytes
 * marshals a value into a byte array for Write, and FromBytes marshals a record-sized chunk back
 * into an instance of recordType for Read. Each public operation runs under a Monitor lock on
 * syncRoot. The internal static helpers are thin wrappers that cast their object arguments to a
 * stream, reader, writer or list type and call one framework method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Common
{
    /// <summary>
    /// Keeps the file open from construction until Close or Dispose, which release both wrappers
    /// and the stream.
    /// </summary>
    public class BinaryReaderWriter : IFileReader, IFileWriter, IDisposable
    {
        private string filePath;
        /// <summary>
        /// The stream is shared by writer and reader, so its Position is one cursor for both; each
        /// method sets it before reading or writing.
        /// </summary>
        private System.IO.FileStream stream; private System.IO.BinaryWriter writer;
        
        /// <summary>
        /// Byte offset where the next appended record goes; it starts at the file length and moves
        /// forward after each Write(byte[]).
        /// </summary>
        private long writePosition;
        /// <summary>
        /// Lock object for the public methods; Monitor locks are reentrant, so Write(object)
        /// calling Write(byte[]) or Dispose calling Close re-enters it on the same thread without
        /// blocking.
        /// </summary>
        private object syncRoot;
        private System.Type recordType;
        /// <summary>
        /// recordType and recordSize are set by the constructor that takes the record type.
        /// </summary>
        private int recordSize;

        private System.IO.BinaryReader reader; 
        /// <summary>
        /// Set once Dispose has run Close, so later Dispose calls do nothing.
        /// </summary>
        private bool disposed;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BinaryReaderWriter(string fileName)
        {
            syncRoot = new object();
            filePath = fileName;

            // Creates the parent folder only when the path names one that does not exist yet; a
            // bare file name gives an empty directory name, so this step is skipped.
            if (!string.IsNullOrEmpty((string)GetDirectory(filePath)) && !DirectoryExists(GetDirectory(filePath))) 
            {
                CreateDirectory(GetDirectory(filePath));
            }

            // OpenOrCreate keeps an existing file's contents, so earlier records stay readable and
            // new ones are appended after them.
            stream = new System.IO.FileStream(filePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);

            writer = new System.IO.BinaryWriter(stream);

            // Seeking to the end and then reading the position gives the file length; for example,
            // an existing 48-byte file starts with writePosition 48.
            writer.BaseStream.Seek(0, System.IO.SeekOrigin.End);

            writePosition = writer.BaseStream.Position;

            reader = new System.IO.BinaryReader(stream);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BinaryReaderWriter(string fileName, System.Type type) : this(fileName)
        {
            recordType = type;
            // Marshal.SizeOf of the type fixes the stride used by Read and ReadBytes; for example,
            // a struct of two ints gives 8, so record n starts at byte 8n.
            recordSize = SizeOfType(type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] ToBytes(object value)
        {
            // The buffer length is the marshalled size of the value itself, so for values of
            // recordType it equals recordSize.
            int size = GetSize(value);
            byte[] buffer = new byte[size];
            
            IntPtr pointer = AllocateUnmanaged(size);
            
            // Passing false tells StructureToPtr not to free old contents at the pointer, since the
            // memory was just allocated and holds nothing yet.
            StructureToPointer(value, pointer, false);
            
            // Copies the marshalled bytes into the managed array before the unmanaged block is
            // freed, so the returned array does not depend on that memory.
            CopyToArray(pointer, buffer, 0, size);
            FreeUnmanaged(pointer);
            return buffer;
        }
              
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object FromBytes(byte[] data, System.Type type)
        {
            // nonPublic true lets Activator use a non-public parameterless constructor; this
            // instance only supplies the marshalled size, since PtrToStructure later builds a new
            // object.
            object result = CreateInstance(type, true);
            
            int size = GetSize(result);
            
            IntPtr pointer; 
            
            pointer = AllocateUnmanaged(size); 
           
            // Copies data.Length bytes, so data must be no longer than the marshalled size of
            // type; chunks from Read are exactly recordSize long.
            CopyToPointer(data, 0, pointer, data.Length);
            
            result = PointerToStructure(pointer, type);
            
            FreeUnmanaged(pointer);
            
            return result; 
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] Read()
        {
            try
            {
                Monitor.Enter(syncRoot);
                var list = new System.Collections.ArrayList();
                var totalBytes = 0;
                byte[] chunk;
                var size = 0;
                // Reading always restarts at byte 0, wherever the last write left the shared
                // stream.
                SetStreamPosition(GetReaderStream(reader), 0);
                while (true)
                {
                    chunk = new byte[recordSize];
                    // BinaryReader.Read can return fewer than recordSize bytes at the end of the
                    // file; a short final read leaves the rest of chunk zeroed, and only a return
                    // of 0 ends the loop.
                    size = ReadBuffer(reader, chunk, 0, recordSize);
                    if (size == 0)
                    {
                        // A reference record type gets an array of that type, which callers cast
                        // back; value-type records are boxed into an object array.
                        var result = recordType.IsValueType ? new object[GetListCount(list)] : (object[])CreateArray(recordType, GetListCount(list));
                        
                        CopyListTo(list, result, 0);
                        return result;
                    }
                    totalBytes += size;
                    // Each chunk is unmarshalled into a new recordType instance and kept in file
                    // order in the ArrayList.
                    var item = FromBytes(chunk, recordType);
                    AddToList(list, item);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<byte[]> ReadBytes()
        {
            try
            {
                Monitor.Enter(syncRoot);
                var temp = new List<byte[]>(); 
                var total_bytes = 0; 
                byte[] chunk; 
                int size;
                // Restarts at byte 0 like Read, but returns the raw record bytes without
                // unmarshalling them.
                reader.BaseStream.Position = 0;
                while (true)
                {
                    // A new array is needed for each record because temp keeps a reference to
                    // every chunk; reusing one buffer would make all entries hold the last
                    // record's bytes.
                    chunk = new byte[recordSize];
                    size = reader.Read(chunk, 0, recordSize);
                    
                    if (size == 0) 
                    {
                        // An empty file returns an empty list.
                        return temp;
                    }
                    total_bytes += size;
                    
                    temp.Add(chunk);
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] ReadBytes(int index)
        {
            byte[] temp = null;
            
            try
            {
                Monitor.Enter(syncRoot);
                // The offset is index * recordSize, computed in int; for example, index 3 with
                // 16-byte records reads from byte 48.
                SetStreamPosition(GetReaderStream(reader), index * recordSize); 
                temp = new byte[recordSize];
                // The count returned by the read is not checked, so any part of the record beyond
                // the end of the file stays zero in temp.
                ReadBuffer(reader, temp, 0, recordSize);
                
                return temp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close()
        {
            try
            {
                Monitor.Enter(syncRoot);

                // Releases the writer first, then the reader, then the stream; each field is set
                // to null afterwards, so a repeated Close skips what is already released.
                if (writer != null)
                {
                    CloseWriter(writer);
                    writer = null;
                }
                if (reader != null)
                {
                    CloseReader(reader);
                    reader = null;
                }
                if (stream != null)
                {
                    DisposeStream(stream);
                    stream = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            try
            {
                Monitor.Enter(syncRoot);
                // Close takes the same lock again, which Monitor allows on the owning thread.
                if (!disposed)
                {
                    Close();
                    disposed = true;
                }
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(object obj)
        {
            try
            {
                Monitor.Enter(syncRoot);
                // Marshals obj to its bytes and appends them through Write(byte[]), which
                // re-enters the lock already held here.
                byte[] chunk = ToBytes(obj);
                Write(chunk);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(object obj, int location)
        {
            try
            {
                Monitor.Enter(syncRoot);
                // Marshals obj and overwrites the slot at location through Write(byte[], int); the
                // stride is the marshalled length of obj.
                byte[] chunk = ToBytes(obj);
                Write(chunk, location);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(byte[] obj)
        {
            try
            {
                Monitor.Enter(syncRoot);
                // Moves back to the append offset, because reads or positioned writes may have
                // moved the shared stream.
                SetStreamPosition(GetWriterStream(writer), writePosition);

                WriteBytes(writer, obj);
                // Flush pushes the bytes into the FileStream, so a later Read through the shared
                // stream sees them.
                FlushWriter(writer);

                // The new end becomes the next append offset; for example, writePosition 48 plus a
                // 16-byte record leaves it at 64.
                writePosition = GetStreamPosition(GetWriterStream(writer));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(byte[] obj, int location)
        {
            try
            {
                Monitor.Enter(syncRoot);

                // The stride is the length of the passed array, not recordSize; for example,
                // location 2 with a 16-byte array overwrites bytes 32 to 47. The product is an
                // int, matching BinaryWriter.Seek.
                SeekWriter(writer, location * obj.Length, System.IO.SeekOrigin.Begin);

                WriteBytes(writer, obj);
                FlushWriter(writer);

                // Moves the cursor back to the append offset; writePosition itself is not changed
                // by a positioned write.
                SetStreamPosition(GetWriterStream(writer), writePosition);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Monitor.Exit(syncRoot);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SizeOfType(System.Type type)
        { 
            // Marshal.SizeOf(Type) gives the unmanaged size of the type's layout, which can differ
            // from its managed size.
            return System.Runtime.InteropServices.Marshal.SizeOf(type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectory(object path)
        {
            return System.IO.Path.GetDirectoryName((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        { 
            return System.IO.Directory.Exists((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object path)
        {
            return System.IO.Directory.CreateDirectory((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWriterStream(object binaryWriter) 
        {
            return ((System.IO.BinaryWriter)binaryWriter).BaseStream;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long SeekStream(object target, long offset, System.IO.SeekOrigin origin) 
        {
            return ((System.IO.Stream)target).Seek(offset, origin);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamPosition(object target) 
        { 
            return ((System.IO.Stream)target).Position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSize(object value)
        { 
            // Marshal.SizeOf(object) measures the runtime type of the value passed, including a
            // boxed struct.
            return System.Runtime.InteropServices.Marshal.SizeOf(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr AllocateUnmanaged(int size)
        { 
            // Memory from AllocCoTaskMem must be released with FreeCoTaskMem, which FreeUnmanaged
            // does.
            return System.Runtime.InteropServices.Marshal.AllocCoTaskMem(size);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StructureToPointer(object value, IntPtr pointer, bool deleteOld) 
        {
            // Writes the value's fields into the unmanaged block using its marshalling layout.
            System.Runtime.InteropServices.Marshal.StructureToPtr(value, pointer, deleteOld);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyToArray(IntPtr source, object destination, int startIndex, int length) 
        { 
            System.Runtime.InteropServices.Marshal.Copy(source, (byte[])destination, startIndex, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FreeUnmanaged(IntPtr pointer) 
        { 
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pointer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateInstance(System.Type type, bool nonPublic) 
        { 
            // Creates the instance through its parameterless constructor, which FromBytes uses
            // only to measure the type.
            return System.Activator.CreateInstance(type, nonPublic);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyToPointer(object source, int startIndex, IntPtr destination, int length) 
        {
            System.Runtime.InteropServices.Marshal.Copy((byte[])source, startIndex, destination, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PointerToStructure(IntPtr pointer, System.Type type)
        { 
            // Builds a new object of type from the unmanaged bytes; for a value type the result is
            // boxed.
            return System.Runtime.InteropServices.Marshal.PtrToStructure(pointer, type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderStream(object binaryReader) 
        { 
            return ((System.IO.BinaryReader)binaryReader).BaseStream;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object target, long position) 
        {
            ((System.IO.Stream)target).Position = position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadBuffer(object binaryReader, object buffer, int index, int count) 
        { 
            return ((System.IO.BinaryReader)binaryReader).Read((byte[])buffer, index, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToList(object list, object value)
        { 
            return ((System.Collections.ArrayList)list).Add(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object list)
        { 
            return ((System.Collections.ArrayList)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateArray(System.Type elementType, int length)
        { 
            // Creates an array typed with elementType, so Read can return an array of a reference
            // record type as object[].
            return System.Array.CreateInstance(elementType, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyListTo(object list, object array, int index)
        { 
            ((System.Collections.ArrayList)list).CopyTo((System.Array)array, index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitLock(object lockObject) 
        { 
            System.Threading.Monitor.Exit(lockObject);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object binaryWriter) 
        { 
            ((System.IO.BinaryWriter)binaryWriter).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseReader(object binaryReader) 
        { 
            ((System.IO.BinaryReader)binaryReader).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeStream(object target) 
        { 
            ((System.IO.Stream)target).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteBytes(object binaryWriter, object data) 
        {
            ((System.IO.BinaryWriter)binaryWriter).Write((byte[])data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object binaryWriter) 
        { 
            ((System.IO.BinaryWriter)binaryWriter).Flush();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long SeekWriter(object binaryWriter, int offset, System.IO.SeekOrigin origin) 
        {
            // BinaryWriter.Seek takes an int offset and returns the new position of the underlying
            // stream.
            return ((System.IO.BinaryWriter)binaryWriter).Seek(offset, origin);
        }
    }
}
