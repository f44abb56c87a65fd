/*
 * Provides helpers for batches of bank-style text messages. The helpers write timestamped
 * conversion logs, merge several files into one, and split a multi-message text into groups keyed
 * by message attributes. Both splitters cut the input at each "{1:" marker. They read message
 * type, sender and party from the first line, and file each message as a MessageBase under a
 * composite key. Equal keys collect their messages in one list, in input order. Validation
 * failures throw an exception, while the merge helper reports failures through an IOperationResult
 * and does not throw.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Management;
using System.Xml.XPath;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Linq;
using Common;
using DataTypes;

namespace Navigator.Common
{
    public partial class Convertor
    {
        /// <summary>
        /// Function for writing logs for csv conversion
        /// </summary>
        /// <param name="message"></param>
        public static void WriteDealXLStoCSVLog(string message)
        {
            // The last path segment of the configured outbox path names both the log subfolder and
            // the log file suffix.
            string outboxPath = Configuration.Instance.OBVATOFileConvpath;

            string[] logPathEntry = new string[6];
            logPathEntry[0] = Configuration.Instance.ErrorLogFolder;
            logPathEntry[1] = @"\";
            logPathEntry[2] = Path.GetFileName(outboxPath).Trim();
            logPathEntry[3] = @"\";
            logPathEntry[4] = DateTime.Now.ToString("dd_MM_yyyy");
            logPathEntry[5] = @"\";
            // For example, with ErrorLogFolder "D:\Logs" and outbox "D:\Out\OBV", this gives
            // "D:\Logs\OBV\" followed by the current date in dd_MM_yyyy form and a closing
            // backslash.
            string logPath = string.Concat(logPathEntry);

            string[] writeEntry = new string[6];
            writeEntry[0] = logPath;
            writeEntry[1] = @"DealXlstoCsv_";
            // A fresh GUID goes into every file name, so each call writes its single message to a
            // separate log file instead of appending to a shared one.
            writeEntry[2] = Guid.NewGuid().ToString();
            writeEntry[3] = @"_";
            writeEntry[4] = Path.GetFileName(outboxPath).Trim();
            writeEntry[5] = @".log";
            string fullName = string.Concat(writeEntry);
            // The time uses six fractional-second digits, which helps order entries written close
            // together.
            string timeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:ffffff");

            if (!Directory.Exists(logPath))
            {
                // CreateDirectory also creates any missing parent folders under ErrorLogFolder.
                Directory.CreateDirectory(logPath);
            }

            if (!File.Exists(fullName))
            {
                FileStream fs1 = File.Create(fullName);
                fs1.Close();
            }

            // Each entry is one line in the form "timestamp : message", ended by CRLF.
            File.AppendAllText(fullName, string.Concat(timeStamp, @" : ", message, "\r\n"));
        }

        /// <summary>
        /// consolidates multiple files into a single file - so the result becomes a batch file
        /// </summary>
        /// <param name="dataPath">the list of files</param>
        /// <param name="outputPath">the output</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IOperationResult ConsolidateMultipleFilesIntoSingleFile(string[] dataPath, string outputPath)
        {
            // The result starts as successful and turns false on any failure. ErrorMsg keeps only
            // the most recent error, while Log gathers all of them.
            OperationResult result = new OperationResult(true);
            result.Log.Add("Consolidating the files into a single file");
            string consolidatedData = string.Empty;
            try
            {
                // The contents of the files in dataPath are concatenated, each followed by a new
                // line.
                for (int itr = 0; itr < dataPath.Length; itr++)
                {
                    string dataFile = dataPath[itr];
                    // A file that cannot be read is recorded as a failure, but the loop goes on.
                    // The output is still written from the files that were read.
                    try
                    {
                        consolidatedData = consolidatedData + File.ReadAllText(dataFile) + Environment.NewLine;
                    }
                    catch (Exception ex)
                    {
                        result.Success = false;
                        result.ErrorMsg = ex.Message;
                        result.Log.Add(ex.Message);
                    }
                }
                // The written data starts with an extra new line before the merged text. The text
                // is encoded with Encoding.Default, the system's default code page.
                bool bStatus = GenericFunctions.WriteFileData(outputPath, System.Text.Encoding.Default.GetBytes(string.Concat(Environment.NewLine, consolidatedData)), 0, consolidatedData.Length);
                // WriteFileData reports failure through its boolean return, not through an
                // exception, so that return value is checked here.
                if (!bStatus)
                {
                    result.Success = false;
                    result.ErrorMsg = "Failed to copy data to the file: " + outputPath;
                    result.Log.Add("Failed to copy data to the file: " + outputPath);
                }
            }
            catch (Exception ex)
            {
                result.Success = false;
                result.ErrorMsg = ex.Message;
                result.Log.Add(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Split the file.
        /// 1. Allows splitting into sets of Participant/Scheme.
        /// 2. Allows splitting rest of the messages.
        /// </summary>
        /// <param name="strFile"></param>
        /// <param name="bSplitSchemeWise">Determines whether 1. or 2. Above methods will be invoked</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, List<MessageBase>> SpilFiles(string strFile, bool bSplitSchemeWise)
        {
            // MessageTypes is treated as a comma-separated list of allowed type codes.
            string myTypes = OBVATOConstants.MessageTypes;
            Dictionary<string, List<MessageBase>> ResultMsg = new Dictionary<string, List<MessageBase>>();
            using (StringReader stringReader = new StringReader(strFile))
            {
                string[] iso548Data;
                string partyID = string.Empty;
                string senderID = string.Empty;
                string scheme = string.Empty;
                string strMsgType = string.Empty;
                string strUniqueFileName;
                bool isInterMember = true;
                string strTempValue = string.Empty;
                // Splitting on "{1:" drops the marker itself, so each piece starts with the text
                // that followed it. Empty pieces are skipped, for example one before a leading
                // marker.
                string[] strMsgSplit = strFile.Trim().Split(new string[] { @"{1:" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string strMsg in strMsgSplit)
                {
                    string findMessageType = strMsg.ToString().Trim();
                    string[] strMsgBlocks = findMessageType.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    // Only the first line of each message holds the header fields used below. A
                    // message with no lines after trimming would fail here with an index error.
                    string strMsgBlockBlk1 = strMsgBlocks[0];
                    // The header line is cut at each '}'. For example, "X}Y}Z}" gives
                    // ["X","Y","Z"], which become the type, sender and party. Fewer than three
                    // pieces lead to the exception in the else branch.
                    iso548Data = strMsgBlockBlk1.Split(new char[] { '}' }, StringSplitOptions.RemoveEmptyEntries);
                    if (iso548Data.Length >= 3)
                    {
                        strMsgType = GenericFunctions.RemoveSpecialChar(iso548Data[0]).Trim();
                        senderID = GenericFunctions.RemoveSpecialChar(iso548Data[1]).Trim();
                        if (senderID == String.Empty)
                        {
                            throw new Exception("Unable to spilt the file.Sender BIC Code should not be empty!");
                        }
                        else
                        {
                            // The sender must be non-empty and accepted by
                            // LicenseConstants.Instance.SenderInfo.Contains, or splitting stops
                            // with an exception for the whole input.
                            if(!LicenseConstants.Instance.SenderInfo.Contains(senderID))
                            {
                                throw new Exception("Unable to spilt the file.Sender BIC Code is not configured in the system.!");    
                            }
                        }
                        string[] msgTypes = myTypes.Split(Convert.ToChar(","));
                        bool validType = true;
                        foreach (string st in msgTypes)
                        {
                            // A type passes if any comma-separated entry contains it as a
                            // substring. It is rejected only if no entry matches.
                            if (st.Contains(strMsgType))
                            {
                                validType = true;
                                break;
                            }
                            else
                            {
                                validType = false;
                            }
                        }
                        if (!validType)
                        {
                            throw new Exception("Unable to spilt the file.Specified message type is not configured in the system.!");
                        }
                        // The party ID is read only after the sender and type checks pass.
                        partyID = GenericFunctions.RemoveSpecialChar(iso548Data[2]).Trim();
                    }
                    else
                    {
                        throw new Exception("Unable to spilt the file.Message should contain Sender Bic Code and Party Id.Please Verify the sample $Bloomberg file.!");
                    }
                    // scheme, strTempValue and isInterMember are declared outside the message
                    // loop and are reset here for each message.
                    scheme = string.Empty;
                    strTempValue = string.Empty;
                    isInterMember = true;
                    for (int j = 0; j < strMsgBlocks.Length; j++)
                    {
                        if (strMsgBlocks[j].Contains("{5:"))
                        {
                            // The scheme is the rest of the line after its first three characters.
                            // This equals the text following the "{5:" tag when the line starts
                            // with that tag.
                            scheme = strMsgBlocks[j].Substring("{5:".Length, strMsgBlocks[j].Length - "{5:".Length);
                        }
                        // For type STR_IFN548, every line is checked for the buy and sell party
                        // tags. strTempValue keeps the last value found across lines, so
                        // isInterMember ends up comparing that last value with partyID. If no tag
                        // appears, strTempValue stays empty and the message counts as inter-member
                        // only when partyID is also empty.
                        if (strMsgType == OBVATOConstants.STR_IFN548)
                        {
                            if (strMsgBlocks[j].Contains(OBVATOConstants.ISO548Tags.Party_BUY))
                            {
                                strTempValue = strMsgBlocks[j].Substring(OBVATOConstants.ISO548Tags.Party_BUY.Length, (strMsgBlocks[j].Length - OBVATOConstants.ISO548Tags.Party_BUY.Length));
                            }

                            if (strMsgBlocks[j].Contains(OBVATOConstants.ISO548Tags.Party_SELL))
                            {
                                strTempValue = strMsgBlocks[j].Substring(OBVATOConstants.ISO548Tags.Party_SELL.Length, (strMsgBlocks[j].Length - OBVATOConstants.ISO548Tags.Party_SELL.Length));
                            }
                            if (strTempValue != partyID)
                            {
                                isInterMember = false;
                            }
                            if (strTempValue == partyID)
                            {
                                isInterMember = true;
                            }
                        }

                        // Messages of any other type are always treated as inter-member, so they
                        // never get a counterparty in their key or BrokerSebiNo.
                        if (strMsgType != OBVATOConstants.STR_IFN548)
                        {
                            isInterMember = true;
                        }

                    }
                    var finFileSplit = new MessageBase();
                    try
                    {
                        // Enum.Parse throws if the header type has no matching MessageType member.
                        // The exception is marked with a Source before it is rethrown to the
                        // caller.
                        finFileSplit.MessageTypes = (MessageType)(Enum.Parse(typeof(MessageType), strMsgType));
                    }
                    catch (Exception Ex)
                    {
                        Ex.Source = "Invalid Messge Type";
                        throw Ex;
                    }
                    finFileSplit.ReceiverInfo = (OMSSebiRegNo)partyID;
                    finFileSplit.Schemes = (OMSSchemeCode)scheme;
                    if (!isInterMember)
                    {
                        // The counterparty is stored only when it differs from the party.
                        finFileSplit.BrokerSebiNo = (OMSSebiRegNo)strTempValue;
                    }
                    // The stored content is the message without its "{1:" marker, followed by a
                    // new line and "-}".
                    finFileSplit.FileContent = strMsg.ToString().Trim() + Environment.NewLine + "-}";

                    // The key parts are joined with "_". For example, type 548, sender S, party P,
                    // scheme K and counterparty C give "548_S_P_K_C" when splitting by scheme, or
                    // "548_S_P_C" when not. For an inter-member message the counterparty part is
                    // left out.
                    if (!isInterMember)
                    {
                        if (bSplitSchemeWise)
                        {
                            strUniqueFileName = strMsgType + "_" + senderID + "_" + partyID + "_" + scheme + "_" + strTempValue;
                        }
                        else
                        {
                            strUniqueFileName = strMsgType + "_" + senderID + "_" + partyID + "_" + strTempValue;
                        }
                    }
                    else
                    {
                        if (bSplitSchemeWise)
                        {
                            strUniqueFileName = strMsgType + "_" + senderID + "_" + partyID + "_" + scheme;
                        }
                        else
                        {
                            strUniqueFileName = strMsgType + "_" + senderID + "_" + partyID;
                        }
                    }
                    strUniqueFileName = strUniqueFileName.Replace(Environment.NewLine, "");
                    // The first message for a key creates its list. Later messages are appended,
                    // so each list keeps the input order.
                    if (!ResultMsg.ContainsKey(strUniqueFileName))
                    {
                        List<MessageBase> listMsgBase = new List<MessageBase>();
                        listMsgBase.Add(finFileSplit);
                        ResultMsg.Add(strUniqueFileName, listMsgBase);
                    }
                    else
                    {
                        List<MessageBase> listMsgBase = new List<MessageBase>();
                        // TryGetValue replaces the new list with the one already stored, so the
                        // Add call updates the dictionary's entry in place.
                        ResultMsg.TryGetValue(strUniqueFileName, out listMsgBase);
                        listMsgBase.Add(finFileSplit);
                    }
                }
            }
            return ResultMsg;
        }

        /// <summary>
        /// Split the file.
        /// 1. Allows splitting into sets of Participant/Scheme.
        /// 2. Allows splitting rest of the messages.
        /// </summary>
        /// <param name="strFile"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, List<MessageBase>> OBVATOFileSpilting(string strFile, string dataPath)
        {
            string myTypes = OBVATOConstants.MessageTypes;
            Dictionary<string, List<MessageBase>> ResultMsg = new Dictionary<string, List<MessageBase>>();
            using (StringReader stringReader = new StringReader(strFile))
            {
                string[] iso548Data;
                string partyID = string.Empty;
                string senderID = string.Empty;
                string strMsgType = string.Empty;
                string strUniqueFileName;
                string[] strMsgSplit = strFile.Trim().Split(new string[] { @"{1:" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string strMsg in strMsgSplit)
                {
                    string findMessageType = strMsg.Trim();
                    string[] strMsgBlocks = findMessageType.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    string strMsgBlockBlk1 = strMsgBlocks[0];
                    // A first line that contains the Am004 tag is taken down a separate path. That
                    // path is keyed by the source file name, not by header fields.
                    if (!(strMsgBlockBlk1.Contains(OBVATOConstants.ISO60022Tags.Am004)))
                    {
                        iso548Data = strMsgBlockBlk1.Split(new char[] { '}' }, StringSplitOptions.RemoveEmptyEntries);
                        // Unlike SpilFiles, this branch does not check the sender against
                        // SenderInfo. It also reads no scheme or counterparty.
                        if (iso548Data.Length >= 3)
                        {
                            strMsgType = GenericFunctions.RemoveSpecialChar(iso548Data[0]).Trim();
                            senderID = GenericFunctions.RemoveSpecialChar(iso548Data[1]).Trim();
                            partyID = GenericFunctions.RemoveSpecialChar(iso548Data[2]).Trim();
                            string[] msgTypes = myTypes.Split(Convert.ToChar(","));
                            bool validType = true;
                            foreach (string st in msgTypes)
                            {
                                if (st.Contains(strMsgType))
                                {
                                    validType = true;
                                    break;
                                }
                                else
                                {
                                    validType = false;
                                }
                            }
                            if (!validType)
                            {
                                throw new Exception("Message type is not configured in the system.!");
                            }
                        }
                        else
                        {
                            throw new Exception("Unable to spilt the file.Sender Bic Code and Party Id coulnt't be less then zero.!");
                        }
                        // Only the type, receiver and content are set on this message.
                        MessageBase finFileSplit = new MessageBase();
                        try
                        {
                            finFileSplit.MessageTypes = (MessageType)(Enum.Parse(typeof(MessageType), strMsgType));
                        }
                        catch (Exception Ex)
                        {
                            Ex.Source = "Invalid Messge Type";
                            throw Ex;
                        }
                        finFileSplit.ReceiverInfo = (OMSSebiRegNo)partyID;
                        finFileSplit.FileContent = strMsg.Trim() + Environment.NewLine + "-}";
                        // The "_OBVATO" suffix keeps these keys apart from the keys that SpilFiles
                        // produces for the same type, sender and party.
                        strUniqueFileName = strMsgType + "_" + senderID + "_" + partyID + "_OBVATO";
                        strUniqueFileName = strUniqueFileName.Replace(Environment.NewLine, "");
                        if (!ResultMsg.ContainsKey(strUniqueFileName))
                        {
                            List<MessageBase> listMsgBase = new List<MessageBase>();
                            listMsgBase.Add(finFileSplit);
                            ResultMsg.Add(strUniqueFileName, listMsgBase);
                        }
                        else
                        {
                            List<MessageBase> listMsgBase = new List<MessageBase>();
                            ResultMsg.TryGetValue(strUniqueFileName, out listMsgBase);
                            listMsgBase.Add(finFileSplit);
                        }
                    }
                    else
                    {
                        // The key comes from the last backslash-separated segment of dataPath. For
                        // example, "C:\in\batch.txt" gives "batch.logfile.txt". The file name must
                        // contain a dot, or reading fileStrings[1] throws. Anything after a second
                        // dot is dropped.
                        string[] filePathStrings = dataPath.Split(Convert.ToChar("\\"));
                        string fileString = filePathStrings[filePathStrings.Length - 1].ToString();

                        string[] fileStrings = fileString.Split(Convert.ToChar("."));
                        string filenameWithoutExt = fileStrings[0] + ".logfile." + fileStrings[1];
                        MessageBase finFileSplit = new MessageBase();
                        // Content is set only for messages containing "MT`202". Such content loses
                        // its first 44 characters and every "{EEI:}" text. Other Am004 messages
                        // are still added, with FileContent left unset.
                        if (strMsg.ToString().Contains("MT`202"))
                        {
                            string strContent = strMsg.ToString().Remove(0, 44);
                            finFileSplit.FileContent = strContent.Replace("{EEI:}", "").Trim();
                        }
                        // All Am004 messages from one input share the same file-name key, so they
                        // collect in a single list.
                        if (!ResultMsg.ContainsKey(filenameWithoutExt))
                        {
                            List<MessageBase> listMsgBase = new List<MessageBase>();
                            listMsgBase.Add(finFileSplit);
                            ResultMsg.Add(filenameWithoutExt, listMsgBase);
                        }
                        else
                        {
                            List<MessageBase> listMsgBase = new List<MessageBase>();
                            ResultMsg.TryGetValue(filenameWithoutExt, out listMsgBase);
                            listMsgBase.Add(finFileSplit);
                        }
                    }
                }
            }
            return ResultMsg;
        }
    }
}
