using System;
using System.Globalization;
using System.IO;
using Common;
using System.Windows.Forms;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// What SetDIPDIS hands back instead of the row when the DIP/DIS series is used up.
        /// </summary>
        public enum enumCommand
        {
            SeriesExpired = -1
        }

        /// <summary>The exchange to MAPIN code mapping, beside the executable like rejection_codes.txt.</summary>
        protected static string GetCodeMappingFile()
        {
            return Application.StartupPath + @"\code_mapping.txt";
        }

        protected static string GetSebiRegistrationNoFile()
        {
            return Application.StartupPath + @"\sebi_registration_no.txt";
        }

        protected static string GetClearingHouseCodeFile()
        {
            return Application.StartupPath + @"\clearing_house_code.txt";
        }

        private static bool IsNumeric(string value)
        {
            double number;
            return double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// Copies one extracted file into the output file: written from the start when the output
        /// is still empty on the first call, appended otherwise. ErrorCode 1 tells the caller that
        /// records were written.
        /// </summary>
        private static OperationResult ExtractFile(string filePath, string outputFile, bool isEmpty, bool isFirstTime)
        {
            OperationResult result = new OperationResult(false);
            try
            {
                byte[] content = File.ReadAllBytes(filePath);
                result.Success = GenericFunctions.CopyFileContent(outputFile, content, 0, content.Length, isEmpty && isFirstTime);
                result.ErrorCode = result.Success ? 1 : 0;
                if (!result.Success)
                    result.Message = "Unable to copy " + filePath + " to " + outputFile;
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// The client code mapping file ("code#mapped code" per line) CreateFile applies. The product
        /// keeps its path as a hidden configuration value; the calling program sets it here.
        /// </summary>
        public static string ClientInfoFile { get; set; }

        protected static string GetClientInfoFile()
        {
            return ClientInfoFile;
        }

        /// <summary>
        /// Field 3 of a control-message record is its date number ("5" or "05"); an empty field
        /// passes. A field that is no number clears Success and adds the line to the message.
        /// </summary>
        private static void DateValidation(string[] record, int lineNo, ref OperationResult oResult)
        {
            int day;
            if (record.Length > 3 && record[3].Trim() != string.Empty && !int.TryParse(record[3].Trim(), out day))
            {
                oResult.Success = false;
                oResult.Message = oResult.Message + OBVATOConstants.STR_INVALID_DATE_LOG1 + lineNo + OBVATOConstants.STR_INVALID_DATE_LOG2 + Environment.NewLine;
            }
        }

        /// <summary>True when the current record's date number is later than the previous one's.</summary>
        private static bool IsLatest(string[] previous, string[] current)
        {
            int previousDay, currentDay;
            return previous.Length > 3 && current.Length > 3
                && int.TryParse(previous[3].Trim(), out previousDay) && int.TryParse(current[3].Trim(), out currentDay)
                && currentDay > previousDay;
        }

        /// <summary>
        /// The text CreateFile builds a control message from.
        /// </summary>
        private static class HelperFunctions
        {
            /// <summary>
            /// One record's control-message line: its fields joined by commas and a line break, or
            /// STR_INVALID_DATE when its date field (14 for IFN598, 3 otherwise) is no number.
            /// </summary>
            internal static string GetReason(string[] record, string messageType, bool append)
            {
                int dateField = messageType == OBVATOConstants.STR_IFN598 ? 14 : 3;
                int day;
                if (record.Length <= dateField || !int.TryParse(record[dateField].Trim(), out day))
                    return OBVATOConstants.STR_INVALID_DATE;
                return string.Join(OBVATOConstants.STR_COMMA, record) + Environment.NewLine;
            }

            internal static void Append_Line_Feed(System.Text.StringBuilder builder)
            {
                builder.AppendLine();
            }

            /// <summary>Drops control characters and the field separator from a field.</summary>
            internal static string RemoveInvalidChars(string field)
            {
                System.Text.StringBuilder clean = new System.Text.StringBuilder(field.Length);
                foreach (char c in field)
                {
                    if (!char.IsControl(c) && c.ToString() != OBVATOConstants.STR_COMMA)
                        clean.Append(c);
                }
                return clean.ToString();
            }
        }

        private static string Concat(params object[] parts)
        {
            return string.Concat(parts);
        }

        private static string ConcatStrings(params string[] parts)
        {
            return string.Concat(parts);
        }

        private static string GetUploadLocation(Configuration configuration)
        {
            return configuration.UploadFolder;
        }

        private static string GetErrorLocation(Configuration configuration)
        {
            return configuration.ErrorLogFolder;
        }

        private static string GetBaseName(object path)
        {
            return Path.GetFileNameWithoutExtension((string)path);
        }

        /// <summary>The extension of the file, with its dot: the last part of a name built from it.</summary>
        private static string GetFileDetail(object path)
        {
            return Path.GetExtension((string)path);
        }

        private static bool MessageContains(object message, object text)
        {
            return Convert.ToString(message).Contains(Convert.ToString(text));
        }

        /// <summary>Copies the source file into the folder under the given name.</summary>
        private static void CreateOutputFile(object folder, object source, object name)
        {
            Directory.CreateDirectory((string)folder);
            File.Copy((string)source, Path.Combine((string)folder, Convert.ToString(name)), true);
        }

        /// <summary>
        /// The ISO record writer: appends to the file the message GetMessage builds for the row
        /// (its fields, the message type taken from the row's MessageType column).
        /// </summary>
        private static void WriteIsoRecord(object[] details, int recordNumber, string path, bool isValuePresent)
        {
            AppendIsoRecord(details, Convert.ToString(details[(int)enumColCSV54x.MessageType]), path, isValuePresent);
        }

        private static void AppendIsoRecord(object[] details, object messageType, string path, bool isValuePresent)
        {
            File.AppendAllText(path, GetMessage(details, messageType, isValuePresent) + Environment.NewLine);
        }

        /// <summary>
        /// Writes one CSV row's ISO records through the ISO record writer: the 54x (EFT) record
        /// under the row's message type, the 598 (paper) record under IFN598.
        /// </summary>
        private class IsoFileWriter
        {
            private readonly object[] details;

            public IsoFileWriter(CsvIsoDS.CsvIsoRow row)
            {
                details = row.Content.Split(',');
            }

            public void CreateEFTFile(int recordNo, string path, bool isValuePresent)
            {
                WriteIsoRecord(details, recordNo, path, isValuePresent);
            }

            public void CreatePaperFile(int recordNo, string path, bool isValuePresent)
            {
                AppendIsoRecord(details, DataTypes.MessageType.IFN598.ToString(), path, isValuePresent);
            }
        }

        /// <summary>A row that fails TryAddOrder comes back as "ERROR"; a valid one unchanged.</summary>
        private static string ValidateLine(string line)
        {
            OperationResult result = new OperationResult(true);
            return TryAddOrder(line.Split(','), 0, false, ref result) ? "ERROR" : line;
        }
    }
}
