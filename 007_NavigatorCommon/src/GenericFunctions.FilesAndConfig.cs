/*
 * File helpers and loaders for encrypted configuration and license files, all static state on the
 * partial class and on singletons. The move helpers copy text content or relocate a file into a
 * fixed subfolder, then remove the source. The configuration readers decrypt a file with
 * EncryptedXMLReader, decode its first record as ASCII XML and load it into a DataSet before
 * FillValues or FillServiceValues runs. The license reader loads the decrypted XML into an
 * XmlDocument and copies header values into LicenseConstants, Configuration, OBVATOConstants and
 * Helper using XPath lookups.
 */
using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.IO;
using System.ServiceProcess;
using CAPICOM;
using System.Xml;

using Common;
using DataTypes;

namespace Navigator.Common
{
    public partial class GenericFunctions
    {
        /// <summary>
        /// Writes the file content to the destination folder and removes the source file
        /// </summary>
        /// <param name="strDestinationFolder">Destination path where the file will be moved</param>
        /// <param name="strISOFilePath">Path of the exact file</param>
        public void MoveFile(string strDestinationFolder, string strISOFilePath)
        {
            string sISOFileContent;
            try
            {
                if (File.Exists(strISOFilePath))
                {
                    // The whole source is read as text and rewritten, so the result is a text copy
                    // rather than a file-system move.
                    sISOFileContent = ReadFileData(strISOFilePath);

                    // The target is the destination folder, a backslash, then the source's file
                    // name. File.WriteAllText overwrites any file already at that path, and the
                    // source is deleted only after the write succeeds.
                    File.WriteAllText(strDestinationFolder + "\\" + GetFileName(strISOFilePath), sISOFileContent);

                    if (File.Exists(strISOFilePath))
                        File.Delete(strISOFilePath);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Writes the file content to the destination folder with the new file name and removes the source file
        /// </summary>
        /// <param name="DestinationFolder">Destination folder path</param>
        /// <param name="SourceFile">Soure File Path</param>
        /// <param name="NewFileName">New File Name in the Destination folder</param>
        public static void MoveFile(string DestinationFolder, string SourceFile, string NewFileName)
        {
            string sISOFileContent;
            try
            {
                if (File.Exists(SourceFile))
                {
                    sISOFileContent = ReadFileData(SourceFile);

                    // The file always lands in a Processed subfolder of DestinationFolder. For
                    // example, "Out" and "a.txt" give "Out\Processed\a.txt". That subfolder must
                    // already exist, or WriteAllText throws before the source is deleted.
                    File.WriteAllText(DestinationFolder + @"\Processed\" + NewFileName, sISOFileContent);

                    if (File.Exists(SourceFile))
                        File.Delete(SourceFile);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Moves the xl file to the destination folder with the new file name
        /// </summary>
        /// <param name="DestinationFolder">Destination folder path</param>
        /// <param name="SourceFile">Soure File Path</param>
        /// <param name="NewFileName">New File Name in the Destination folder</param>
        public static void MoveXLFile(string DestinationFolder, string SourceFile, string NewFileName)
        {
            try
            {
                if (File.Exists(SourceFile))
                {
                    // Unlike MoveFile, this is a real File.Move into the OLDFILES subfolder. It
                    // throws if a file with NewFileName already exists there or the subfolder is
                    // missing. A missing source is silently skipped.
                    File.Move(SourceFile, DestinationFolder + @"\OLDFILES\" + NewFileName);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Rebuilds NavigatorConfiguration from an encrypted XML file and then derives the cached
        /// settings from it, so FillValues always sees the freshly loaded DataSet.
        /// </summary>
        public static void ReadNavConfig(string FileName)
        {
            // A new DataSet replaces any earlier one, so tables from a previous load never mix
            // with this file's tables.
            NavigatorConfiguration = new DataSet();
            EncryptedXMLReader xmlRdr = new EncryptedXMLReader(FileName);
            ReadFileData(FileName);

            // Only the first record returned by Read is used. If it is not a byte array, the
            // as-cast yields null and GetString throws.
            byte[] xmlBytes = (xmlRdr.Read()[0] as byte[]);
            string xmlAsString = Encoding.ASCII.GetString(xmlBytes);
            xmlRdr.Close();
            StringReader stringRdr = new StringReader(xmlAsString);
            // ReadXml infers or reads the table schema from the decoded XML. FillValues must run
            // after this line because it reads from NavigatorConfiguration.
            NavigatorConfiguration.ReadXml(stringRdr);
            FillValues();
        }

        /// <summary>
        /// Same decrypt, decode and load sequence as ReadNavConfig, but it fills
        /// ServiceConfiguration and then calls FillServiceValues.
        /// </summary>
        public static void ReadServiceConfig(string FileName)
        {
            ServiceConfiguration = new DataSet();
            EncryptedXMLReader xmlRdr = new EncryptedXMLReader(FileName);
            ReadFileData(FileName);

            byte[] xmlBytes = (xmlRdr.Read()[0] as byte[]);
            string xmlAsString = Encoding.ASCII.GetString(xmlBytes);
            xmlRdr.Close();

            StringReader stringRdr = new StringReader(xmlAsString);
            ServiceConfiguration.ReadXml(stringRdr);
            FillServiceValues();
        }
        /// <summary>
        /// Decrypts the license file and spreads its /NAVLicense/header values over
        /// LicenseConstants.Instance and Configuration.Instance. It also appends sender lines and
        /// finally keeps the whole document in Helper.Instance.LicenseData.
        /// </summary>
        public static void ReadNavLicense(string fileName)
        {

            EncryptedXMLReader xmlRdr = new EncryptedXMLReader(fileName);
            byte[] xmlBytes = (xmlRdr.Read()[0] as byte[]);
            string xmlAsString = Encoding.ASCII.GetString(xmlBytes);
            xmlRdr.Close();

            XmlDocument xmlDoc = new XmlDocument();
            // With the resolver set to null, LoadXml does not fetch external DTDs or entities
            // referenced by the license text.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlAsString);
            LicenseConstants.Instance.LicenseInformation = GetElementValueByNode("/NAVLicense/header/informationCodes", xmlDoc);
            // The role text must be numeric, because it is converted to a short and cast to
            // ENTITYTYPE. The branches below choose which functionality node to read from this
            // value.
            LicenseConstants.Instance.EntityType = (DataTypes.ENTITYTYPE)Convert.ToInt16(GetElementValueByNode("/NAVLicense/header/role", xmlDoc));
            LicenseConstants.Instance.LicenseExpiryDate = Convert.ToDateTime(GetElementValueByNode("/NAVLicense/header/expiryDate", xmlDoc));
            LicenseConstants.Instance.LicenseSenderTag = GetElementValueByNode("/NAVLicense/header/senderTag", xmlDoc);
            LicenseConstants.Instance.CutOfTime = GetElementValueByNode("/NAVLicense/header/cutOffTime", xmlDoc);
            Configuration.Instance.IsForACompletePortfolio = LicenseConstants.Instance.IsShowSettlementInstructions;
            Configuration.Instance.PortfolioName = GetElementValueByNode("/NAVLicense/header/portfolioName", xmlDoc);
            LicenseConstants.Instance.PricingWindow = GetElementValueByNode("/NAVLicense/header/pricingWindow", xmlDoc);
            LicenseConstants.Instance.IsShowSettlementInstructions = Convert.ToBoolean(GetElementValueByNode("/NAVLicense/header/showSettlementInstructions", xmlDoc));
            LicenseConstants.Instance.IsNetFeesTax = Convert.ToBoolean(GetElementValueByNode("/NAVLicense/header/netFeesTax", xmlDoc));
            LicenseConstants.Instance.NAVPublicationInformation = GetElementValueByNode("/NAVLicense/header/fundHouseInformation/navPublicationInformation", xmlDoc);
            LicenseConstants.Instance.ResultInformation = GetElementValueByNode("/NAVLicense/header/fundHouseInformation/resultInformation", xmlDoc);
            LicenseConstants.Instance.SettlementInformation = GetElementValueByNode("/NAVLicense/header/settlementInformation", xmlDoc);
            // maximumAmount is converted without an emptiness check, unlike minimumAmount further
            // down.
            LicenseConstants.Instance.MaximumAmount = Convert.ToDouble(GetElementValueByNode("/NAVLicense/header/maximumAmount", xmlDoc));
            LicenseConstants.Instance.SubscribedFunctionality = (NavigatorFunctionality)Convert.ToInt32(GetElementValueByNode("/NAVLicense/header/navigatorFunctionality", xmlDoc));
            // Only the exact text "1" counts as true. "0", "true" or a missing node all give
            // false.
            LicenseConstants.Instance.IsTransactionConfirmation = ((GetElementValueByNode("/NAVLicense/header/showTransactionConfirmation", xmlDoc) == "1") ? true : false);

            // An empty or missing showTransactionFile node explicitly means false. Otherwise the
            // same "1" rule applies. showContractFile below follows the same pattern.
            if (string.IsNullOrEmpty(GetElementValueByNode("/NAVLicense/header/clientInformation/showTransactionFile", xmlDoc)))
                LicenseConstants.Instance.IsShowTransactionFile = false;
            else
                LicenseConstants.Instance.IsShowTransactionFile = ((GetElementValueByNode("/NAVLicense/header/clientInformation/showTransactionFile", xmlDoc) == "1") ? true : false);

            if (string.IsNullOrEmpty(GetElementValueByNode("/NAVLicense/header/clientInformation/showContractFile", xmlDoc)))
                LicenseConstants.Instance.IsShowContractFile = false;
            else
                LicenseConstants.Instance.IsShowContractFile = ((GetElementValueByNode("/NAVLicense/header/clientInformation/showContractFile", xmlDoc) == "1") ? true : false);

            // The comparison to "1" already gives a bool. The ToInt32 and ToBoolean round trip
            // turns it into 1 or 0 and back, so the result equals that comparison.
            LicenseConstants.Instance.IsFTPNAVFile = Convert.ToBoolean(Convert.ToInt32(GetElementValueByNode("/NAVLicense/header/fundHouseInformation/navPublicationInformation/sendNAVFileAsAttachement", xmlDoc) == "1"));
            LicenseConstants.Instance.IsMailNAVFile = Convert.ToBoolean(Convert.ToInt32(GetElementValueByNode("/NAVLicense/header/fundHouseInformation/navPublicationInformation/mailNAVFile", xmlDoc) == "1"));
            LicenseConstants.Instance.FTPInformation = GetElementValueByNode("/NAVLicense/header/ftpInformation", xmlDoc);

            // The address child is read only when the mailInformation lookup returns non-empty
            // text. Otherwise MailInformation keeps its previous value.
            if (GetElementValueByNode("/NAVLicense/header/mailInformation", xmlDoc) != "")
                LicenseConstants.Instance.MailInformation = GetElementValueByNode("/NAVLicense/header/mailInformation/address", xmlDoc);

            // minimumAmount is optional. Its value child is converted to decimal only when the
            // parent lookup is non-empty.
            if (GetElementValueByNode("/NAVLicense/header/minimumAmount", xmlDoc) != "")
                LicenseConstants.Instance.MinimumAmount = Convert.ToDecimal(GetElementValueByNode("/NAVLicense/header/minimumAmount/value", xmlDoc));

            if (LicenseConstants.Instance.IsCommentMandatory)
            {
                LicenseConstants.Instance.CommentConstants = GetElementValueByNode("/NAVLicense/header/navigatorFunctionality/settlementComment/commentConstants", xmlDoc);
                LicenseConstants.Instance.CommentHeader = GetElementValueByNode("/NAVLicense/header/navigatorFunctionality/settlementComment/commentHeader", xmlDoc);
            }

            LicenseConstants.Instance.CutOfTime = GetElementValueByNode("/NAVLicense/header/clientInformation/cutOffTime", xmlDoc);
            LicenseConstants.Instance.ClientName = GetElementValueByNode("/NAVLicense/header/clientInformation/clientName", xmlDoc);

            // Exactly one role-specific functionality mask is read from the license, and the other
            // two are reset to zero. For an entity type other than these three, all three masks
            // keep their previous values.
            if (LicenseConstants.Instance.EntityType == DataTypes.ENTITYTYPE.Broker)
            {
                LicenseConstants.Instance.BrokerSubscribedFunctionality = (BrokerFunctionality)Convert.ToInt32(GetElementValueByNode("/NAVLicense/header/brokerFunctionality", xmlDoc));
                LicenseConstants.Instance.FundHouseSubscribedFunctionality = (FundHouseFunctionality)0;
                LicenseConstants.Instance.CustodianSubscribedFunctionality = (CustodianFunctionality)0;
            }
            else if (LicenseConstants.Instance.EntityType == DataTypes.ENTITYTYPE.FundHouse)
            {
                LicenseConstants.Instance.FundHouseSubscribedFunctionality = (FundHouseFunctionality)Convert.ToInt32(GetElementValueByNode("/NAVLicense/header/fundHouseFunctionality", xmlDoc));
                LicenseConstants.Instance.BrokerSubscribedFunctionality = (BrokerFunctionality)0;
                LicenseConstants.Instance.CustodianSubscribedFunctionality = (CustodianFunctionality)0;
            }
            else if (LicenseConstants.Instance.EntityType == DataTypes.ENTITYTYPE.Custodian)
            {
                LicenseConstants.Instance.CustodianSubscribedFunctionality = (CustodianFunctionality)Convert.ToInt32(GetElementValueByNode("/NAVLicense/header/custodianFunctionality", xmlDoc));
                LicenseConstants.Instance.BrokerSubscribedFunctionality = (BrokerFunctionality)0;
                LicenseConstants.Instance.FundHouseSubscribedFunctionality = (FundHouseFunctionality)0;
            }

            // The flag is reset first so that every role other than FundHouse ends with false.
            LicenseConstants.Instance.IsNAVPublication = false;
            if (LicenseConstants.Instance.EntityType == DataTypes.ENTITYTYPE.FundHouse)
            {
                // This is a bit test. It masks the fund-house flags with NAVPublication and passes
                // only when all of that flag's bits are set. For example, a mask containing
                // NAVPublication plus other flags still passes.
                if ((short)((int)LicenseConstants.Instance.FundHouseSubscribedFunctionality & (int)DataTypes.FundHouseFunctionality.NAVPublication) == (int)DataTypes.FundHouseFunctionality.NAVPublication)
                    LicenseConstants.Instance.IsNAVPublication = true;
            }

            // Senders
            string sSenderInfo = GetElementValueByNode("/NAVLicense/header/senderInfo", xmlDoc);
            // Sender lines are split on the newline constant, and empty entries are dropped. Each
            // remaining line is appended to SenderInfo without clearing earlier entries, so
            // repeated loads accumulate lines.
            string[] split = sSenderInfo.Split(new string[] { Constants.STR_NEW_LINE }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < split.Length; i++)
            {
                LicenseConstants.Instance.SenderInfo.Add(split[i]);
            }

            OBVATOConstants.STR_OTHRPRTY = (string)(GetElementValueByNode("/NAVLicense/header/clientInformation/thirdPartPortfolioName", xmlDoc));
            Helper.Instance.LicenseData = xmlDoc;
        }

        /// <summary>
        /// Parses the given XML text on every call and returns the value of the first child of the
        /// first node matched by the XPath Node. For example, "/a/b" on
        /// "&lt;a&gt;&lt;b&gt;5&lt;/b&gt;&lt;/a&gt;" returns "5". No match or an empty element
        /// gives string.Empty.
        /// </summary>
        public static string GetElementValueByNode(string Node, string Xml)
        {
            string sValue;
            XmlDocument xmlDoc = new XmlDocument();
            // With the resolver set to null, external references in the supplied XML are not
            // resolved while it is loaded.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(Xml);
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes(Node);
            // Only the first match is used. When its first child is an element rather than text,
            // that child's Value is null, and Convert.ToString passes that null back.
            if (xmlNodeList.Count > 0 && xmlNodeList[0].FirstChild != null)
                sValue = Convert.ToString(xmlNodeList[0].FirstChild.Value);
            else
                sValue = string.Empty;

            return sValue;
        }
    }
}
