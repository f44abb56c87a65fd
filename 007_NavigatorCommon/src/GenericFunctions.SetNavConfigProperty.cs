/*
 * Loads the administrator settings into the shared Configuration instance once CheckConfigValues
 * reports that values exist, taking most of them from the first row of the table GetUSMSettings
 * returns and a few from separate getters. Most row cells are unboxed straight into properties,
 * while some paths and times are checked for empty values and reported without stopping the load.
 * The batch-jobs flag is reset to the not-running code and saved to the registry, and each Execute
 * clean-up flag that is true clears its Schedule partner. License type and flag bits from
 * LicenseConstants then decide which indexer, audit and export settings are read or forced off.
 * Any exception that reaches the outer handler is logged with the last progress marker and
 * rethrown.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Data;
using System.Security.Principal;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.ServiceProcess;
using DataTypes;

namespace Navigator.Common
{
    public partial class GenericFunctions
    {
        /// <summary>
        /// Sets the configuration properties from Registry after retrieving those values from DB. Used in this scope and in the
        /// Properties section.
        /// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void SetNavConfigProperty()
        {
            // logMessage is a progress marker. Several steps overwrite it with a property name and
            // value, and the catch block adds it to the startup error log. It holds the last
            // marker written, not the failing step: if the RetainSchDBHistory cast throws, the log
            // still shows the AdminSvcStatusCheckTime marker, because the retain marker is written
            // only after its cast succeeds.
            string logMessage = "";
            try
            {
                // When CheckConfigValues returns zero or less, the whole body is skipped, nothing
                // is logged, and every Configuration value keeps what it held before.
                if (Configuration.Instance.CheckConfigValues() > 0)//Check if values were retrieved from DB.
                {
                    //Start checking all the admin configuration properties and update the values.
                    Configuration.Instance.DefaultFolder = Configuration.Instance.GetConfigProperty();
                    // Like DefaultFolder above, MailService is taken from its own getter rather
                    // than from the settings row read below.
                    Configuration.Instance.MailService = Configuration.Instance.GetMailService();
                    // Only the first row is read and any further rows are ignored. An empty table
                    // throws IndexOutOfRangeException, which the outer catch logs and rethrows
                    // before any row value is stored.
                    DataRow dr = Configuration.Instance.GetUSMSettings().Rows[0];
                    // The (int) casts here and below unbox, so the cell must hold exactly an
                    // Int32. A DBNull, long or short value throws InvalidCastException and ends
                    // the load at that step.
                    Configuration.Instance.ExpireDays = (int)dr[Constants.PROPEXPIREDAYS];
                    Configuration.Instance.AudExpirationDays = (int)dr[Constants.PROPAUDEXPIREDAYS];
                    // Enum.Parse takes the cell's text as a member name or number. A DBNull cell
                    // gives an empty string, and that or an unknown name throws ArgumentException,
                    // ending the load.
                    Configuration.Instance.ReceiverType = (RECIEVERTYPE)Enum.Parse(typeof(RECIEVERTYPE),dr[Constants.PROPRECEIVERTYPE].ToString());
                    // The SMTP server and port cells are not stored as read. Each is passed
                    // through DesEncryptDecrypt with false as the second argument, and that result
                    // is what Configuration keeps.
                    Configuration.Instance.SMTPServer = GenericFunctions.Instance.DesEncryptDecrypt(dr[Constants.PROPSMTPSERVER].ToString(), false);
                    Configuration.Instance.SMTPServerPort = GenericFunctions.Instance.DesEncryptDecrypt(dr[Constants.PROPSMTPSERVERPORT].ToString(), false); ;
                    Configuration.Instance.Domain = (int)dr[Constants.PROPDOMAIN];
                    Configuration.Instance.ADServer = (int)dr[Constants.PROPADSERVER];
                    Configuration.Instance.FDAUsers = (int)dr[Constants.PROPFDAUSERS];
                    Configuration.Instance.RequIDNumber = (int)dr[Constants.PROPREQUIDNUM];
                    // This marker and the check below read AppTimeoutInterval before it is
                    // assigned from the row, so they see the value left by an earlier load or the
                    // property's initial value.
                    logMessage = "Configuration.Instance.AppTimeoutInterval " + Configuration.Instance.AppTimeoutInterval;
                    if(!GenericFunctions.Instance.NumberCheck(Configuration.Instance.AppTimeoutInterval))
                    {
                        GenericFunctions.Instance.ConvertToIntWithDefault(Configuration.Instance.AppTimeoutInterval);
                    }
                    Configuration.Instance.AppTimeoutInterval = (int)dr[Constants.PROPAPPTIMEOUTINERVAL];
                    logMessage = "Configuration.Instance.AppTimeoutInterval " + Configuration.Instance.AppTimeoutInterval;
                    if (!GenericFunctions.Instance.NumberCheck(Configuration.Instance.AppTimeoutInterval))
                    {
                        GenericFunctions.Instance.ConvertToIntWithDefault(Configuration.Instance.AppTimeoutInterval);
                    }
                    Configuration.Instance.LockExpInterval = (int)dr[Constants.PROPLOCKEXPINTERVAL];
                    logMessage = "Configuration.Instance.LockExpInterval " + Configuration.Instance.LockExpInterval;
                    if (!GenericFunctions.Instance.NumberCheck(Configuration.Instance.LockExpInterval))
                    {
                        // When NumberCheck rejects the value, the result of
                        // ConvertToIntWithDefault replaces LockExpInterval.
                        Configuration.Instance.LockExpInterval = GenericFunctions.Instance.ConvertToIntWithDefault(Configuration.Instance.LockExpInterval);
                    }
                    Configuration.Instance.AdminMailId = dr[Constants.PROPADMINMAILID].ToString();
                    logMessage = "Configuration.Instance.AdminBatchJobsRunning.ToString() " + Configuration.Instance.AdminBatchJobsRunning.ToString();
                    // The comparison is on strings: the property's ToString() against the code
                    // looked up for "NOTRUNNING". Any other value is replaced by that code and
                    // written to the registry, so after a load the flag reads as not running both
                    // in memory and in the registry. When it already matches, the registry is left
                    // untouched.
                    if (Configuration.Instance.AdminBatchJobsRunning.ToString() != NcdLookup.Instance.LookupCode("NOTRUNNING"))
                    {
                        Configuration.Instance.AdminBatchJobsRunning = NcdLookup.Instance.LookupCode("NOTRUNNING");
                        // The property is assigned before UpdateRegistryKeyValue runs, and that
                        // call receives only the key name.
                        Configuration.Instance.UpdateRegistryKeyValue(REGISTRYKEYS.ADMINBATCHJOBSRUNNING);
                    }
                    // The start time is not trimmed, so a cell of spaces is not empty and passes
                    // the check. An empty cell, including DBNull, whose ToString() is empty, is
                    // reported through LogAppStartUpErrorMessage, but loading continues.
                    Configuration.Instance.AdminSvcStartTime = dr[Constants.PROPADMINSERVSTARTTIME].ToString();
					logMessage = "Configuration.Instance.AdminSvcStartTime " + Configuration.Instance.AdminSvcStartTime;
                    if(Configuration.Instance.AdminSvcStartTime == string.Empty)
                    {
                        GenericFunctions.Instance.LogAppStartUpErrorMessage(Configuration.Instance.AdminSvcStartTime);
                    }

                    // The end time follows the same rule as the start time: no trim, an empty
                    // value is logged, and the load goes on.
                    Configuration.Instance.AdminSvcEndTime = dr[Constants.PROPADMINSERVENDTIME].ToString();
					logMessage = "Configuration.Instance.AdminSvcEndTime " + Configuration.Instance.AdminSvcEndTime;
                    if (Configuration.Instance.AdminSvcEndTime == string.Empty)
                    {
                        GenericFunctions.Instance.LogAppStartUpErrorMessage(Configuration.Instance.AdminSvcEndTime);
                    }

                    Configuration.Instance.AdminSvcStatusCheckTime = dr[Constants.PROPADMINSERVSTATUSCHECKTIME].ToString();
					logMessage = "Configuration.Instance.AdminSvcStatusCheckTime " + Configuration.Instance.AdminSvcStatusCheckTime;
                    if (Configuration.Instance.AdminSvcStatusCheckTime == string.Empty)
                    {
                        GenericFunctions.Instance.LogAppStartUpErrorMessage(Configuration.Instance.AdminSvcStatusCheckTime);
                    }

                    // Each retention value is cast from the row before its marker is written, so a
                    // failing cast leaves the previous marker in logMessage.
                    Configuration.Instance.RetainSchDBHistory = (int)dr[Constants.PROPRETAINSCHDBHISTORY];
                    logMessage = "Configuration.Instance.RetainSchDBHistory " + Configuration.Instance.RetainSchDBHistory;
                    if (!GenericFunctions.Instance.NumberCheck(Configuration.Instance.RetainSchDBHistory))
                    {
                        GenericFunctions.Instance.ConvertToIntWithDefault(Configuration.Instance.RetainSchDBHistory);
                    }
                    Configuration.Instance.RetainConfig = (int)dr[Constants.PROPRETAINCONFIG];
                    logMessage = "Configuration.Instance.RetainConfig " + Configuration.Instance.RetainConfig;
                    if (!GenericFunctions.Instance.NumberCheck(Configuration.Instance.RetainConfig))
                    {
                        GenericFunctions.Instance.ConvertToIntWithDefault(Configuration.Instance.RetainConfig);
                    }
                    Configuration.Instance.RetainBatchSvcLog = (int)dr[Constants.PROPRETAINBATCHSVCLOG];
                    logMessage = "Configuration.Instance.RetainBatchSvcLog " + Configuration.Instance.RetainBatchSvcLog;
                    if (!GenericFunctions.Instance.NumberCheck(Configuration.Instance.RetainBatchSvcLog))
                    {
                        GenericFunctions.Instance.ConvertToIntWithDefault(Configuration.Instance.RetainBatchSvcLog);
                    }
                    Configuration.Instance.RetainGateWayLogs = (int)dr[Constants.PROPRETAINGATEWAYLOGS];
                    logMessage = "Configuration.Instance.RetainGateWayLogs " + Configuration.Instance.RetainGateWayLogs;
                    if (!GenericFunctions.Instance.NumberCheck(Configuration.Instance.RetainGateWayLogs))
                    {
                        GenericFunctions.Instance.ConvertToIntWithDefault(Configuration.Instance.RetainGateWayLogs);
                    }

                    // Trim runs before the empty check, so a cell holding only spaces becomes ""
                    // and is reported. For example, "  D:\Backup  " is stored as "D:\Backup".
                    Configuration.Instance.DBBackupPath = dr[Constants.PROPDBBACKUPPATH].ToString().Trim();
                    logMessage = "Configuration.Instance.DBBackupPath " + Configuration.Instance.DBBackupPath;
                    if (Configuration.Instance.DBBackupPath == string.Empty)
                    {
                        GenericFunctions.Instance.LogAppStartUpErrorMessage(Configuration.Instance.DBBackupPath);
                    }

                    // The log files path gets the same trim and empty check as the backup path.
                    Configuration.Instance.LogFilesPath = dr[Constants.PROPLOGFILESPATH].ToString().Trim();
                    logMessage = "Configuration.Instance.LogFilesPath " + Configuration.Instance.LogFilesPath;
                    if (Configuration.Instance.LogFilesPath == string.Empty)
                    {
                        GenericFunctions.Instance.LogAppStartUpErrorMessage(Configuration.Instance.LogFilesPath);
                    }

                    // This value is taken as text and handed to ConvertToIntWithDefault instead of
                    // being unboxed, so the Int32 cast rule of its neighbours does not apply here.
                    Configuration.Instance.ManuscriptsFolderMaxSize = GenericFunctions.Instance.ConvertToIntWithDefault(dr[Constants.PROPMANUSCRIPTSFOLDERMAXSIZE].ToString());
                    // Boolean casts need a Boolean cell. DBNull throws InvalidCastException and
                    // stops the load.
                    Configuration.Instance.CleanUpManuscriptsFolder = (bool)dr[Constants.PROPCLEANUPMANUSCRIPTSFOLDER];
                    Configuration.Instance.CleanUpDataFolder = (bool)dr[Constants.PROPCLEANUPDATAFOLDER];
                    Configuration.Instance.CleanUpTempFolder = (bool)dr[Constants.PROPCLEANUPTEMPFOLDER];
                    Configuration.Instance.AppTempFolderPath = dr[Constants.PROPAPPTEMPFOLDERPATH].ToString();
                    Configuration.Instance.DBRecoveryModel = (int)dr[Constants.PROPDBRECOVERYMODEL];
					// Any exception from the backup duration step is swallowed. DBBackupDuration
					// then keeps its previous value and the load continues.
					try
                    {
                       Configuration.Instance.DBBackupDuration = GenericFunctions.Instance.ConvertToIntWithDefault(dr[Constants.PROPDBBACKUPDURATION]);
                    }
                    catch (Exception)
                    { 
                    }
                    // The differential duration has no local catch, so an exception here ends the
                    // load through the outer handler.
                    Configuration.Instance.DBDifferentialBackupDuration = GenericFunctions.Instance.ConvertToIntWithDefault(dr[Constants.PROPDBDIFFERENTIALBACKUPDURATION]);
					// The log backup duration is unboxed inside its own empty catch, so a DBNull
					// or non-Int32 cell leaves the old value in place.
					try
                    {
                        Configuration.Instance.DBLogBackupDuration = (int)dr[Constants.PROPDBLOGBACKUPDURATION];
                    }
                    catch (Exception) { }
                    
                    // The retain-days values and SpaceAllocated are unboxed without a guard. If
                    // any one fails, the load stops, and values assigned before it remain changed.
                    Configuration.Instance.CleanDBHistoryRetainDays = (int)dr[Constants.PROPCLEANDBHISTORYRETAINDAYS];
                    Configuration.Instance.CleanSchedLogsRetainDays = (int)dr[Constants.PROPCLEANSCHEDLOGSRETAINDAYS];
                    Configuration.Instance.CleanConfigVersionsRetainDays = (int)dr[Constants.PROPCLEANCONFIGVERSIONSRETAINDAYS];
                    Configuration.Instance.CleanBatchLogsRetainDays = (int)dr[Constants.PROPCLEANBATCHLOGSRETAINDAYS];
                    Configuration.Instance.CleanGatewayLogsRetainDays = (int)dr[Constants.PROPCLEANGATEWAYLOGSRETAINDAYS];
                    Configuration.Instance.SpaceAllocated = (int)dr[Constants.PROPSPACEALLOCATION];
                    Configuration.Instance.ExecuteDatabaseBackup = (bool)dr[Constants.PROPEXECUTEDATABASEBACKUP];
                    Configuration.Instance.ExecuteDatabaseDifferentialBackup = (bool)dr[Constants.EXECUTEDATABASEDIFFERENTIALBACKUP];
					Configuration.Instance.ExecuteDatabaseLogBackup = (bool)dr[Constants.PROPEXECUTEDATABSELOGBACKUP];
					Configuration.Instance.ExecuteCleanDBHistory = (bool)dr[Constants.PROPEXECUTECLEANDBHISTORY];
                    // When an Execute flag from the row is true, the matching Schedule flag is
                    // cleared. When it is false, the Schedule flag keeps its current value and is
                    // not set to true. The same rule holds for each of the seven pairs below.
                    if (Configuration.Instance.ExecuteCleanDBHistory)
                    {
                        Configuration.Instance.ScheduleCleanDBHistory = false;
                    }
                    Configuration.Instance.ExecuteCleanBatchLogs = (bool)dr[Constants.PROPEXECUTECLEANBATCHLOGS];
                    if (Configuration.Instance.ExecuteCleanBatchLogs)
                    {
                        Configuration.Instance.ScheduleCleanBatchLogs = false;
                    }
                    Configuration.Instance.ExecuteCleanGatewayLogs = (bool)dr[Constants.PROPEXECUTECLEANGATEWAYLOGS];
                    if (Configuration.Instance.ExecuteCleanGatewayLogs)
                    {
                        Configuration.Instance.ScheduleCleanGatewayLogs = false;
                    }
					Configuration.Instance.ExecuteCleanConfigVersion = (bool)dr[Constants.PROPEXECUTECLEANCONFIGVERSION];
                    if (Configuration.Instance.ExecuteCleanConfigVersion)
                    {
                        Configuration.Instance.ScheduleCleanConfigVersion = false;
                    }
                    Configuration.Instance.ExecuteCleanSchedulerLogs = (bool)dr[Constants.PROPEXECUTECLEANSCHEDULERLOGS];
                    if (Configuration.Instance.ExecuteCleanSchedulerLogs)
                    {
                        Configuration.Instance.ScheduleCleanSchedulerLogs = false;
                    }
					Configuration.Instance.ExecuteCleanFTPFiles = (bool)dr[Constants.PROPEXECUTECLEANFTPFILES];
                    if (Configuration.Instance.ExecuteCleanFTPFiles)
                    {
                        Configuration.Instance.ScheduleCleanFTPFiles = false;
                    }
                    Configuration.Instance.ExecuteCleanManuscriptsFiles = (bool)dr[Constants.PROPEXECUTECLEANMANUSCRIPTSFILES];
                    if (Configuration.Instance.ExecuteCleanManuscriptsFiles)
                    {
                        Configuration.Instance.ScheduleCleanManuscriptsFiles = false;
                    }
                    // The trimmed folder value gets a trailing backslash only when it does not
                    // already end in one. For example, "D:\Att" becomes "D:\Att\". An empty column
                    // yields a single backslash.
                    Configuration.Instance.AttachmentFolder = dr["AttachmentFolder"].ToString().Trim();
                    if (!Configuration.Instance.AttachmentFolder.EndsWith("\\"))
                    {
                        Configuration.Instance.AttachmentFolder = Configuration.Instance.AttachmentFolder + "\\";
                    }
                    // These three values come from getters on NavigatorApp.Instance.ObjGenFunc,
                    // not from the settings row.
                    Configuration.Instance.FTPFileDownloadNotice = NavigatorApp.Instance.ObjGenFunc.GetFTPFileDownloadNotice();
                    Configuration.Instance.UnlockMeFtp = NavigatorApp.Instance.ObjGenFunc.GetUnlockMePath();
                    Configuration.Instance.ElementPublishFlag = NavigatorApp.Instance.ObjGenFunc.GetElementPublishFlag();
                    // The AD, LU, AT and QC values are read by literal column name and unboxed. A
                    // column missing from the row throws ArgumentException, and a non-Int32 cell
                    // throws InvalidCastException.
                    Configuration.Instance.ADTaxonFullDump = (int)dr["ADTaxonFullDump"];
                    Configuration.Instance.ADTaxonIncremental = (int)dr["ADTaxonIncremental"];
                    Configuration.Instance.ADAudienceFullDump = (int)dr["ADAudienceFullDump"];
                    Configuration.Instance.ADAudienceIncremental = (int)dr["ADAudienceIncremental"];
                    Configuration.Instance.ADDisclaimerFullDump = (int)dr["ADDisclaimerFullDump"];
                    Configuration.Instance.ADDisclaimerIncremental = (int)dr["ADDisclaimerIncremental"];
                    Configuration.Instance.ADElementHierarchyFullDump = (int)dr["ADElementHierarchyFullDump"];
                    Configuration.Instance.ADElementHierarchyIncremental = (int)dr["ADElementHierarchyIncremental"];
                    Configuration.Instance.LUEventFullDump = (int)dr["LUEventFullDump"];
                    Configuration.Instance.LUEventIncremental = (int)dr["LUEventIncremental"];
                    Configuration.Instance.LURoleFullDump = (int)dr["LURoleFullDump"];
                    Configuration.Instance.LURoleIncremental = (int)dr["LURoleIncremental"];
                    Configuration.Instance.LUSetFullDump = (int)dr["LUSetFullDump"];
                    Configuration.Instance.LUSetIncremental = (int)dr["LUSetIncremental"];
                    Configuration.Instance.LUSpeakerFullDump = (int)dr["LUSpeakerFullDump"];
                    Configuration.Instance.LUSpeakerIncremental = (int)dr["LUSpeakerIncremental"];
                    Configuration.Instance.LUWelcomeMailConfig = (int)dr["LUWelcomeMailConfig"];
                    Configuration.Instance.LUWelcomeMailMessage = (int)dr["LUWelcomeMailMessage"];
                    Configuration.Instance.LUViewDef = (int)dr["LUViewDef"];
                    Configuration.Instance.ATDefinition = (int)dr["ATDefinition"];
                    Configuration.Instance.ATDefinitionViewState = (int)dr["ATDefinitionViewState"];
                    Configuration.Instance.ATFloorTaxon = (int)dr["ATFloorTaxon"];
                    Configuration.Instance.QCAttributeCollection = (int)dr["QCAttributeCollection"];
                    Configuration.Instance.QCDescribeAttribute = (int)dr["QCDescribeAttribute"];
                    Configuration.Instance.QCFailureReasonSchema = (int)dr["QCFailureReasonSchema"];
                    Configuration.Instance.QCValueRegulations = (int)dr["QCValueRegulations"];
                    Configuration.Instance.QCRelationshipRegulations = (int)dr["QCRelationshipRegulations"];
                    Configuration.Instance.QCValueRegsType = (int)dr["QCValueRegsType"];
                    Configuration.Instance.QCRelationshipRegsType = (int)dr["QCRelationshipRegsType"];
                    Configuration.Instance.QCValueRegsSubtype = (int)dr["QCValueRegsSubtype"];
                    Configuration.Instance.QCRelationshipRegsSubtype = (int)dr["QCRelationshipRegsSubtype"];

                    // UpdateClientAdmin runs after all the unconditional row values are stored and
                    // before the license-dependent values below are set.
                    Configuration.Instance.UpdateClientAdmin();
                
                    // For VIEWER, the two flags are read only when every bit of the
                    // document-indexer mask is set in NavigatorEntityBasedLicenseFlag. For
                    // example, flag 6 (binary 110) with mask 2 gives 6 & 2 = 2, which equals the
                    // mask, so the cells are read. Otherwise both flags are forced to false.
                    if (LicenseConstants.Instance.Type == ENTITYTYPE.VIEWER)
                    {
                        if ((LicenseConstants.Instance.NavigatorEntityBasedLicenseFlag & (int)LicenseFlagsValues.DISTILLERFDALABELDOCUMENTSINDEXERVBVARS) == (int)LicenseFlagsValues.DISTILLERFDALABELDOCUMENTSINDEXERVBVARS)
                        {
                            Configuration.Instance.UseDistiller = Convert.ToBoolean(new ObfuscateText().GetClearText(dr["UseDistiller"].ToString(), Constants.PROPDEFUALTPASSWORD));
                            Configuration.Instance.UseDAMF = Convert.ToBoolean(new ObfuscateText().GetClearText(dr["UseDAMF"].ToString(), Constants.PROPDEFUALTPASSWORD));
                        }
                        else
                        {
                            Configuration.Instance.UseDistiller = false;
                            Configuration.Instance.UseDAMF = false;
                        }
                    }
                    // VAULTER sets the separate section properties, gated by its own mask bit, and
                    // leaves the VIEWER and ECCN UseDistiller and UseDAMF untouched.
                    if (LicenseConstants.Instance.Type == ENTITYTYPE.VAULTER)
                    {
                        if ((LicenseConstants.Instance.NavigatorEntityBasedLicenseFlag & (int)LicenseFlagsValues.DISTILLERSECTIONINDEXERVBVARS) == (int)LicenseFlagsValues.DISTILLERSECTIONINDEXERVBVARS)
                        {
                            Configuration.Instance.UseDistillerSection = Convert.ToBoolean(new ObfuscateText().GetClearText(dr["UseDistillerSection"].ToString(), Constants.PROPDEFUALTPASSWORD));
                            Configuration.Instance.UseDAMFSection = Convert.ToBoolean(new ObfuscateText().GetClearText(dr["UseDAMFSection"].ToString(), Constants.PROPDEFUALTPASSWORD));
                        }
                        else
                        {
                            Configuration.Instance.UseDistillerSection = false;
                            Configuration.Instance.UseDAMFSection = false;
                        }
                        // Audit settings are read only when AuditTrail is on, and each cell passes
                        // through GetClearText. The page size and retention are then converted
                        // with ConvertToIntWithDefault, and the disclaimer date with
                        // ConvertToDateWithDefault. When AuditTrail is off, the audit properties
                        // keep their previous values.
                        if (LicenseConstants.Instance.AuditTrail)
                        {
                            Configuration.Instance.AuditOutputFileProd = new ObfuscateText().GetClearText(dr["AuditOutputFileProd"].ToString(), Constants.PROPDEFUALTPASSWORD);
                            Configuration.Instance.AuditOutputFileSim = new ObfuscateText().GetClearText(dr["AuditOutputFileSim"].ToString(), Constants.PROPDEFUALTPASSWORD);
                            Configuration.Instance.AuditLastIndexedFile = new ObfuscateText().GetClearText(dr["AuditLastIndexedFile"].ToString(), Constants.PROPDEFUALTPASSWORD);
                            Configuration.Instance.AuditOutputFileTemp = new ObfuscateText().GetClearText(dr["AuditOutputFileTemp"].ToString(), Constants.PROPDEFUALTPASSWORD);
                            Configuration.Instance.AuditOutputFileArchive = new ObfuscateText().GetClearText(dr["AuditOutputFileArchive"].ToString(), Constants.PROPDEFUALTPASSWORD);
                            Configuration.Instance.AuditMaxItemPerPage = GenericFunctions.Instance.ConvertToIntWithDefault( new ObfuscateText().GetClearText(dr["AuditMaxItemPerPage"].ToString(), Constants.PROPDEFUALTPASSWORD));
                            Configuration.Instance.AuditRetainAuditLogs = GenericFunctions.Instance.ConvertToIntWithDefault( new ObfuscateText().GetClearText(dr["AuditRetainAuditLogs"].ToString(), Constants.PROPDEFUALTPASSWORD));
                            Configuration.Instance.DisclaimerDate = GenericFunctions.Instance.ConvertToDateWithDefault( new ObfuscateText().GetClearText(dr["DisclaimerDate"].ToString(), Constants.PROPDEFUALTPASSWORD));
                        }
                        else
                        {
                            Configuration.Instance.UseDistillerSection = false;
                            Configuration.Instance.UseDAMFSection = false;
                        }
                    }
                    // ECCN sets the same UseDistiller and UseDAMF as VIEWER, gated by its own mask
                    // bit. Since Type holds a single value, at most one of these three type
                    // branches runs.
                    if (LicenseConstants.Instance.Type == ENTITYTYPE.ECCN)
                    {
                        if ((LicenseConstants.Instance.NavigatorEntityBasedLicenseFlag & (int)LicenseFlagsValues.DISTILLERECCNINDEXERVBVARS) == (int)LicenseFlagsValues.DISTILLERECCNINDEXERVBVARS)
                        {
                            Configuration.Instance.UseDistiller = Convert.ToBoolean(new ObfuscateText().GetClearText(dr["UseDistiller"].ToString(), Constants.PROPDEFUALTPASSWORD));
                            Configuration.Instance.UseDAMF = Convert.ToBoolean(new ObfuscateText().GetClearText(dr["UseDAMF"].ToString(), Constants.PROPDEFUALTPASSWORD));
                        }
                        else
                        {
                            Configuration.Instance.UseDistiller = false;
                            Configuration.Instance.UseDAMF = false;
                        }
                    }
                    // ParsingCollections is set for every license type.
                    Configuration.Instance.ParsingCollections = NavigatorApp.Instance.ObjGenFunc.GetParsingCollections();

                    // UseExportToEcapture is true only when the current type's own indexer mask is
                    // fully set in the flag. For example, a VAULTER license with its PDF mask bit
                    // clear gets false even if the VIEWER bit is set. Any type not listed also
                    // gets false.
                    if ( (LicenseConstants.Instance.Type == ENTITYTYPE.VIEWER && (LicenseConstants.Instance.NavigatorEntityBasedLicenseFlag & (int)LicenseFlagsValues.DISTILLERWORDBASEDINDEXERVBVARS) == (int)LicenseFlagsValues.DISTILLERWORDBASEDINDEXERVBVARS) ||
                          (LicenseConstants.Instance.Type == ENTITYTYPE.VAULTER && (LicenseConstants.Instance.NavigatorEntityBasedLicenseFlag & (int)LicenseFlagsValues.DISTILLERWORDBASEDPDFINDEXERVBVARS) == (int)LicenseFlagsValues.DISTILLERWORDBASEDPDFINDEXERVBVARS) ||
                          (LicenseConstants.Instance.Type == ENTITYTYPE.ECCN && (LicenseConstants.Instance.NavigatorEntityBasedLicenseFlag & (int)LicenseFlagsValues.DISTILLERECCNDOCUMENTSINDEXERVBVARS) == (int)LicenseFlagsValues.DISTILLERECCNDOCUMENTSINDEXERVBVARS) )
                    {
                        Configuration.Instance.UseExportToEcapture = true;
                    }
                    else
                    {
                        Configuration.Instance.UseExportToEcapture = false;
                    }
                }
            }
            catch (Exception e)
            {
                // The log entry carries logMessage and the exception, and the rethrow passes the
                // failure on to the caller. Properties assigned before the failure keep their new
                // values, so Configuration may be left partly updated.
                GenericFunctions.Instance.LogAppStartUpErrorMessage("Common.GenericFunctions.SetNavConfigProperty(logMessage =" + logMessage + ")", e);
                throw e;
            }
        }
    
    }

}
