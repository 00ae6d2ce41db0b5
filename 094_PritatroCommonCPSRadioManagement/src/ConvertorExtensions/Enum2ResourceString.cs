/*
 * Turns the enum values the radio-management UI shows into display texts taken from the resource
 * classes, and turns some of those texts back into enum values. Most conversions are
 * ToResourceString extension methods, each a switch that returns a resource property for the
 * members it knows and a fallback for anything else. The fallback is usually an empty string, but
 * "..." or a default text in a few overloads. The string-to-enum methods compare their input
 * against the same resource properties, so they only recognise texts produced by the matching
 * ToResourceString. The nested converter classes each keep a private singleton whose dictionary is
 * filled once, when the type is first used, and answer lookups in both directions from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.RMServerContract;
using Pritatro.CommonCPS.ResourceRepository;

using ASK.Interface;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.ConvertorExtensions
{
    /// <summary>
    /// Keeps no state of its own at this level: every switch-based method reads its resource
    /// property on each call. Only the nested converter classes store texts, and they capture them
    /// once, when each singleton is created.
    /// </summary>
    public static class Enum2ResourceString
    {
        /// <summary>
        /// Provides a resource string from a RadioStatus enum value
        /// </summary>
        /// <param name="radioStatus"></param>
        /// <returns></returns>
        public static string ToResourceString(this RadioStatus radioStatus)
        {
            // Only three statuses have texts. Any other RadioStatus value, including an integer
            // cast to the enum without a named member, falls through to an empty string and shows
            // as a blank label rather than raising an error.
            switch (radioStatus)
            {
                case RadioStatus.Modified:
                    return Resources.RMC_RadioStatus_Modified;
                case RadioStatus.New:
                    return Resources.RMC_RadioStatus_New;
                case RadioStatus.Ready:
                    return Resources.RMC_RadioStatus_Ready;
            }
            return string.Empty;
        }

        /// <summary>
        /// Provides a resource string from a ProductFamily enum value
        /// </summary>
        /// <param name="productFamily"></param>
        /// <returns></returns>
        public static string ToResourceString(this ProductFamily productFamily)
        {
            // Ten families map to texts, and the repeater, light and prime families have entries
            // of their own. Any other ProductFamily value returns an empty string, so a newly
            // added family shows blank until it gets a case here.
            switch (productFamily)
            {
                case ProductFamily.ParadiseFamily:
                    return Resources.RMC_Model_ProductFamily_Paradise;
                case ProductFamily.MatrixFamily:
                    return Resources.RMC_Model_ProductFamily_Matrix;
                case ProductFamily.PhoenixFamily:
                    return Resources.RMC_Model_ProductFamily_Phoenix;
                case ProductFamily.RepeaterParadiseFamily:
                    return Resources.RMC_Model_ProductFamily_ParadiseRepeater;
                case ProductFamily.RepeaterMatrixFamily:
                    return Resources.RMC_Model_ProductFamily_MatrixRepeater;

                case ProductFamily.ParadiseLightFamily:
                    return Resources.RMC_Model_ProductFamily_ParadiseLight;
                    
                case ProductFamily.ParadisePrimeFamily:
                    return Resources.RMC_Model_ProductFamily_ParadisePrime;

                case ProductFamily.DMR3Controller:
                    return Resources.RMC_Model_ProductFamily_DMR3Controller;

                case ProductFamily.MNISController:
                    return Resources.RMC_Model_ProductFamily_MNIS;

                case ProductFamily.VRCController:
                    return Resources.RMC_Model_ProductFamily_VRC;

            }
            return string.Empty;
        }        
        /// <summary>
        /// Each UI job status maps to its own resource entry. The progress steps Transferred_10 to
        /// Transferred_99 each read a separate text; for example Transferred_40 returns
        /// RMC_JobStatus_Transferred_40 rather than a text built from the number. Statuses without
        /// a case return an empty string.
        /// </summary>
        public static string ToResourceString(this UIJobStatus uiJobStatus)
        {                          
            switch (uiJobStatus)
            {               
                case UIJobStatus.Canceled:
                    return Resources.RMC_JobStatus_Canceled;
                case UIJobStatus.Completed:
                    return Resources.RMC_JobStatus_Completed;
                case UIJobStatus.Performed:
                    return Resources.RMC_JobStatus_Performed;
                     
                case UIJobStatus.Created:
                    return Resources.RMC_JobStatus_Created;
                case UIJobStatus.Expired:
                    return Resources.RMC_JobStatus_Expired;                    
                case UIJobStatus.Failed:
                    return Resources.RMC_JobStatus_Failed;
                case UIJobStatus.Running_Read:
                    return Resources.RMC_JobStatus_Running_Read;

                case UIJobStatus.Running_Write:
                    return Resources.RMC_JobStatus_Running_Write;

                case UIJobStatus.RunningProcessingJob:
                    return Resources.RMC_JobStatus_RunningProcessingJob;
                case UIJobStatus.RunningWaitingForDP:
                    return Resources.RMC_JobStatus_RunningWaitingForDP;
                case UIJobStatus.RunningWaitingForJP:
                    return Resources.RMC_JobStatus_RunningWaitingForJP;
                case UIJobStatus.Scheduled:
                    return Resources.RMC_JobStatus_Scheduled;
                case UIJobStatus.ScheduledProcessingJob:
                    return Resources.RMC_JobStatus_ScheduledProcessingJob;
                case UIJobStatus.WaitingForJP:
                    return Resources.RMC_JobStatus_WaitingForJP;
                case UIJobStatus.Transferred:
                    return Resources.RMC_JobStatus_Transferred;
                case UIJobStatus.Transferred_10:
                    return Resources.RMC_JobStatus_Transferred_10;
                case UIJobStatus.Transferred_20:
                    return Resources.RMC_JobStatus_Transferred_20;
                case UIJobStatus.Transferred_30:
                    return Resources.RMC_JobStatus_Transferred_30;
                case UIJobStatus.Transferred_40:
                    return Resources.RMC_JobStatus_Transferred_40;
                case UIJobStatus.Transferred_50:
                    return Resources.RMC_JobStatus_Transferred_50;
                case UIJobStatus.Transferred_60:
                    return Resources.RMC_JobStatus_Transferred_60;
                case UIJobStatus.Transferred_70:
                    return Resources.RMC_JobStatus_Transferred_70;
                case UIJobStatus.Transferred_80:
                    return Resources.RMC_JobStatus_Transferred_80;
                case UIJobStatus.Transferred_90:
                    return Resources.RMC_JobStatus_Transferred_90;
                case UIJobStatus.Transferred_99:
                    return Resources.RMC_JobStatus_Transferred_99;
                case UIJobStatus.CodeplugDownloaded:
                    return Resources.RMC_JobStatus_CodeplugDownloaded;
                case UIJobStatus.PackageDownloaded:
                    return Resources.RMC_JobStatus_PackageDownloaded;
                case UIJobStatus.WaitingForConversionService:
                    return Resources.RMC_JobStatus_WaitingForConversionService;
                case UIJobStatus.Running_CodeplugConversion:
                    return Resources.RMC_JobStatus_Running_CodeplugConversion;
            }
            return string.Empty;
        }

        /// <summary>
        /// Provides a resource string from a JobContainerStatus enum value
        /// </summary>
        /// <param name="jobContainerStatus"></param>
        /// <returns></returns>
        public static string ToResourceString(this JobContainerStatus jobContainerStatus)
        {
            // Nine container states have texts, and any other value yields an empty string. This
            // enum is separate from UIJobStatus, so a job and its container are labelled from
            // different resource entries.
            switch (jobContainerStatus)
            {
                case JobContainerStatus.Pending:
                    return Resources.RMC_JobContainerStatus_Pending;
                case JobContainerStatus.Created:
                    return Resources.RMC_JobContainerStatus_Created;
                case JobContainerStatus.Running:
                    return Resources.RMC_JobContainerStatus_Running;
                case JobContainerStatus.Performed:
                    return Resources.RMC_JobContainerStatus_Performed;
                case JobContainerStatus.Failed:
                    return Resources.RMC_JobContainerStatus_Failed;
                case JobContainerStatus.Cancelled:
                    return Resources.RMC_JobContainerStatus_Cancelled;
                case JobContainerStatus.Scheduled:
                    return Resources.RMC_JobContainerStatus_Scheduled;
                case JobContainerStatus.Expired:
                    return Resources.RMC_JobContainer_Expired;
                case JobContainerStatus.Downloaded:
                    return Resources.RMC_JobContainerStatus_Downloaded;
            }
            return string.Empty;
        }

        /// <summary>
        /// Only DMR3, LE and Other are mapped. Any other IPProgramSystemType value returns an empty
        /// string.
        /// </summary>
        public static string ToResourceString(this IPProgramSystemType uiSystemType)
        {
            switch (uiSystemType)
            {
                case IPProgramSystemType.DMR3:
                    return Resources.RMC_IPProgramSystem_DMR3;
                case IPProgramSystemType.LE:
                    return Resources.RMC_IPProgramSystem_LE;
                case IPProgramSystemType.Other:
                    return Resources.RMC_IPProgramSystem_Other;
            }
            return string.Empty;
        }
        /// <summary>
        /// Provides a resource string from a AstroSystemSubType? enum value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToResourceString(this AstroSystemSubType? value)
        {
            // A null value skips the switch and returns an empty string, the same result an
            // unmapped member gives, so callers cannot tell "not set" from "unknown" by the text.
            // The cast below is reached only after the null check, so it always has a value to
            // unwrap.
            if (value != null)
            {
                switch ((AstroSystemSubType)value)
                {
                    case AstroSystemSubType.Astro:
                        return Resources.AstroSubSystemType_Astro;
                    case AstroSystemSubType.MASTRCBasic:
                        return Resources.AstroSubSystemType_MDC;
                    case AstroSystemSubType.OPERAExpress:
                        return Resources.AstroSubSystemType_DVRS;
                    case AstroSystemSubType.TypeII:
                        return Resources.AstroSubSystemType_TypeII;
                    case AstroSystemSubType.Astro25:
                        return Resources.AstroSubSystemType_Astro25;
                    case AstroSystemSubType.QuantarCell2:
                        return Resources.AstroSubSystemType_QCII;
                }
            }
            return string.Empty;           
        }

        /// <summary>
        /// Provides a resource string from a AstroSystemType? enum value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToResourceString(this AstroSystemType? value)
        {
            // Null handling matches the sub-type overload above: null and any unmapped member both
            // return an empty string.
            if (value != null)
            {
                switch ((AstroSystemType)value)
                {
                    case AstroSystemType.Trunking:
                        return Resources.AstroSystemType_Trunking;
                    case AstroSystemType.Conventional:
                        return Resources.AstroSystemType_Conventional;
                    case AstroSystemType.BroadbandOnly:
                        return Resources.AstroSystemType_BroadbandOnly;
                    case AstroSystemType.ConventionalBroadband:
                        return Resources.AstroSystemType_ConventionalBroadband;
                    case AstroSystemType.TrunkingBroadband:
                        return Resources.AstroSystemType_TrunkingBroadband;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Provides a resource string from a JobType enum value
        /// </summary>
        /// <param name="jobType"></param>
        /// <returns></returns>
        public static string ToResourceString(this JobType jobType)
        {
            // This is the largest mapping, one text per job type. Most texts come from Resources,
            // a few come from RFResourceRepository.PCRRFResources, and Write is the only case
            // whose result depends on runtime state. A job type with no case returns an empty
            // string, so a missing entry appears as a blank job name rather than an exception.
            switch (jobType)
            {
                case JobType.Read:
                    return Resources.JobType_Read;
                case JobType.Write:
                    // For Write, the method reads the global RuntimeInfo.PACIdentifier on every
                    // call. For the two identifiers tested here it returns the plain write text;
                    // for any other identifier it returns the text for a write without switchover.
                    // The same Write job can therefore be labelled differently under different
                    // runtime identifiers, and the label follows the identifier's value at the
                    // time of the call.
                    if (RuntimeInfo.PACIdentifier == PACIdentifier.TELTERA ||
                        RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO)
                    {
                        return Resources.JobType_Write;
                    }
                    else
                    {
                        return Resources.JobType_WriteNoSwitchover;
                    }
                    
                // These two switchover jobs have their own texts and do not depend on the
                // identifier tested for Write.
                case JobType.WriteAndSwitchover:
                    return Resources.JobType_WriteAndSwitchover;
                case JobType.Switchover:
                    return Resources.JobType_Switchover;
                case JobType.FactoryReset:
                    return Resources.JobType_FactoryReset;
                case JobType.AutoAdd:
                    return Resources.JobType_AutoAdd;
                case JobType.ImportRadio:
                    return Resources.JobType_ImportRadio;
                case JobType.DeleteRadios:
                    return Resources.JobType_DeleteRadios;
                case JobType.CompleteRadio:
                    return Resources.JobType_CompleteRadio;
                case JobType.SelectTemplate:
                    return Resources.JobType_SelectTemplate;
                case JobType.SelectConfiguration:
                    return Resources.JobType_SelectConfiguration;
                case JobType.DeleteTemplate:
                    return Resources.JobType_DeleteTemplate;
                case JobType.DeleteKeys:
                    return Resources.JobType_DeleteKeys;
                case JobType.ImportLanguagePacks:
                    return Resources.JobType_ImportLanguagePacks;
                case JobType.DeleteConfiguration:
                    return Resources.JobType_DeleteConfiguration;
                case JobType.DeleteSetTelePort:
                    return Resources.JobType_DeleteSetTelePort;
                case JobType.DeletePackage:
                    return Resources.JobType_DeletePackage;
                case JobType.ImportFirmwarePacks:
                    return Resources.JobType_ImportFirmwarePacks;
                case JobType.ImportVAPackage:
                    return Resources.JobType_ImportVAPackage;
                case JobType.ImportCACertificatesPackage:
                    return Resources.JobType_ImportCACertificatesPackage;
                case JobType.ImportTTSPackage:
                    return Resources.JobType_ImportTTSPackage;
                case JobType.ImportBSPackage:
                    // These two import jobs take their texts from
                    // RFResourceRepository.PCRRFResources rather than Resources, so their
                    // translations are maintained in that repository.
                    return RFResourceRepository.PCRRFResources.JobType_ImportBSPackage;
                case JobType.ImportWOCPackage:
                    return RFResourceRepository.PCRRFResources.JobType_ImportWOCPackage;
                case JobType.ImportTemplates:
                    return Resources.JobType_ImportTemplates;
                case JobType.ApplyMVO:
                    return Resources.JobType_ApplyMVO;
                case JobType.ApplyTemplate:
                    return Resources.JobType_ApplyTemplate;
                case JobType.ApplyConfiguration:
                    return Resources.JobType_ApplyConfiguration;
                case JobType.DiscardCodeplugChanges:
                    return Resources.JobType_DiscardCodeplugChanges;
                case JobType.UpgradeRadio:
                    return Resources.JobType_UpgradeRadio;
                case JobType.ImportRadioFromCSV:
                    return Resources.JobType_ImportRadioFromCSV;
                case JobType.ImportCertificates:
                    return Resources.JobType_ImportCertificates;
                case JobType.ScheduleJob:
                    return Resources.JobType_ScheduleJob;
                case JobType.MoveDevices:
                    return Resources.JobType_MoveDevices;
                case JobType.Flashport:
                    return Resources.JobType_Flashport;
                case JobType.ImportCSV:
                    return Resources.JobType_ImportCSV;
                case JobType.UpgradeFirmware:
                    return Resources.JobType_UpgradeFirmware;
                case JobType.UpgradeLanguagePack:
                    return Resources.JobType_UpgradeLanguagePack;
                case JobType.SelectLanguagePack:
                    return Resources.JobType_SelectLanguagePack;
                case JobType.SubmitLicenseAssignment:
                    return Resources.JobType_SubmitLicenseAssignment;
                case JobType.RecoverRadioLicense:
                    return Resources.JobType_RecoverRadioLicense;
                case JobType.RecoverAppLicense:
                    return Resources.JobType_RecoverAppLicense;
                case JobType.RestoreRadioLicense:
                    return Resources.JobType_RestoreRadioLicense;
                case JobType.RecoverCMSCLicense:
                    return Resources.JobType_RecoverCMSCLicense;
                case JobType.RestoreCMSCLicense:
                    return Resources.JobType_RestoreCMSCLicense;
                case JobType.SubmitAppLicense:
                    return Resources.JobType_SubmitAppLicense;
                case JobType.SubmitAppLicenseFile:
                    return Resources.JobType_SubmitAppLicenseFile;
                case JobType.CancelJob:
                    return Resources.JobType_CancelJob;
                case JobType.UpdateRadio:
                    return Resources.JobType_UpdateRadio;
                case JobType.CopyConfiguration:
                    return Resources.JobType_CopyConfiguration;
                case JobType.ImportConfiguration:
                    return Resources.JobType_ImportConfiguration;
                case JobType.ExportConfiguration:
                    return Resources.JobType_ExportConfiguration;
                case JobType.PackageManagerImportPackages:
                    // From here on, several job types read entries that do not carry the JobType_
                    // prefix, such as the RMC_PM_ package-manager texts. Editing those entries
                    // changes these job labels.
                    return Resources.RMC_PM_ImportPackages;


                case JobType.DeleteTELTERAShortcut:
                    return Resources.JobType_DeleteTELTERAShortcut;

                case JobType.DeleteTELTERAApplicationWidget:
                    return Resources.JobType_DeleteTELTERAApplicationWidget;

                case JobType.PackageManagerImportHomeSets:
                    return Resources.RMC_PM_ImportHomeSets;
                case JobType.PackageManagerImportApps:
                    return Resources.RMC_PM_ImportApps;
                case JobType.PackageManagerImportShortcuts:
                    return Resources.RMC_PM_ImportShortcuts;
                case JobType.PackageManagerImportWidgets:
                    return Resources.RMC_PM_ImportWidgets;

                case JobType.SelectTELTERAFirmware:
                    return Resources.JobType_SelectFirmware;
                    
                case JobType.AssignTELTERAPassword:
                    return Resources.JobType_AddTELTERAPassword;
                case JobType.DeleteTELTERAPasswordBatchJob:
                    return Resources.DeleteTELTERAPasswordBatchJob;
                case JobType.ChangeTELTERAPasswordIDBatchJob:
                    return Resources.ChangeTELTERAPasswordIDBatchJob;
                case JobType.ChangeTELTERAPasswordValueBatchJob:
                    return Resources.ChangeTELTERAPasswordValueBatchJob;

                case JobType.SelectTELTERAProvisioning:
                    return Resources.JobType_SelectProvisioningPackage;
                    
                case JobType.SelectTELTERAHomeSetJob:
                    return Resources.JobType_SelectHomeSet;

                case JobType.DeleteJobContainer:
                    return Resources.JobType_DeleteJobContainer;
               
                case JobType.MoveQueries:
                    return Resources.JobType_MoveQueries;
                case JobType.DeleteQueries:
                    return Resources.JobType_DeleteQueries;
                // UnAssigned has an explicit text, so an unassigned job shows that label instead
                // of falling through to the empty-string default.
                case JobType.UnAssigned:
                    return Resources.JobType_UnAssigned;
                    
                case JobType.UpgradeCodeplugVersion:
                    return Resources.JobType_UpgradeCodeplugVersion;

                case JobType.CreateNewHomeSet:
                    return Resources.JobType_NewTELTERAHomeSet;
                case JobType.DuplicateHomeSet:
                    return Resources.JobType_DuplicateTELTERAHomeSet;
                case JobType.ExportEverestHomeSet:
                    return Resources.JobType_ExportTELTERAHomeSet;
                case JobType.SaveAsEverestHomeSetPackage:
                    return Resources.JobType_SaveAsTELTERAHomeSetPackage;
                case JobType.SaveHomeSetPackage:
                    return Resources.JobType_SaveTELTERAHomeSetPackage;

                // Most migration job types read entries named after the migration itself rather
                // than JobType_ entries.
                case JobType.GroupMigration:
                    return Resources.GroupMigration;
                case JobType.CodeplugMigration:
                    return Resources.JobType_CodeplugMigration;
                case JobType.VAMigration:
                    return Resources.VAMigration;
                case JobType.CACertificatesMigration:
                    return Resources.CACertificatesMigration;
                case JobType.LPMigration:
                    return Resources.LPMigration;
                case JobType.TTSMigration:
                    return Resources.PCRTTSMigration;
                case JobType.KeyMigration:
                    return Resources.MatrixKeyMigration;
                case JobType.FWMigration:
                    return Resources.FWMigration;
                case JobType.RadioMigration:
                    return Resources.RadioMigration;
                case JobType.JobMigration:
                    return Resources.JobMigration;
                case JobType.ScheduleMigrationJob:
                    return Resources.ScheduleMigrationJob;
                case JobType.DevCapMigration:
                    return Resources.DeviceCapabilityMigration;

                case JobType.SelectPBBAPKApplicationJob:
                    return Resources.SelectApkApplicationJobName;
                case JobType.SelectTELTERACertificateJob:
                    return Resources.SelectTELTERACertificateJobName;
                case JobType.TemplateMigration:
                    return Resources.TemplateMigration;
                case JobType.ApplyTemplateToRadio:
                    return Resources.ApplyTemplateToRadio;
                    
                case JobType.SelectPBBAPKApplication:
                    return Resources.JobType_SelectPBBAPKApplication;
                
                case JobType.UpdateTELTERAHomeSet:
                    return Resources.JobType_UpdateHomeSet;
                    
                case JobType.RadioConversion:
                    return Resources.JobType_Radio_Conversion;
                case JobType.TemplateConversion:
                    return Resources.JobType_Template_Conversion;

                case JobType.DeleteIPProgramSystem :
                    return Resources.JobType_DeleteSystems ;
                case JobType.ApplyIPProgramSystem:
                    return Resources.JobType_ApplyIPProgramSystem;
                case JobType.DeleteSACRecords:
                    return Resources.JobType_DeleteSACRecord;
                case JobType.AddTGSARecords:
                    return Resources.JobType_AddTGSARecords;
                case JobType.DeleteTGSARecords:
                    return Resources.JobType_DeleteTGSARecords;
                case JobType.EditSACRecords:
                    return Resources.JobType_EditSACRecord;
                case JobType.EditTGSARecords:
                    return Resources.JobType_EditTGSARecord;
                case JobType.AppMigration:
                    return Resources.JobType_AppMigration;
                case JobType.FirmwareMigration:
                    return Resources.JobType_FirmwareMigration;
                case JobType.ProvisioningMigration:
                    return Resources.JobType_ProvisioningMigration;
                case JobType.TELTERAPasswordMigration:
                    return Resources.JobType_TELTERAPasswordMigration;
                case JobType.HomeSetMigration:
                    return Resources.JobType_HomeSetMigration;
                case JobType.TELTERALicenseMigration:
                    return Resources.JobType_TELTERALicenseMigration;
                case JobType.CodeplugApplicationPairMigration:
                    return Resources.JobType_CodeplugApplicationPairMigration;
                case JobType.ImportSiSeries:
                    return Resources.JobType_ImportSiSeries;
                case JobType.ImportWhiteList:
                    return Resources.JobType_ImportWhiteList;

                case JobType.TELTERAFusionCfgMigration:
                    return Resources.JobType_TELTERAFusionCfgMigration;
                case JobType.TELTERAFusionWifiMigration:
                    return Resources.JobType_TELTERAFusionWifiMigration;
                case JobType.TELTERAFusionApplyToRadioMigration:
                    return Resources.JobType_TELTERAFusionApplyToRadioMigration;

                case JobType.ImportSimpleTouch:
                    return Resources.JobType_ImportSimpleTouch;
                case JobType.ImportAPNList:
                    return Resources.JobType_ImportAPNList;
                case JobType.SyncRead:
                    return Resources.JobType_SyncRead;
                case JobType.CodeplugConversion:
                    return Resources.CodeplugConversion;
                case JobType.ExportDevicePublicKeys:
                    return Resources.General_ExportDevicePublicKeys;
                case JobType.DeleteRmWidePermissions:
                    return Resources.JobType_DeleteRmWidePermissions;
                case JobType.DeleteRadioPermissions:
                    return Resources.JobType_DeleteRadioPermissions;
                case JobType.AddRadioPermissions:
                    return Resources.JobType_AddRadioPermissions;
                case JobType.DeleteShareableSetPermissions:
                    return Resources.JobType_DeleteShareableSetPermissions;
                case JobType.AddShareableSetPermissions:
                    return Resources.JobType_AddShareableSetPermissions;
                case JobType.DeleteConfigurationPermissions:
                    return Resources.JobType_DeleteConfigurationPermissions;
                case JobType.AddConfigurationPermissions:
                    return Resources.JobType_AddConfigurationPermissions;
                    
            }
            // This is the fallback for any job type without a case above.
            return string.Empty;
        }

        /// <summary>
        /// Provides a resource string from a PreferLevel enum value
        /// </summary>
        /// <param name="preferenceLevel"></param>
        /// <returns></returns>
        public static string ToResourceString(this PreferLevel preferenceLevel)
        {
            // The four priority lists map in order to the level texts 1 to 4. For example,
            // ThirdPriorityList returns RMC_Model_SiteList_PreferredLevel3. Any other value
            // returns an empty string.
            switch (preferenceLevel)
            {
                case PreferLevel.FirstPriorityList:
                    return Resources.RMC_Model_SiteList_PreferredLevel1;

                case PreferLevel.SecondPriorityList:
                    return Resources.RMC_Model_SiteList_PreferredLevel2;

                case PreferLevel.ThirdPriorityList:
                    return Resources.RMC_Model_SiteList_PreferredLevel3;

                case PreferLevel.FourthPriorityList:
                    return Resources.RMC_Model_SiteList_PreferredLevel4;
            }
            return string.Empty;
        }

        /// <summary>
        /// Provides a resource string from a PcrSystemSubType? enum value
        /// </summary>
        /// <param name="subSystemType"></param>
        /// <returns></returns>
        public static string ToResourceString(this PcrSystemSubType? subSystemType)
        {
            // Unlike the other nullable overloads, null and unmapped members here return the
            // literal "..." placeholder instead of an empty string. The three texts come from
            // RFResourceRepository.RFResources.
            if(subSystemType!=null)
            {
                switch ((PcrSystemSubType)subSystemType)
                {
                    case PcrSystemSubType.NON_EMERALD:
                        return RFResourceRepository.RFResources.NONMSIDMR3;
                    case PcrSystemSubType.DMR_EMERALD:
                        return RFResourceRepository.RFResources.DMREMERALD;
                    case PcrSystemSubType.PCC:
                        return RFResourceRepository.RFResources.PCCEMERALD;
                }
            }

            return "...";
        }
        
        /// <summary>
        /// Provides a resource string from a PcrSystemSubType enum value
        /// </summary>
        /// <param name="subSystemType"></param>
        /// <returns></returns>
        public static string ToResourceString(this PcrSystemSubType subSystemType)
        {
            // This is the non-nullable counterpart of the overload above, with the same three
            // cases and the same "..." fallback. Both switches must change together when a
            // sub-type is added.
            switch (subSystemType)
            {
                case PcrSystemSubType.NON_EMERALD:
                    return RFResourceRepository.RFResources.NONMSIDMR3;
                case PcrSystemSubType.DMR_EMERALD:
                    return RFResourceRepository.RFResources.DMREMERALD;
                case PcrSystemSubType.PCC:
                    return RFResourceRepository.RFResources.PCCEMERALD;
            }

            return "...";
        }

        /// <summary>
        /// Delegates to the KeyTypeAndResouceConverter dictionary instead of using a switch. A
        /// KeyType without an entry there throws KeyNotFoundException rather than returning an
        /// empty string, and the text returned is the one captured when that converter was created.
        /// </summary>
        public static string ToResourceString(this KeyType systemKeyType)
        {
            return KeyTypeAndResouceConverter.GetResouce(systemKeyType);
        }

        /// <summary>
        /// Three access levels have texts: Full maps to the unlimited entry, and FullWithoutWP maps
        /// to its variant. Any other value returns an empty string.
        /// </summary>
        public static string ToResourceString(this KeyAccessLevelType systemKeyAccess)
        {
            switch (systemKeyAccess)
            {
                case KeyAccessLevelType.Limited:
                    return Resources.ASTRO_ASKAccess_LIMITED_ACC;
                case KeyAccessLevelType.Full:
                    return Resources.ASTRO_ASKAccess_UNLM_ACC;
                case KeyAccessLevelType.FullWithoutWP:
                    return Resources.ASTRO_ASKAccess_UNLM_ACC_WITHOUT_WP;
            }
            return string.Empty;

        }

        /// <summary>
        /// Provides resource from DataMiningQueryType enum
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string ToResourceString(this DataMiningQueryType type)
        {
            // Returns the same three texts as DataMiningQueryTypeConverter.GetResouce, with two
            // differences. An unmapped value gives an empty string here, whereas the converter
            // throws. This method also reads Resources on every call, while the converter uses
            // texts stored once.
            switch (type)
            {
                case DataMiningQueryType.Configuration:
                    return Resources.DataMiningQueryType_Configuration;
                case DataMiningQueryType.Radio:
                    return Resources.DataMiningQueryType_Radio;
                case DataMiningQueryType.RadioSet:
                    return Resources.DataMiningQueryType_Set;
            }
            return string.Empty;
        }

        /// <summary>
        /// Pairs with ConvertToRegion: that method recognises exactly the texts returned here, so a
        /// change on either side must be mirrored on the other. Unmapped regions return an empty
        /// string.
        /// </summary>
        public static string ToResourceString(this RegionName region)
        {
            switch (region)
            {
                case RegionName.NA:
                    return Resources.Region_NA;
                case RegionName.EMEA:
                    return Resources.Region_EMEA;
                case RegionName.LA:
                    return Resources.Region_LA;
                case RegionName.AS:
                    return Resources.Region_AS;
            }
            return string.Empty;
        }

        /// <summary>
        /// Pairs with ConvertToFirmwareRegion. NA and ROW are the only regions with texts, and
        /// anything else returns an empty string.
        /// </summary>
        public static string ToResourceString(this FirmwareRegion firmwareRegion)
        {
            switch (firmwareRegion)
            {
                case FirmwareRegion.NA:
                    return RFResourceRepository.PCRRFResources.FirmwareRegion_NA;
                case FirmwareRegion.ROW:
                    return RFResourceRepository.PCRRFResources.FirmwareRegion_ROW;
            }
            return string.Empty;
        }

        /// <summary>
        /// Treats the nullable mode as a yes/no flag. Only FirmwareMode.On returns the yes text;
        /// Off, null and any other value return the no text. The lifted == comparison is false for
        /// null, which is why no separate null check is needed.
        /// </summary>
        public static string ToResourceString(this FirmwareMode? firmwareMode)
        {
            if (firmwareMode == FirmwareMode.On)
            {
                return RFResourceRepository.PCRRFResources.Telephony_Support_Yes;
            }
            return RFResourceRepository.PCRRFResources.Telephony_Support_No;
        }

        /// <summary>
        /// Null or an unmapped release type returns an empty string. Base and Feature read
        /// RFResourceRepository.ASTRORFResources, the same properties ConvertToTargetReleaseType
        /// compares against.
        /// </summary>
        public static string ToResourceString(this TargetReleaseType? targetReleaseType)
        {
            if (targetReleaseType!=null)
            {
                switch ((TargetReleaseType)targetReleaseType)
                {
                    case TargetReleaseType.Base:
                        return RFResourceRepository.ASTRORFResources.TargetReleaseType_Base;
                    case TargetReleaseType.Feature:
                        return RFResourceRepository.ASTRORFResources.TargetReleaseType_Feat;
                } 
            }
            return string.Empty;
        }

        /// <summary>
        /// Unlike most overloads here, an unmapped policy falls back to the None text rather than
        /// an empty string, so an unknown value is displayed as None. ConvertToCheckforPassword
        /// reads that text back as PCRPasswordPolicy.None.
        /// </summary>
        public static string ToResourceString(this PCRPasswordPolicy CFP) 
        {
            switch (CFP)
            {
                case PCRPasswordPolicy.None:
                    return Resources.CFP_None;
                case PCRPasswordPolicy.Read:
                    return Resources.CFP_Read;
                case PCRPasswordPolicy.ReadWrite:
                    return Resources.CFP_ReadWrite;
            }
            return Resources.CFP_None;
        }

        /// <summary>
        /// Treats the policy as a set of flags and lists the text of each flag present, always in
        /// the order Read, Write, Open, separated by commas. For example, Read combined with Open
        /// yields the Read text, a comma and the Open text; Write is skipped because its bit is
        /// absent.
        /// </summary>
        public static string ToResourceString(this ASTROPasswordPolicy astroPasswordPolicy)
        {
            // Each appended text is followed by this separator, and the final TrimEnd strips the
            // one left at the end. No space is inserted after a comma.
            const char SEPCHAR = ',';
            StringBuilder astroPasswordStringBuilder = new StringBuilder();
            // A flag counts as present when masking leaves a positive value. Combined values are
            // therefore tested bit by bit rather than compared for equality.
            if ((astroPasswordPolicy & ASTROPasswordPolicy.Read) > 0)
            {
                astroPasswordStringBuilder.Append(Resources.ASTROPassword_Read);
                astroPasswordStringBuilder.Append(SEPCHAR);
            }

            if ((astroPasswordPolicy & ASTROPasswordPolicy.Write) > 0)
            {
                astroPasswordStringBuilder.Append(Resources.ASTROPassword_Write);
                astroPasswordStringBuilder.Append(SEPCHAR);
            }

            if ((astroPasswordPolicy & ASTROPasswordPolicy.Open) > 0)
            {
                astroPasswordStringBuilder.Append(Resources.ASTROPassword_Open);
                astroPasswordStringBuilder.Append(SEPCHAR);
            }

            // The None text is appended only when the whole value equals ASTROPasswordPolicy.None,
            // tested by equality rather than by masking. A value that has none of the three tested
            // bits and does not equal None produces an empty string.
            if (astroPasswordPolicy == ASTROPasswordPolicy.None)
            {
                astroPasswordStringBuilder.Append(Resources.ASTROPassword_None);
                astroPasswordStringBuilder.Append(SEPCHAR);
            }
            // TrimEnd removes every trailing comma, dropping the separator after the last text.
            // When nothing was appended, the result is an empty string.
            return astroPasswordStringBuilder.ToString().TrimEnd(SEPCHAR);
        }

        /// <summary>
        /// Reverses ToResourceString(PCRPasswordPolicy). The == operator on strings is an ordinal,
        /// case-sensitive match, so only the exact texts from Resources are recognised. ReadWrite
        /// is tested before Read, and null or any other text returns None, the same default the
        /// forward method uses.
        /// </summary>
        public static PCRPasswordPolicy ConvertToCheckforPassword(string CFPString)
        {
            if (CFPString == Resources.CFP_ReadWrite)
            {
                return PCRPasswordPolicy.ReadWrite;
            }
            if (CFPString == Resources.CFP_Read)
            {
                return PCRPasswordPolicy.Read;
            }
            return PCRPasswordPolicy.None;
        }

        /// <summary>
        /// Reverses ToResourceString(RegionName) with exact, case-sensitive comparisons, checking
        /// AS, LA, EMEA and NA in turn. When the string matches none of the four texts, including a
        /// null input, the result is null, and callers must handle that case.
        /// </summary>
        public static RegionName? ConvertToRegion(string regionString)
        {
            RegionName? region = null ;
            if (regionString == Resources.Region_AS)
            {
                region = RegionName.AS;
            }
            else if (regionString == Resources.Region_LA)
            {
                region = RegionName.LA;
            }
            else if (regionString == Resources.Region_EMEA)
            {
                region = RegionName.EMEA;
            }
            else if (regionString == Resources.Region_NA)
            {
                region = RegionName.NA;
            }
            return region;
        }

        /// <summary>
        /// Reverses ToResourceString(FirmwareRegion) with exact, case-sensitive comparisons.
        /// Unmatched input returns null rather than a default region.
        /// </summary>
        public static FirmwareRegion? ConvertToFirmwareRegion(string firmwareRegion)
        {
            FirmwareRegion? fwRegion = null;
            if (firmwareRegion == RFResourceRepository.PCRRFResources.FirmwareRegion_NA)
            {
                fwRegion = FirmwareRegion.NA;
            }
            else if (firmwareRegion == RFResourceRepository.PCRRFResources.FirmwareRegion_ROW)
            {
                fwRegion = FirmwareRegion.ROW;
            }
            return fwRegion;
        }

        /// <summary>
        /// Reverses ToResourceString(FirmwareMode?), but not as a full round trip. The forward
        /// method turns null into the no text, which this method reads back as Off, so a null mode
        /// becomes FirmwareMode.Off after converting to text and back. Unrecognised text returns
        /// null.
        /// </summary>
        public static FirmwareMode? ConvertToFirmwareMode(string firmwareMode)
        {
            FirmwareMode? fwMode = null;
            if (firmwareMode == RFResourceRepository.PCRRFResources.Telephony_Support_No)
            {
                fwMode = FirmwareMode.Off;
            }
            else if (firmwareMode == RFResourceRepository.PCRRFResources.Telephony_Support_Yes)
            {
                fwMode = FirmwareMode.On;
            }
            return fwMode;
        }

        /// <summary>
        /// Reverses ToResourceString(TargetReleaseType?) by comparing against the same two
        /// properties. Unmatched text returns null.
        /// </summary>
        public static TargetReleaseType? ConvertToTargetReleaseType(string targetReleaseType)
        {
            TargetReleaseType? releaseType = null;
            if (targetReleaseType == RFResourceRepository.ASTRORFResources.TargetReleaseType_Base)
            {
                releaseType = TargetReleaseType.Base;
            }
            else if (targetReleaseType == RFResourceRepository.ASTRORFResources.TargetReleaseType_Feat)
            {
                releaseType = TargetReleaseType.Feature;
            }
            return releaseType;
        }

        /// <summary>
        /// Five device types have texts. Any other value returns the "..." placeholder, as the
        /// PcrSystemSubType overloads do.
        /// </summary>
        public static string ToResourceString(this SACDeviceType sacDeviceType)
        {
            switch (sacDeviceType)
            {
                case SACDeviceType.FenvazaDevice:
                    return Resources.RMC_SACRecord_PRITATRODEVICE;
                case SACDeviceType.NonPritatroRadio:
                    return Resources.RMC_SACRecord_NONPRITATRORADIO;
                case SACDeviceType.Console:
                    return Resources.RMC_SACRecord_CONSOLE;
                case SACDeviceType.VoiceGateway:
                    return Resources.RMC_SACRecord_VOICEGATEWAY;
                case SACDeviceType.DataGateway:
                    return Resources.RMC_SACRecord_DATAGATEWAY;
            }
            return "...";
        }

        /// <summary>
        /// Provides a two-way lookup between KeyType and its display text, built once inside a
        /// private singleton. Instance field initialisers run before the constructor body, so the
        /// dictionary already exists when the constructor adds its five pairs.
        /// </summary>
        public class KeyTypeAndResouceConverter
        {
            private KeyTypeAndResouceConverter()
            {
                // Dictionary.Add throws ArgumentException on a repeated key, so each KeyType can
                // be added only once. An exception here would surface as a
                // TypeInitializationException the first time the class is used.
                KeyTypeAndResoucePair.Add(KeyType.Advanced_Conv_System_Key,Resources.ASTRO_ASKType_ADVANCED_CONV_SYSTEM_KEY);
                KeyTypeAndResoucePair.Add(KeyType.Advanced_System_Key,Resources.ASTRO_ASKType_ADVANCED_SYSTEM_KEY);
                KeyTypeAndResoucePair.Add(KeyType.Advanced_WACN_Key,Resources.ASTRO_ASKType_ADVANCED_WACN_KEY);
                KeyTypeAndResoucePair.Add(KeyType.Undefined_Key,Resources.ASTRO_ASKType_UNDEFINED_KEY);
                KeyTypeAndResoucePair.Add(KeyType.None,Resources.ASTRO_ASKType_None);
            }
            /// <summary>
            /// The static initialiser creates this instance when the type is first used. The
            /// resource texts are read at that moment and kept for the rest of the process, so the
            /// dictionary does not follow any later change in what Resources returns.
            /// </summary>
            private static readonly KeyTypeAndResouceConverter instance = new KeyTypeAndResouceConverter();
            /// <summary>
            /// Uses the indexer, so a KeyType not among the five added pairs throws
            /// KeyNotFoundException.
            /// </summary>
            public static string GetResouce(KeyType keyType)
            {
                return instance.KeyTypeAndResoucePair[keyType];
            }

            /// <summary>
            /// Performs a linear search over the pairs with a case-insensitive ordinal match on the
            /// text. When nothing matches, FirstOrDefault returns a default pair whose Key is
            /// default(KeyType), the value whose underlying number is zero. Callers cannot tell
            /// that result from a genuine match on such a member.
            /// </summary>
            public static KeyType GetKeyType(string resouce)
            {
                return instance.KeyTypeAndResoucePair.FirstOrDefault(q => string.Equals(q.Value,resouce,StringComparison.OrdinalIgnoreCase)).Key;
            }

            /// <summary>
            /// Only the constructor fills this dictionary. The readonly modifier fixes the
            /// reference, not the dictionary's contents.
            /// </summary>
            private readonly Dictionary<KeyType, string> KeyTypeAndResoucePair = new Dictionary<KeyType, string>();
        }


        /// <summary>
        /// Convert the AndOr enum into Language independent string representations
        /// </summary>
        public class DataMiningAndORConverter
        {
            /// <summary>
            /// The constructor below fills this dictionary. None is stored with string.Empty as its
            /// text, so GetResouce(AndOR.None) returns an empty string.
            /// </summary>
            readonly Dictionary<AndOR, string> andORAndResoucePair = new Dictionary<AndOR, string>();

            /// <summary>
            /// Runs once, through the static instance field at the end of the class.
            /// </summary>
            private DataMiningAndORConverter()
            {
                andORAndResoucePair.Add(AndOR.AND, Resources.DataMiningAndOR_And);
                andORAndResoucePair.Add(AndOR.OR, Resources.DataMiningAndOR_Or);
                andORAndResoucePair.Add(AndOR.None, string.Empty);
            }

            public static string GetResouce(AndOR andOr)
            {
                // Indexer lookup: any AndOR value not added in the constructor throws
                // KeyNotFoundException.
                return instance.andORAndResoucePair[andOr];
            }

            public static AndOR GetAndOR(string resouce)
            {
                // Case-insensitive reverse search over the three pairs. A string that matches no
                // text returns default(AndOR) rather than throwing.
                return instance.andORAndResoucePair.FirstOrDefault(q => string.Equals(q.Value, resouce, StringComparison.OrdinalIgnoreCase)).Key;
            }

            /// <summary>
            /// Although it is declared after the methods, this static readonly field is initialised
            /// when the type is first used, before any of the static methods above run.
            /// </summary>
            private readonly static DataMiningAndORConverter instance = new DataMiningAndORConverter();
        }

    	/// <summary>
        /// Convert the DMQueryType enum into Language independent string representations
        /// </summary>
       public class DataMiningQueryTypeConverter
        {
            /// <summary>
            /// Holds three pairs with the same texts that ToResourceString(DataMiningQueryType)
            /// returns, read once at construction.
            /// </summary>
            readonly Dictionary<DataMiningQueryType, string> _queryTypeAndResoucePair = new Dictionary<DataMiningQueryType, string>();

            private DataMiningQueryTypeConverter()
            {
                _queryTypeAndResoucePair.Add(DataMiningQueryType.Configuration, Resources.DataMiningQueryType_Configuration);
                _queryTypeAndResoucePair.Add(DataMiningQueryType.Radio, Resources.DataMiningQueryType_Radio);
                _queryTypeAndResoucePair.Add(DataMiningQueryType.RadioSet, Resources.DataMiningQueryType_Set);
            }

            public static string GetResouce(DataMiningQueryType queryType)
            {
                // Throws KeyNotFoundException for a query type without an entry, whereas the
                // switch-based ToResourceString returns an empty string for it.
                return instance._queryTypeAndResoucePair[queryType];
            }

            public static DataMiningQueryType GetQueryType(string resouce)
            {
                // Case-insensitive reverse lookup. Unmatched text returns
                // default(DataMiningQueryType).
                return instance._queryTypeAndResoucePair.FirstOrDefault(q => string.Equals(q.Value, resouce, StringComparison.OrdinalIgnoreCase)).Key;
            }

            private readonly static DataMiningQueryTypeConverter instance = new DataMiningQueryTypeConverter();
        }

        /// <summary>
        /// Follows the same private-singleton pattern as the data-mining converters, mapping the
        /// two button bar modes to their texts in both directions.
        /// </summary>
        public class ButtonBarModeConverter
        {
            readonly Dictionary<ButtonBarModeEnum , string> ButtonBarModeAndResoucePair = new Dictionary<ButtonBarModeEnum, string>();

            private ButtonBarModeConverter()
            {
                ButtonBarModeAndResoucePair.Add(ButtonBarModeEnum.IconMode, Resources.RMC_ButtonBarMode_IconMode);
                ButtonBarModeAndResoucePair.Add(ButtonBarModeEnum.TextMode, Resources.RMC_ButtonBarMode_TextMode);
            }

            public static string GetResouce(ButtonBarModeEnum mode)
            {
                return instance.ButtonBarModeAndResoucePair[mode];
            }

            /// <summary>
            /// Returns a ButtonBarModeEnum: the mode whose text matches case-insensitively, or
            /// default(ButtonBarModeEnum) when none does.
            /// </summary>
            public static ButtonBarModeEnum GetQueryType(string resouce)
            {
                return instance.ButtonBarModeAndResoucePair.FirstOrDefault(q => string.Equals(q.Value, resouce, StringComparison.OrdinalIgnoreCase)).Key;
            }

            private readonly static ButtonBarModeConverter instance = new ButtonBarModeConverter();
        }

        /// <summary>
        /// Convert the Operator enum into Language independent string representations
        /// </summary>
        public class DataMiningOperatorConverter
        {
            /// <summary>
            /// Holds eight comparison operators with their texts, filled once by the constructor.
            /// </summary>
            readonly Dictionary<Operator, string> _operatorAndResoucePair = new Dictionary<Operator, string>();

            private DataMiningOperatorConverter()
            {
                _operatorAndResoucePair.Add(Operator.LessThan, Resources.Operator_LessThan);
                _operatorAndResoucePair.Add(Operator.LessEqual, Resources.Operator_LessEqual);
                _operatorAndResoucePair.Add(Operator.Equal, Resources.Operator_Equal);
                _operatorAndResoucePair.Add(Operator.MoreEqual, Resources.Operator_MoreEqual);
                _operatorAndResoucePair.Add(Operator.MoreThan, Resources.Operator_MoreThan);
                _operatorAndResoucePair.Add(Operator.Unequal, Resources.Operator_Unequal);
                _operatorAndResoucePair.Add(Operator.Contains, Resources.Operator_Contains);
                _operatorAndResoucePair.Add(Operator.NotContains, Resources.Operator_NotContains);
            }

            public static string GetResouce(Operator dataMiningOperator)
            {
                // Throws KeyNotFoundException for an operator not among the eight added in the
                // constructor.
                return instance._operatorAndResoucePair[dataMiningOperator];
            }

            public static Operator GetOperator(string resouce)
            {
                // Case-insensitive reverse lookup, so text that differs only in letter case still
                // resolves. Unmatched text returns default(Operator), and if two operator texts
                // were equal ignoring case, the first pair enumerated would win.
                return instance._operatorAndResoucePair.FirstOrDefault(q => string.Equals(q.Value, resouce, StringComparison.OrdinalIgnoreCase)).Key;
            }

            

            /// <summary>
            /// Initialised when the type is first used; the operator texts are captured at that
            /// point and not re-read.
            /// </summary>
            private readonly static DataMiningOperatorConverter instance = new DataMiningOperatorConverter();
        }
    }
}
