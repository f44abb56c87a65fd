/*
 * Checks whether a CSV file's header line fits one of the known layouts for a message type, and
 * returns true only on a match. Each layout is told apart by its column count. A match then needs
 * one named column to hold the expected text: the first column for every claim layout and the two
 * shorter membership layouts, and the last column for the longest membership layout. An unknown
 * message type, an unknown column count or a mismatched column all return false.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Management;
using System.Net.Sockets;
using CAPICOM;
using System.Windows.Forms;

//QLib.cs
namespace Navigator.Common
{
    public partial class Convertor
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsValidCSVHeader(string csvFile, string strMessageType)
        {
            // Blank lines are dropped, so for claims the counted header is the first non-empty
            // line. The whole file is read here and read again below.
            string[] stringTokens = File.ReadAllLines(csvFile).Where(line => line.Length > 0).ToArray(); ;
            // Takes the raw first line, blank or not. First() throws InvalidOperationException on
            // an empty file, so such a file raises an error rather than returning false.
            string strtransactionHeader = File.ReadLines(csvFile).First();
            int iHeaderCount = 0;
            bool headerStatus = false;
            // These columns always come from the raw first line, even when the claim branch counts
            // columns from a later non-empty line.
            string[] headers = strtransactionHeader.Split(',');

            if (strMessageType == DataTypes.MessageType.Claim.ToString())
            {
                if (stringTokens.Length > 0)
                {
                    strtransactionHeader= stringTokens[0];
                    // StringSplitOptions.None keeps empty fields, so "a,b," counts 3 columns, not
                    // 2. A trailing comma therefore changes which layout is matched.
                    iHeaderCount = strtransactionHeader.Split(new string[] { OBVATOConstants.strComma }, StringSplitOptions.None).Length;
                    // Each branch pairs a column count with its own expected first-column text.
                    // Only the first column is compared, so the rest of the header is never
                    // checked.
                    if (iHeaderCount == OBVATOConstants.i31CsvColCount)
                    {
                        if (headers[0].Trim() == OBVATOConstants.strServiceFromDate)
                        {
                            headerStatus = true;
                        }
                    }
                    else if (iHeaderCount == OBVATOConstants.i34CsvColCount)
                    {
                        if (headers[0].Trim() == OBVATOConstants.strServiceFromDate34)
                        {
                            headerStatus = true;
                        }
                    }
                    else if (iHeaderCount == OBVATOConstants.i30CsvColCount)
                    {
                        if (headers[0].Trim() == OBVATOConstants.strServiceFromDate30)
                        {
                            headerStatus = true;
                        }
                    }
                    else if (iHeaderCount == OBVATOConstants.i33CsvColCount)
                    {
                        if (headers[0].Trim() == OBVATOConstants.strServiceFromDate33)
                        {
                            headerStatus = true;
                        }
                    }
                    else if (iHeaderCount == OBVATOConstants.i35CsvColCount)
                    {
                        if (headers[0].Trim() == OBVATOConstants.strServiceFromDate35)
                        {
                            headerStatus = true;
                        }
                    }
                    else if (iHeaderCount == OBVATOConstants.i36CsvColCount)
                    {
                        if (headers[0].Trim() == OBVATOConstants.strServiceFromDate36)
                        {
                            headerStatus = true;
                        }
                    }
                    else if (iHeaderCount == OBVATOConstants.i37CsvColCount)
                    {
                        if (headers[0].Trim() == OBVATOConstants.strServiceFromDate37)
                        {
                            headerStatus = true;
                        }
                    }
                    else if (iHeaderCount == OBVATOConstants.i27CsvColCount)
                    {
                        if (headers[0].Trim() == OBVATOConstants.strServiceFromDate27)
                        {
                            headerStatus = true;
                        }
                    }
                    else if (iHeaderCount == OBVATOConstants.i26CsvColCount)
                    {
                        if (headers[0].Trim() == OBVATOConstants.strServiceFromDate26)
                        {
                            headerStatus = true;
                        }
                    }
                    else if (iHeaderCount == OBVATOConstants.i29CsvColCount)
                    {
                        if (headers[0].Trim() == OBVATOConstants.strServiceFromDate29)
                        {
                            headerStatus = true;
                        }
                    }
                    else
                    {
                        headerStatus = false;
                    }
                }

            }
            else if (strMessageType == DataTypes.MessageType.Membership.ToString())
            {
                // Membership counts columns on the raw first line, unlike claims, so a blank first
                // line here gives one column and fails.
                iHeaderCount = strtransactionHeader.Split(new string[] { OBVATOConstants.strComma }, StringSplitOptions.None).Length;

                if (iHeaderCount == OBVATOConstants.i30CsvColCount)
                {
                    if (headers[0].Trim() == OBVATOConstants.str311CsvHeader)
                    {
                        headerStatus = true;
                    }
                }

                else if (iHeaderCount == OBVATOConstants.i29CsvColCount)
                {
                    if (headers[0].Trim() == OBVATOConstants.str29ColumnHeader)
                    {
                        headerStatus = true;
                    }
                }
                else if (iHeaderCount == OBVATOConstants.i34CsvColCount)
                {
                    // The header is read from the file once more. Index 33 is the 34th field,
                    // which this branch's count makes the last one, so the check is on the final
                    // column rather than the first.
                    string[] memberHeader = File.ReadLines(csvFile).First().Split(',');

                    if (memberHeader[33].Trim().ToString() == OBVATOConstants.str344CsvHeader)
                    {
                        headerStatus = true;
                    }
                }
                else
                {
                    headerStatus = false;
                }
            }
            
            // Stays false unless exactly one branch matched both the count and the expected column
            // text.
            return headerStatus;
        }
    }
}
