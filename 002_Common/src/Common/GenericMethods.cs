using System;
using System.Collections;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Purpose			: It contains all Generic methods.
    /// </summary>
    public class GenericMethods
    {
        /// <summary>
        /// Instance of GenericMethods class
        /// </summary>
        public static GenericMethods Instance = new GenericMethods();
        /// <summary>
        /// Contains all special char.
        /// </summary>
        public Char[] CharArray = new Char[32];
        /// <summary>
        /// Mutex that marks the running application instance.
        /// </summary>
        private static System.Threading.Mutex SystemMutex;
        /// <summary>
        /// Caption used by the common message boxes
        /// </summary>
        public static string CaptionText = string.Empty;
        /// <summary>
        /// initialize all special char in array.
        /// </summary>
        public GenericMethods()
        {
            CharArray[0] = '/';
            CharArray[1] = '`';
            CharArray[2] = '~';
            CharArray[3] = '!';
            CharArray[4] = '@';
            CharArray[5] = '#';
            CharArray[6] = '$';
            CharArray[7] = '%';
            CharArray[8] = '^';
            CharArray[9] = '&';
            CharArray[10] = '*';
            CharArray[11] = '(';
            CharArray[12] = ')';
            CharArray[13] = ',';
            CharArray[14] = '_';
            CharArray[15] = '+';
            CharArray[16] = '-';
            CharArray[17] = '=';
            CharArray[18] = '{';
            CharArray[19] = '}';
            CharArray[20] = '|';
            CharArray[21] = '[';
            CharArray[22] = ']';
            CharArray[23] = ((String)"\\").ToCharArray()[0];
            CharArray[24] = ':';
            CharArray[25] = '"';
            CharArray[26] = ';';
            CharArray[27] = ((String)"'").ToCharArray()[0];
            CharArray[28] = '<';
            CharArray[29] = '>';
            CharArray[30] = '?';
            CharArray[31] = '.';
        }
        /// <summary>
        /// Replaced specialChar
        /// </summary>
        /// <param name="source">Source string</param>
        /// <param name="replaced">replaced string</param>
        /// <returns>return replas string</returns>
        public string ReplacespecialChars(String source, String replaced)
        {
            // Each special character is replaced in turn, so if the replacement text itself
            // contains a later special character, that text is replaced again on a later pass.
            foreach (char letter in CharArray)
            {
                source = source.Replace(letter.ToString(), replaced);
            }
            return source;
        }

        /// <summary>
        /// Contain Special char or not
        /// </summary>
        /// <param name="keyString">Key string</param>
        /// <param name="numberOfSpecialCharRequired">Number of special char required</param>
        /// <returns>return true if specialCharPresent otherwise return false</returns>
        public bool HasSpecialChars(string keyString, int numberOfSpecialCharRequired)
        {
            bool specialCharPresent = false;
            int noOfSpecialChar = 0;
            // Counting stops as soon as the count equals the required number, so the method means
            // "at least N special characters"; a required number of zero or less never matches in
            // the loop and returns false.
            foreach (char key in keyString)
            {
                foreach (Char specialChar in CharArray)
                {
                    if (specialChar == key)
                    {
                        noOfSpecialChar++;
                        // The break makes each character of the key count at most once.
                        break;
                    }
                }
                if (noOfSpecialChar == numberOfSpecialCharRequired)
                {
                    return specialCharPresent = true;
                }
            }
            return specialCharPresent;
        }

        /// <summary>
        /// Contain Special char or not in binary string
        /// </summary>
        /// <param name="byteArray">byteArray</param>
        /// <returns>return true if specialCharPresent otherwise return false</returns>
        public bool HasSpecialChars(byte[] byteArray)
        {
            bool specialCharPresent = false;
            byte lByteBinary = 0x00;
            byte lSpecialByteChar = 0x00;

            // A null array is treated as having no special characters.
            if (byteArray != null)
            {
                for (int index = 0; index < byteArray.Length; index++)
                {
                    lByteBinary = byteArray[index];
                    foreach (char specialChar in CharArray)
                    {
                        // Convert.ToByte throws OverflowException for a char above 255, so every
                        // entry in CharArray has to fit in one byte.
                        lSpecialByteChar = Convert.ToByte(specialChar);
                        if (lByteBinary == lSpecialByteChar)
                        {
                            specialCharPresent = true;
                            return specialCharPresent;
                        }
                    }
                }
            }

            return specialCharPresent;
        }

        /// <summary>
        /// IsSpecialChar check in Special char present or not
        /// </summary>
        /// <param name="keyChar">Key char </param>
        /// <returns>return true if char present otherwise return false</returns>
        public bool IsSpecialChar(char keyChar)
        {
            bool specialCharPresent = false;
            foreach (char specialChar in CharArray)
            {
                if (keyChar == specialChar)
                {
                    specialCharPresent = true;
                    break;
                }
            }
            return specialCharPresent;
        }

        /// <summary>
        /// AppPrevInstanceExists
        /// </summary>
        /// <returns>return true if the application mutex already existed otherwise return false</returns>
        public static Boolean AppPrevInstanceExists()
        {
            bool Created;
            // The mutex name comes from the current working directory, so copies started from
            // different directories get different names and do not see each other.
            string MutexName = Environment.CurrentDirectory;
            // Backslashes are replaced because a backslash in a kernel object name is read as a
            // namespace separator.
            MutexName = MutexName.Replace(@"\", "!");
            MutexName = MutexName.Replace(@".", "_");
            // The mutex is kept in a static field so it stays alive as long as the process; if it
            // were collected, a later copy could create it again and report no previous instance.
            SystemMutex = new System.Threading.Mutex(true, MutexName, out Created);
            // Created is false when a mutex with this name already existed, meaning another copy
            // holds it.
            return !Created;
        }

        #region Bytes & Object Conversion

        /// <summary>
        /// Convert the array of object into array of
        /// array of object
        /// </summary>
        /// <param name="bufferList"></param>
        /// <returns></returns>
        public static Array[] GetListInParts(Array bufferList, int noOfElement)
        {
            ArrayList _arraryofArray = new ArrayList();
            // The count is held as a double so the chunk-count division below is not integer
            // division.
            double _countOfArray = bufferList.Length;
            if (noOfElement < _countOfArray)
            {
                int _resultantArrayCount = Convert.ToInt32(Math.Ceiling(_countOfArray / noOfElement));
            }
            // Elements are taken in chunks of noOfElement; the last chunk holds the remainder.
            // Example: 10 elements with noOfElement 4 give chunks of 4, 4 and 2. An empty array
            // gives no chunks, and noOfElement of zero or less never advances the loop.
            for (int _rangeCount = 0; _rangeCount < _countOfArray; _rangeCount += noOfElement)
            {
                int _rangetoRecord = Math.Min(noOfElement, bufferList.Length - _rangeCount);
                // Every chunk is an object array, so value-type elements are boxed; use the
                // generic overload to keep the element type.
                Object[] _finalObject = (Object[])Array.CreateInstance(typeof(Object), _rangetoRecord);
                Array.Copy(bufferList, _rangeCount, _finalObject, 0, _rangetoRecord);
                _arraryofArray.Add(_finalObject);
            }
            return (Array[])_arraryofArray.ToArray(typeof(Array));
        }

        /// <summary>
        /// Convert the array of object into array of
        /// array of object
        /// </summary>
        /// <param name="bufferList"></param>
        /// <returns></returns>
        public static Array[] GetListInParts<T>(Array bufferList, int noOfElement)
        {
            ArrayList _arraryofArray = new ArrayList();
            double _countOfArray = bufferList.Length;
            if (noOfElement < _countOfArray)
            {
                int _resultantArrayCount = Convert.ToInt32(Math.Ceiling(_countOfArray / noOfElement));
            }
            for (int _rangeCount = 0; _rangeCount < _countOfArray; _rangeCount += noOfElement)
            {
                int _rangetoRecord = Math.Min(noOfElement, bufferList.Length - _rangeCount);
                // Array.Copy throws when the source elements cannot be stored in T.
                T[] _finalObject = (T[])Array.CreateInstance(typeof(T), _rangetoRecord);
                Array.Copy(bufferList, _rangeCount, _finalObject, 0, _rangetoRecord);
                _arraryofArray.Add(_finalObject);
            }
            return (Array[])_arraryofArray.ToArray(typeof(Array));
        }

        /// <summary>
        /// To convert byte array into long
        /// </summary>
        /// <param name="bytes">Byte os is</param>
        /// <returns>converted long vlaue from the byte array.</returns>
        public static long GetLong(byte[] bytes)
        {
            // BitConverter uses the machine byte order (little-endian on x86), reads only the
            // first 8 bytes, and throws if fewer than 8 are given.
            return BitConverter.ToInt64(bytes, 0);
        }

        /// <summary>
        /// To convert byte array into string
        /// </summary>
        /// <param name="bytes">Byte os is</param>
        /// <returns>converted string vlaue from the byte array.</returns>
        public static String GetString(byte[] bytes)
        {
            // ASCII decoding turns bytes above 0x7F into '?'.
            return Encoding.ASCII.GetString(bytes);
        }

        /// <summary>
        /// To convert long value into byte array
        /// </summary>
        /// <param name="bytes">Byte os is</param>
        /// <param name="value">Byte os is</param>
        public static void SetLong(byte[] bytes, long value)
        {
            byte[] lTemp = BitConverter.GetBytes(value);
            // The array has to hold at least 8 bytes; BlockCopy throws otherwise.
            Buffer.BlockCopy(lTemp, 0, bytes, 0, lTemp.Length);
        }

        /// <summary>
        /// To convert string into byte array
        /// </summary>
        /// <param name="bytes">Byte os is</param>
        /// <param name="s">Byte os is</param>
        public static void SetString(byte[] bytes, String s)
        {
            // Characters outside ASCII are encoded as '?'.
            byte[] lTemp = Encoding.ASCII.GetBytes(s);
            if (bytes != null)
            {
                // The text is cut to the array length and the rest of the array is left as it was,
                // so shorter text does not clear earlier content.
                Buffer.BlockCopy(lTemp, 0, bytes, 0, Math.Min(lTemp.Length, bytes.Length));
            }
        }

        /// <summary>
        /// ObjectToBytes convert object to bytes
        /// </summary>
        /// <param name="o">Byte os is</param>
        /// <returns>Convert object to bytes arrays</returns>
        public static Byte[] ObjectToBytes(object o)
        {
            // The object must be a type with a defined marshalled layout, or SizeOf throws.
            int rawsize = Marshal.SizeOf(o);
            IntPtr buffer = Marshal.AllocCoTaskMem(rawsize);
            // fDeleteOld is false because the buffer is freshly allocated and holds no earlier
            // structure to release.
            Marshal.StructureToPtr(o, buffer, false);
            byte[] rawdatas = new byte[rawsize];
            Marshal.Copy(buffer, rawdatas, 0, rawsize);
            // If StructureToPtr throws, this line is skipped and the unmanaged buffer is not
            // released.
            Marshal.FreeCoTaskMem(buffer);
            return rawdatas;
        }

        /// <summary>
        /// BytesToObject convert bytes to specified object fromat
        /// </summary>
        /// <param name="byteArray">Byte os is</param>
        /// <param name="type">type of object type</param>
        /// <returns>Convert bytes to object arrays</returns>
        public static Object BytesToObject(byte[] byteArray, System.Type type)
        {
            // The instance is created only to measure its marshalled size; the non-public
            // constructor is allowed by passing true.
            object obj = Activator.CreateInstance(type, true);
            int size = Marshal.SizeOf(obj);
            IntPtr buffer = Marshal.AllocCoTaskMem(size);
            // Only as many bytes as are available are copied; if the array is shorter than the
            // structure, the rest of the buffer is left uninitialised.
            Marshal.Copy(byteArray, 0, buffer, Math.Min(byteArray.Length, size));
            obj = Marshal.PtrToStructure(buffer, type);
            Marshal.FreeCoTaskMem(buffer);
            return obj;
        }

        /// <summary>
        /// Convert RawDataToObject
        /// </summary>
        /// <param name="rawdata">Raw data</param>
        /// <param name="type">type of object type</param>
        /// <returns>converted rawdata in object</returns>
        public static object RawDataToObject(ref byte[] rawdata, Type type)
        {
            object lRetObj = null;
            GCHandle lGCHandle;
            // Pinning keeps the garbage collector from moving the array while its address is read.
            lGCHandle = GCHandle.Alloc(rawdata, GCHandleType.Pinned);
            try
            {
                IntPtr lPtr = lGCHandle.AddrOfPinnedObject();
                // PtrToStructure reads the full structure size, so rawdata must be at least that
                // long.
                lRetObj = Marshal.PtrToStructure(lPtr, type);
            }
            catch (Exception ex)
            {
                Console.WriteLine(OMSException.Format(ex));
                // Failures are written to the console and reported to the caller only as null.
                return null;
            }
            finally
            {
                // The handle is freed in finally so the array is unpinned on both success and
                // failure.
                lGCHandle.Free();
            }
            return lRetObj;
        }

        /// <summary>
        /// Get double into UI format
        /// </summary>
        /// <param name="data">double data</param>
        /// <returns>converted double to UI format string</returns>
        public static string GetUIString(double data)
        {
            // The '#' placeholders drop leading and trailing zeros, so 0 gives an empty string and
            // 12.5 gives "12.5"; values round to two decimals.
            return data.ToString("######.##");
        }
        #endregion

        #region Message box
        /// <summary>
        /// Get message box
        /// </summary>
        /// <param name="displayText">display string</param>
        /// <returns>DialogResult</returns>
        public static DialogResult GetMessageBox(string displayText)
        {
            // Uses the shared CaptionText, which is empty until a caller sets it.
            return MessageBox.Show(displayText, CaptionText);
        }

        /// <summary>
        /// Get message box
        /// </summary>
        /// <param name="displayText">display string</param>
        /// <param name="captionText">caption string</param>
        /// <returns>DialogResult</returns>
        public static DialogResult GetMessageBox(string displayText, string captionText)
        {
            return MessageBox.Show(displayText, captionText);
        }

        /// <summary>
        /// Get message box
        /// </summary>
        /// <param name="displayText">display string</param>
        /// <param name="captionText">caption string</param>
        /// <param name="buttons">MessageBoxButtons</param>
        /// <returns>DialogResult</returns>
        public static DialogResult GetMessageBox(string displayText, string captionText,
                                                                    MessageBoxButtons buttons)
        {
            return MessageBox.Show(displayText, captionText, buttons);
        }

        /// <summary>
        /// Get message box
        /// </summary>
        /// <param name="displayText">display string</param>
        /// <param name="captionText">caption string</param>
        /// <param name="buttons">MessageBoxButtons</param>
        /// <param name="icon">MessageBoxIcon</param>
        /// <returns>DialogResult</returns>
        public static DialogResult GetMessageBox(string displayText, string captionText,
                                                                    MessageBoxButtons buttons,
                                                                    MessageBoxIcon icon)
        {
            return MessageBox.Show(displayText, captionText, buttons, icon);
        }

        /// <summary>
        /// Get message box
        /// </summary>
        /// <param name="displayText">display string</param>
        /// <param name="captionText">caption string</param>
        /// <param name="buttons">MessageBoxButtons</param>
        /// <param name="icon">MessageBoxIcon</param>
        /// <returns>DialogResult</returns>
        public static DialogResult GetMessageBox(string displayText, string captionText,
                                                                    MessageBoxButtons buttons,
                                                                    MessageBoxIcon icon,
                                                                    MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(displayText, captionText, buttons, icon, defaultButton);
        }

        #endregion
    }
}
