/*
 * Holds the licence header values as plain settable properties with no checks, so each value is
 * whatever was last assigned. Until then the bools are false, the numbers zero, the strings null,
 * and LicenseExpiryDate is DateTime.MinValue.
 */
using System;
using System.Xml;

namespace Navigator.Common
{
    /// <summary>
    /// The licence header values ReadNavLicense reads (NAVLicense/header).
    /// </summary>
    public partial class LicenseConstants
    {
        public string LicenseInformation { get; set; }
        public DateTime LicenseExpiryDate { get; set; }
        public string LicenseSenderTag { get; set; }
        public string CutOfTime { get; set; }
        public string PricingWindow { get; set; }
        public bool IsShowSettlementInstructions { get; set; }
        public bool IsNetFeesTax { get; set; }
        public string NAVPublicationInformation { get; set; }
        public string ResultInformation { get; set; }
        public string SettlementInformation { get; set; }
        /// <summary>
        /// MaximumAmount is a double and MinimumAmount a decimal. C# has no implicit conversion
        /// between them, so comparing the two needs an explicit cast.
        /// </summary>
        public double MaximumAmount { get; set; }
        public decimal MinimumAmount { get; set; }
        public bool IsTransactionConfirmation { get; set; }
        public bool IsShowTransactionFile { get; set; }
        public bool IsShowContractFile { get; set; }
        public bool IsFTPNAVFile { get; set; }
        public bool IsMailNAVFile { get; set; }
        public string FTPInformation { get; set; }
        public string MailInformation { get; set; }
        public bool IsCommentMandatory { get; set; }
        public string CommentConstants { get; set; }
        public string CommentHeader { get; set; }
        public string ClientName { get; set; }
        public bool IsNAVPublication { get; set; }
        public bool ValidationEnabled { get; set; }
    }
}
