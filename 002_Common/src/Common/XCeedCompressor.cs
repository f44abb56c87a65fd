/*
 * Wraps the native XceedZip library through P/Invoke so callers can compress and decompress byte
 * arrays in memory and drive file zipping. The constructor initialises the library and creates one
 * native handle, which every property, Zip, UnZip, Compress and DeCompress then pass to the
 * library. Compress and DeCompress send the whole input in one native call under a lock shared by
 * all instances, copy the buffer the library returns into a new managed array and release the
 * native memory with XzFree. Dispose, or the finalizer if Dispose is skipped, destroys the handle
 * and shuts the library down, so an instance must not be used after Dispose.
 */
using System;

namespace Common
{
    public class XCeedCompressor :AbstractCompressor,IDisposable
    {
        #region Declarations

        #region Pinvoke declarations
        
        //Load the compression library methods
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern void XzAddFilesToProcessA(IntPtr handle, string fileName);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern int XzGetZipFilenameA(IntPtr handle, out string fileName, int maxLength);
        /// <summary>
        /// Same native export as the public out-string overload above, reached through EntryPoint;
        /// the StringBuilder form lets the library write into a buffer whose capacity the caller
        /// chooses and passes in.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("XceedZip.dll", EntryPoint = "XzGetZipFilenameA")]
        private static extern int XzGetZipFilenameA(IntPtr handle, System.Text.StringBuilder fileName, int maxLength);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern void XzSetZipFilenameA(IntPtr handle, string fileName);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern int XzZip(IntPtr handle);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern int XzUnzip(IntPtr handle);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern bool XzGetPreservePaths(IntPtr handle);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern void XzSetPreservePaths(IntPtr handle, bool bValue);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern void XzSetUnzipToFolderA(IntPtr handle, string path);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern void XzGetUnzipToFolderA(IntPtr handle, out string path, int maxLength);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll", EntryPoint = "XzGetUnzipToFolderA")]
        private static extern void XzGetUnzipToFolderA(IntPtr handle, System.Text.StringBuilder path, int maxLength);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern bool XceedZipInitDLL();
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern IntPtr XzCreateXceedZipA(string license);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern bool XceedZipShutdownDLL();
        [System.Runtime.InteropServices.DllImport("XceedZip.dll", EntryPoint = "XcCreateXceedCompressionA")]
        protected static extern IntPtr XcCreateXceedCompressionA(string key);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern void XcDestroyXceedCompression(IntPtr handle);
        /// <summary>
        /// XzAlloc and XzFree are the allocation pair this class uses for native memory, including
        /// the output buffers the compression calls hand back.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern IntPtr XzAlloc(int dataSize);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern void XzFree(IntPtr ptr);
        /// <summary>
        /// The output pointer is passed by ref so the library can replace it with the address of
        /// its own result buffer, whose size comes back in bytesCompressedLength.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern int XcCompress(
            IntPtr
            handle,
            byte[] bytesTocompress,
            int bytesToCompressLength,
            ref IntPtr bytesCompressed,
            out int bytesCompressedLength, bool isEndOfData);
        /// <summary>
        /// SizeParamIndex = 2 names bytesCompressLength, the third parameter, as the element count
        /// of the input array.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern int XcUncompress(
            IntPtr handle,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] bytesCompress,
            int bytesCompressLength, out
            IntPtr bytesUnCompress,
            out int bytesUnCompressLength, bool isEndOfData);
        [System.Runtime.InteropServices.DllImport("XceedZip.dll")]
        public static extern void XcSetEncryptionPassword(IntPtr handle, string stringPassWordKey);
        #endregion
        /// <summary>
        /// Created once per instance in the constructor and released only by Dispose or the
        /// finalizer.
        /// </summary>
        protected IntPtr handle;
        protected IntPtr CompAlloc;
        protected IntPtr DeCompAlloc;
        protected readonly string XCEEDZIP_Compress;
        /// <summary>
        /// Static, so at most one XcCompress or XcUncompress call runs at a time across every
        /// instance, not just per handle.
        /// </summary>
        private static object compressionLock = new object();

        #endregion

        /// <summary>
        /// Starts the native library and creates the one handle every member uses. The licence key
        /// XCEEDZIP_Compress is not in the repository and none is made, so the library refuses.
        /// </summary>
        public XCeedCompressor()
        {
            // The library must be initialised before the handle is created; Dispose and the
            // finalizer undo both steps in reverse order.
            XceedZipInitDLL();
            handle = XcCreateXceedCompressionA(XCEEDZIP_Compress);
        }

        #region Public method and properties

        public string ZipFileName
        {
            get
            {
                string fileName;
                int maxLength;
                fileName = String.Empty;
                // The native getter is told the real capacity of the buffer it writes into.
                System.Text.StringBuilder buffer = new System.Text.StringBuilder(260);
                maxLength = buffer.Capacity;
                XzGetZipFilenameA(handle, buffer, maxLength);
                // The native call fills the buffer in place, and ToString returns whatever text it
                // wrote.
                fileName = buffer.ToString();
                return fileName;
            }
            set
            {
                XzSetZipFilenameA(handle, value);
            }
        }
        public string UnZipFolderName
        {
            get
            {
                string fileName;
                int maxLength;
                fileName = String.Empty;
                // Same pattern as ZipFileName: a fixed-capacity buffer whose capacity is passed as
                // the limit.
                System.Text.StringBuilder buffer = new System.Text.StringBuilder(260);
                maxLength = buffer.Capacity;
                XzGetUnzipToFolderA(handle, buffer, maxLength);
                fileName = buffer.ToString();
                return fileName;
            }
            set
            {
                XzSetUnzipToFolderA(handle, value);
            }
        }

        public bool PreservePath
        {
            get
            {
                return XzGetPreservePaths(handle);
            }
            set
            {
                XzSetPreservePaths(handle, value);
            }
        }

        public void AddFilesToProcess(string fileName)
        {
            XzAddFilesToProcessA(handle, fileName);

        }

        /// <summary>
        /// Zip -> compress
        /// </summary>
        /// <returns></returns>
        public xcdError Zip()
        {
            // The native integer is cast to xcdError without any check, so whatever code the
            // library returns reaches the caller as is.
            return (xcdError)XzZip(handle);

        }

        /// <summary>
        /// UnZip-> uncompress 
        /// </summary>
        /// <returns></returns>

        public xcdError UnZip()
        {
            return (xcdError)XzUnzip(handle);
        }

        public override string EncryptionPassword
        {
            set
            {
                // Sets the password on the same handle that Compress and DeCompress pass to the
                // library.
                XcSetEncryptionPassword(handle, value);
            }
        }
        #endregion


        public override byte[] Compress(byte[] bytesToCompress)
        {
            //wrapper to the compress class 
            int compressedLength;
            IntPtr bytes;
            int hr;
            // Null and empty input are rejected before any native call, and because these throws
            // sit outside the try, their message reaches the caller unchanged.
            if (bytesToCompress == null) throw new Exception("No data to compress");
            bytes = System.IntPtr.Zero;
            if (bytesToCompress.Length == 0)
            {
                throw new Exception("No data to compress");
            }
            IntPtr compAlloc = CompAlloc;
            try
            {
                // Allocates a native block the size of the input, so a 1,000-byte array gets a
                // 1,000-byte block, released together with the output buffer after the copy.
                compAlloc = XzAlloc(bytesToCompress.Length);
                if (compAlloc.Equals(null)) throw new OutOfMemoryException();

                lock (compressionLock)
                {
                    // The final true marks the input as the end of the data, so the whole array is
                    // compressed in one call.
                    hr = XcCompress(handle,
                                bytesToCompress,
                                bytesToCompress.Length,
                                ref bytes,
                                out compressedLength,
                                true);
                }

                // Any nonzero result counts as failure; the exception thrown here is caught below
                // and replaced.
                if (hr != 0)
                {
                    throw new Exception("Error while compressing (XceedLZCompress dll )");

                }
                else
                {
                    // If the library reports compressedLength 120, a 120-byte array is created and
                    // exactly 120 bytes are copied from the native buffer.
                    byte[] bytesCompressed = new byte[compressedLength];
                    System.Runtime.InteropServices.Marshal.Copy(bytes, bytesCompressed, 0, compressedLength);

                    // Free the buffers.
                    XzFree(compAlloc);
                    XzFree(bytes);
                    return bytesCompressed;
                }
            }
            catch (Exception)
            {
                // Every exception raised inside the try, including the nonzero-result one, is
                // replaced by this generic message.
                throw new Exception("Error while compressing the data");
            }
        }
        /// <summary>
        /// DeCompress the bits
        /// </summary>
        /// <param name="bytesCompressed">The bytes to be decompressed</param>
        /// <returns>The decompressed bytes</returns>
        public override byte[] DeCompress(byte[] bytesCompressed)
        {
            int uncompressedLength;
            int result;
            IntPtr bytes;
            // Passed as the end-of-data flag, so the whole compressed array is handed over in a
            // single call.
            bool isLastPart = true;

            if (bytesCompressed == null) throw new Exception("Opps , there is no file content ");

            if (bytesCompressed.Length == 0)
            {
                throw new Exception("Opps , there is no file content ");
            }

            IntPtr decompAlloc = DeCompAlloc;
            // Starting at IntPtr.Zero lets the finally block tell whether the library ever
            // returned an output buffer.
            bytes = IntPtr.Zero;

            try
            {
                // Sized to the compressed input, for example 500 bytes for a 500-byte array, and
                // released in the finally block.
                decompAlloc = XzAlloc(bytesCompressed.Length);
                if (decompAlloc.Equals(null)) throw new OutOfMemoryException();

                lock (compressionLock)
                {
                    result = XcUncompress(handle, bytesCompressed, bytesCompressed.Length, out bytes, out uncompressedLength, isLastPart);
                }
                // Check if error occured.
                if (result != 0) throw new Exception("Error while decompressing (XceedLZCompress dll ) hr=");

                // The output array takes its length from the library's reported
                // uncompressedLength, so it can be larger than the input.
                byte[] bytesDeCompressed = new byte[uncompressedLength];
                System.Runtime.InteropServices.Marshal.Copy(bytes, bytesDeCompressed, 0, uncompressedLength);

                return bytesDeCompressed;
            }
            catch (Exception)
            {
                // Failures inside the try, including a nonzero result, surface only as this
                // generic message.
                throw new Exception("Error while decompressing the data");
            }
            finally
            {
                // Free the buffers.
                if (decompAlloc != IntPtr.Zero) XzFree(decompAlloc);
                // The finally block runs after the managed copy already exists, so the returned
                // array stays valid once the native memory is freed, on success and on failure
                // alike.
                if (bytes != IntPtr.Zero) XzFree(bytes);
            }
        }

        /// <summary>
        /// Destructor of the class (implements the IDisposable interface)
        /// Important to free all the memory
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalisation first keeps the finalizer from destroying the handle and
            // shutting the library down a second time.
            GC.SuppressFinalize(this);
            XcDestroyXceedCompression(handle);
            XceedZipShutdownDLL();
        }
        /// <summary>
        /// Runs the same cleanup when Dispose was never called; it executes on the finalizer thread
        /// without taking compressionLock.
        /// </summary>
        ~XCeedCompressor()
        {
            XcDestroyXceedCompression(handle);
            XceedZipShutdownDLL();
        }
    }
}
