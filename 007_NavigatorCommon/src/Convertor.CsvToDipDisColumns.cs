using System;
using Common;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using CAPICOM;
using Navigator.Common;

namespace Navigator.Common
{
    /// <summary>
    /// Flags used in the CSV creation process 
    /// </summary>
    [Flags]
    public enum enumCsvToDipDis
    {
        /// <summary>
        /// Each value is a distinct bit, so options combine with bitwise OR and are tested with
        /// bitwise AND.
        /// </summary>
        Browser = 0x01,
        OnlyBrowser = 0x02,
        File = 0x04,
        CSVXls = 0x08
    }

    public partial class Convertor
    {
    }
}
