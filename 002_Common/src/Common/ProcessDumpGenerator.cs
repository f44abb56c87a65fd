/*
 * Writes a memory dump of the running process to a file through the Windows dbghelp
 * MiniDumpWriteDump function, and reports the outcome in an OperationResult. GenerateDumpFile
 * opens the target file, then passes the current process handle and id, the file's OS handle and a
 * combined set of dump flags to the native call, whose boolean result becomes Success.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Common
{
    public class ProcessDumpGenerator
    {
        /// <summary>
        /// Marked Flags so members combine bitwise; the values go unchanged to the native call and
        /// must match its bit layout.
        /// </summary>
        [Flags]
        public enum MINIDUMP_TYPE
        {
            MiniDumpNormal = 0x00000000,
            MiniDumpWithDataSegs = 0x00000001,
            MiniDumpWithFullMemory = 0x00000002,
            MiniDumpWithHandle = 0x00000004,
            MiniDumpFilterMemory = 0x00000008,
            MiniDumpScanMemory = 0x00000010,
            MiniDumpWithUnloadedModules = 0x00000020,
            MiniDumpWithIndirectlyReferenced = 0x00000040,
            MiniDumpFilterModulePaths = 0x00000080,
            MiniDumpWithProcessThreadData = 0x00000100,
            MiniDumpWithPrivateReadWriteMemory = 0x00000200,
            MiniDumpWithoutOptionalData = 0x00000400,
            MiniDumpWithFullMemoryInfo = 0x00000800,
            MiniDumpWithThreadInfo = 0x00001000,
            MiniDumpWithCodeSegs = 0x00002000,
        }

        [DllImport("dbghelp.dll")]
        private static extern bool MiniDumpWriteDump(
            System.IntPtr hProcess,
            int processId,
            System.IntPtr hFile,
            MINIDUMP_TYPE dumpType,
            System.IntPtr expParam,
            System.IntPtr userStreamParam,
            System.IntPtr callackParam);

        /// <summary>
        /// NoInlining keeps this method as its own frame on the call stack captured in the dump.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OperationResult GenerateDumpFile(string fileName)
        {
            OperationResult result = new OperationResult();

            try
            {
                // OpenOrCreate reuses any existing file at this path; the using block closes the
                // handle once the native call returns.
                using (FileStream dmpFile = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    // The dump is written straight through the stream's handle, and with full
                    // memory included the file can approach the size of the process's memory.
                    result.Success = MiniDumpWriteDump (Process.GetCurrentProcess().Handle, Process.GetCurrentProcess().Id, dmpFile.Handle, MINIDUMP_TYPE.MiniDumpWithDataSegs | MINIDUMP_TYPE.MiniDumpWithFullMemory | MINIDUMP_TYPE.MiniDumpWithHandle | MINIDUMP_TYPE.MiniDumpWithIndirectlyReferenced| MINIDUMP_TYPE.MiniDumpWithProcessThreadData| MINIDUMP_TYPE.MiniDumpWithPrivateReadWriteMemory | MINIDUMP_TYPE.MiniDumpWithFullMemoryInfo | MINIDUMP_TYPE.MiniDumpWithThreadInfo, System.IntPtr.Zero, System.IntPtr.Zero, System.IntPtr.Zero);
                    return result;
                }
            }

            catch (Exception ex)
            {
                // Only thrown exceptions, such as a bad path or denied access, reach here and are
                // stored in Obj; a false native return carries no exception.
                result.Success = false;
                result.Obj = ex;
            }

            return result;
        }
    }
}
