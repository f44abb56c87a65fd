/*
 * Appends one record to a text file as a labelled block of lines: a header, then REQUEST,
 * PROPERTY, BUSINESS, ATTENDANCE, WORK and ADJUSTER sections, closed by END and a blank line. The
 * attendance and mitigation fields, and the request type, decide which optional lines are written.
 * Each call opens the file, appends and closes it, so successive records pile up in call order.
 */
#region Usings
using System;
using System.IO;
#endregion Usings

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Appends the lines of a details record to the file at the given path.
        /// </summary>
        /// <param name="record">The record to write.</param>
        /// <param name="index">Position of the record in the batch.</param>
        /// <param name="path">Path of the target file.</param>
        /// <param name="extended">Whether the extended layout is requested.</param>
        private static void WriteRecord(Convertor.DetailsRecord record, int index, object path, bool extended)
        {
            string s;
            FileStream f;
            StreamWriter a;
            string description;

            s = string.Empty;

            // Opening in Append mode creates the file when it does not exist. It must be closed
            // before AppendText, because FileShare.None would make the second open fail.
            f = new FileStream((string)path, FileMode.Append, FileAccess.Write, FileShare.None);
            f.Close();
            a = File.AppendText((string)path);

            a.WriteLine("[" + record.attacher + " - " + record.state + "]");
            a.WriteLine("REQUEST");

            // The request date goes through ParseDate and then FormatDate before it is printed.
            s = string.Format("   Reference: {0}  Date: {1}  Requested by: {2}", record.reference, FormatDate(ParseDate(record.request_date)), record.requested_by);
            a.WriteLine(s);

            a.WriteLine("   ----------------------------------------");
            a.WriteLine("PROPERTY");
            // The created date is the current local date in yyyy-MM-dd form, not a field of the
            // record.
            a.WriteLine("   Date created: " + DateTime.Now.Date.ToString("yyyy-MM-dd"));
            a.WriteLine("   ----------------------------------------");
            a.WriteLine("BUSINESS");

            s = string.Format("   Reference: {0}  Date: {1}  Requested by: {2}", record.reference, FormatDate(ParseDate(record.request_date)), record.requested_by);
            a.WriteLine(s);

            a.WriteLine("   ----------------------------------------");
            a.WriteLine("ATTENDANCE");

            // The comparisons are exact and case-sensitive. "Yes" writes one line, "No" adds the
            // mitigation lines, and any other value writes no attendance lines at all.
            if (record.attends_indicator == "Yes")
            {
                a.WriteLine("   Attended: Yes");
            }
            else if (record.attends_indicator == "No")
            {
                a.WriteLine("   Attended: No");
                a.WriteLine("   Mitigation measures");
                a.WriteLine("   Mitigation: " + record.mitigation);

                if (record.mitigation == "Yes")
                    a.WriteLine("   Mitigation details: " + record.mitigation_details);

                // Together with the separator that follows, the "No" branch leaves two separator
                // lines in a row.
                a.WriteLine("   ----------------------------------------");
            }

            a.WriteLine("   ----------------------------------------");
            a.WriteLine("WORK");
            a.WriteLine("   ----------------------------------------");
            a.WriteLine("   Business name: " + record.business_name);

            // Only line feeds become spaces, so any carriage returns stay in the text. When
            // Matches finds "\r", the description is written without the surrounding quotes.
            description = record.business_description.Replace("\n", " ");

            if (Matches(description, "\r"))
                a.WriteLine("   Business description: " + description);
            else
                a.WriteLine("   Business description: \"" + description + "\"");

            a.WriteLine("   Repairs date: " + ToText(record.repairs_date));
            a.WriteLine("   Repairs company: " + record.contractor);
            a.WriteLine("   ----------------------------------------");

            // A request_type other than "Domestic" or "Commercial" leaves out the Type,
            // State/Region and attacher lines.
            if (record.request_type == "Domestic")
                a.WriteLine("   Type: Domestic");
            else if (record.request_type == "Commercial")
                a.WriteLine("   Type: Commercial");

            a.WriteLine("   Company reg: " + record.contractor_regnum);
            // The remarks pass through XMLEncode; no other field is encoded.
            a.WriteLine("   Repair remarks: " + XMLEncode(record.comments));
            a.WriteLine("   ----------------------------------------");

            if (record.request_type == "Domestic")
                a.WriteLine("   State: " + record.state);
            else if (record.request_type == "Commercial")
                a.WriteLine("   Region: " + record.state);

            a.WriteLine("   ----------------------------------------");
            a.WriteLine("ADJUSTER");

            if (record.request_type == "Domestic")
                a.WriteLine("   Attached by: " + record.attacher);
            else if (record.request_type == "Commercial")
                a.WriteLine("   Submitted by: " + record.attacher);

            a.WriteLine("   ----------------------------------------");
            a.WriteLine("END");
            a.WriteLine("");

            // Closing the writer flushes the buffered lines to the file.
            a.Close();
            f = null;
        }
    }
}
