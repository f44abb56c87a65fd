/*
 * Writes one audit trail record as a fixed sequence of text lines, either to a StreamWriter the
 * caller supplies or appended to a file named by path. ConvertMdbToTxt drives the output: it
 * writes the record's fields in one set order, adds optional lines chosen by TypeCode and
 * SystemType, and renders dates through FormatDate and EntityHelper conversions. The helpers share
 * no state. ReplaceDecimalPoint does the same point-to-comma swap that is applied inline to the
 * expire date and issue place.
 */
using System;
using System.Globalization;
using System.IO;
using Navigator.Common.Interfaces;
using Navigator.Common.Types;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Selects the writer from tfp, then emits every line in one set order. For FileType.File,
        /// objOutputFile must be a path string. For FileType.Stream, it must be an open
        /// StreamWriter.
        /// </summary>
        private static void ConvertMdbToTxt(AuditTrailAttributes e, FileType tfp, object objOutputFile, bool useKurzNote)
        {
            string homeAddress = string.Empty;
            FileStream fileStream = null;
            StreamWriter outputStream = null;
            // The Stream case borrows the caller's writer. The File case opens its own stream,
            // which the finally block releases.
            switch (tfp)
            {
                case FileType.Stream:
                    outputStream = (StreamWriter)objOutputFile;
                    break;
                case FileType.File:
                    // Append creates the file if it is missing and adds to its end. FileShare.None
                    // stops other opens of the file until the stream is disposed.
                    fileStream = new FileStream((string)objOutputFile, FileMode.Append, FileAccess.Write, FileShare.None);
                    outputStream = new StreamWriter(fileStream);
                    break;
            }
            try
            {
                outputStream.WriteLine("" + e.TypeCode + "" + e.Title + "" + e.Subtitle + "");
                outputStream.WriteLine("");
                outputStream.WriteLine("Client_Number:" + e.ClientNumber);
                outputStream.WriteLine("");
                // The save date comes from the current local clock, not from the record, and is
                // written as day-month-year separated by hyphens.
                outputStream.WriteLine("Save Date:" + DateTime.Now.Date.ToString("dd-MM-yyyy"));
                outputStream.WriteLine("");
                outputStream.WriteLine("");
                homeAddress = "Home_Address:" + ToDisplayDate(EntityHelper.ConvertDateTimeToDMY_CultureInfo(e.IssueDate));
                outputStream.WriteLine(homeAddress);
                outputStream.WriteLine("Work_Address:" + EntityHelper.ConvertDateTimeToDMY_CultureInfo(e.FromDate));
                outputStream.WriteLine("" + EntityHelper.ConvertDateTimeToDMY_CultureInfo(e.ToDate));
                outputStream.WriteLine("" + FormatDate(e.RecordDate));
                outputStream.WriteLine("Report File Path:" + e.ReportFilePath);

                if (e.TypeCode == "" || e.TypeCode == "")
                {
                    outputStream.WriteLine("");
                }

                outputStream.WriteLine("" + e.PolicyNumber + " " + e.PolicySuffix);
                outputStream.WriteLine("");
                outputStream.WriteLine("");

                // Swaps every decimal point for a comma, so "12.5" is written as "12,5".
                string expireDate = e.ExpireDate.Replace('.', ',');
                if (expireDate == "")
                {
                    outputStream.WriteLine("Expire_Date:" + expireDate);
                }
                else
                {
                    outputStream.WriteLine("Expire_Date: " + expireDate + "");
                }

                outputStream.WriteLine("Issue_By: " + e.IssuedBy);
                outputStream.WriteLine("");
                outputStream.WriteLine("");

                // Exactly one of these three branches runs, so the record gains either two lines
                // or one line here.
                if (e.TypeCode == "")
                {
                    outputStream.WriteLine("");
                    outputStream.WriteLine("");
                }
                else if (e.TypeCode == "")
                {
                    outputStream.WriteLine("");
                    outputStream.WriteLine("");
                }
                else
                {
                    outputStream.WriteLine("");
                }

                outputStream.WriteLine("");

                // Lines in this block are written only when SystemType and TypeCode both match.
                // Other combinations add nothing here.
                if (e.SystemType == "")
                {
                    if (e.TypeCode == "" || e.TypeCode == "")
                    {
                        outputStream.WriteLine("" + EntityHelper.ConvertDateTimeToDMY_MD5Decrypt(e.IssueDate));
                    }
                    else if (e.TypeCode == "" || e.TypeCode == "")
                    {
                        outputStream.WriteLine("" + EntityHelper.ConvertDateTimeToDMY_MD5Decrypt(e.IssueDate));
                    }
                }
                else if (e.SystemType == "")
                {
                    if (e.TypeCode == "" || e.TypeCode == "")
                    {
                        outputStream.WriteLine("" + e.AuditTrailNumber);
                    }
                    else if (e.TypeCode == "" || e.TypeCode == "")
                    {
                        outputStream.WriteLine("" + e.AuditTrailNumber);
                    }
                }

                outputStream.WriteLine("");
                outputStream.WriteLine("");

                if (e.TypeCode == "" || e.TypeCode == "")
                {
                    outputStream.WriteLine("" + e.AuditTrailNumber);
                }
                else if (e.TypeCode == "" || e.TypeCode == "")
                {
                    outputStream.WriteLine("" + e.AuditTrailNumber);
                }

                // The remarks, the decrypted issue date and the certificate end date are joined
                // with no separator between them.
                outputStream.WriteLine("Birth_Remarks: " + e.Remarks + EntityHelper.ConvertDateTimeToDMY_MD5Decrypt(e.IssueDate) + e.CertificateEndDate);
                outputStream.WriteLine("");
                outputStream.WriteLine("");

                // Same point-to-comma swap as the expire date.
                string issuePlace = e.IssuePlace.Replace('.', ',');
                if (issuePlace == "")
                {
                    outputStream.WriteLine("" + issuePlace);
                }
                else
                {
                    outputStream.WriteLine("" + issuePlace + "");
                }

                outputStream.WriteLine("");
                outputStream.WriteLine("");
                outputStream.WriteLine("" + FormatDate(e.BirthDate));
                outputStream.WriteLine("");
                outputStream.WriteLine("");
                outputStream.WriteLine("" + FormatDate(e.DocumentIssuedDate));
                outputStream.WriteLine("");
                outputStream.WriteLine("");
                outputStream.WriteLine("End of Audit Trail Data");
                // Closing flushes the buffered text. In the Stream case this also closes the
                // caller's writer, so the caller cannot write to it afterwards.
                outputStream.Close();
            }
            finally
            {
                // Runs even if a write throws, so a file opened here is released. After a normal
                // Close, this second dispose has no further effect.
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Parses e with the culture built above and returns only its date part as dd-MM-yyyy. Any
        /// parse failure reaches the caller.
        /// </summary>
        private static string FormatDate(object e)
        {
            string result;
            IFormatProvider cp = new System.Globalization.CultureInfo("");
            try
            {
                DateTime ExpireDate = Convert.ToDateTime(e, cp);
                // Round-trips the value through text in the current culture before formatting. The
                // time of day is then dropped by Date.
                string dateText = ExpireDate.ToString();
                DateTime tmpDate = Convert.ToDateTime(dateText);
                result = tmpDate.Date.ToString("dd-MM-yyyy");
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so callers see the conversion error
                // unchanged.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Returns e with every '.' replaced by ','. Both branches return that same string.
        /// </summary>
        private static string ReplaceDecimalPoint(dynamic e)
        {
            string result;
            try
            {
                string tmpValue;
                // Binds at run time, so a null input or a value with no Replace method throws here
                // and is handled by the catch.
                e = e.Replace('.', ',');
                if (e == "")
                {
                    tmpValue = (string)e;
                }
                else
                {
                    e = e + "";
                    tmpValue = (string)e;
                    result = tmpValue;
                    return result;
                }
                result = tmpValue;
            }
            catch (Exception)
            {
                // Returns the input cast to string unchanged, so a null input comes back as null.
                result = (string)e;
            }
            return result;
        }
    }
}
