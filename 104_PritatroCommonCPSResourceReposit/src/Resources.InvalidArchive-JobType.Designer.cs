namespace Pritatro.CommonCPS.ResourceRepository
{
    public partial class Resources
    {
        public static string InvalidArchivePassword
        {
            get
            {
                return ResourceManager.GetString("InvalidArchivePassword", resourceCulture);
            }
        }

        public static string InvalidArgument
        {
            get
            {
                return ResourceManager.GetString("InvalidArgument", resourceCulture);
            }
        }

        public static string InvalidArgumentType
        {
            get
            {
                return ResourceManager.GetString("InvalidArgumentType", resourceCulture);
            }
        }

        public static string InvalidAstroRadiosForWriteTips
        {
            get
            {
                return ResourceManager.GetString("InvalidAstroRadiosForWriteTips", resourceCulture);
            }
        }

        public static string InvalidCRC
        {
            get
            {
                return ResourceManager.GetString("InvalidCRC", resourceCulture);
            }
        }

        public static string InvalidDataLength
        {
            get
            {
                return ResourceManager.GetString("InvalidDataLength", resourceCulture);
            }
        }

        public static string InvalidDerivedKey
        {
            get
            {
                return ResourceManager.GetString("InvalidDerivedKey", resourceCulture);
            }
        }

        public static string InvalidFileVersion
        {
            get
            {
                return ResourceManager.GetString("InvalidFileVersion", resourceCulture);
            }
        }

        public static string InvalidIPAddress
        {
            get
            {
                return ResourceManager.GetString("InvalidIPAddress", resourceCulture);
            }
        }

        public static string InvalidModeUnkill
        {
            get
            {
                return ResourceManager.GetString("InvalidModeUnkill", resourceCulture);
            }
        }

        public static string InvalidMovingToSelectedDevice
        {
            get
            {
                return ResourceManager.GetString("InvalidMovingToSelectedDevice", resourceCulture);
            }
        }

        public static string InvalidProductFamilyMetadata
        {
            get
            {
                return ResourceManager.GetString("InvalidProductFamilyMetadata", resourceCulture);
            }
        }

        public static string InvalidProperty
        {
            get
            {
                return ResourceManager.GetString("InvalidProperty", resourceCulture);
            }
        }

        public static string INVALIDPUBLICKEY
        {
            get
            {
                return ResourceManager.GetString("INVALIDPUBLICKEY", resourceCulture);
            }
        }

        public static string InvalidRadioIdentifiersForOTAP
        {
            get
            {
                return ResourceManager.GetString("InvalidRadioIdentifiersForOTAP", resourceCulture);
            }
        }

        public static string InvalidRadios_NoValidRadios
        {
            get
            {
                return ResourceManager.GetString("InvalidRadios_NoValidRadios", resourceCulture);
            }
        }

        public static string InvalidRadios_Title
        {
            get
            {
                return ResourceManager.GetString("InvalidRadios_Title", resourceCulture);
            }
        }

        public static string InvalidRadiosForAstroReadTips
        {
            get
            {
                return ResourceManager.GetString("InvalidRadiosForAstroReadTips", resourceCulture);
            }
        }

        public static string InvalidRadiosForAstroWriteTips
        {
            get
            {
                return ResourceManager.GetString("InvalidRadiosForAstroWriteTips", resourceCulture);
            }
        }

        public static string InvalidRadiosForJobScheduleTips
        {
            get
            {
                return ResourceManager.GetString("InvalidRadiosForJobScheduleTips", resourceCulture);
            }
        }

        public static string InvalidRadiosFormTips
        {
            get
            {
                return ResourceManager.GetString("InvalidRadiosFormTips", resourceCulture);
            }
        }

        public static string InvalidRadiosForOTAP
        {
            get
            {
                return ResourceManager.GetString("InvalidRadiosForOTAP", resourceCulture);
            }
        }

        public static string InvalidRadiosForReadTips
        {
            get
            {
                return ResourceManager.GetString("InvalidRadiosForReadTips", resourceCulture);
            }
        }

        public static string InvalidRadiosForSwitchoverTips
        {
            get
            {
                return ResourceManager.GetString("InvalidRadiosForSwitchoverTips", resourceCulture);
            }
        }

        public static string InvalidRadiosForWriteTips
        {
            get
            {
                return ResourceManager.GetString("InvalidRadiosForWriteTips", resourceCulture);
            }
        }

        public static string InvalidRadiosPendingJobForJobScheduleTips
        {
            get
            {
                return ResourceManager.GetString("InvalidRadiosPendingJobForJobScheduleTips", resourceCulture);
            }
        }

        public static string InvalidRaidosFormTitle
        {
            get
            {
                return ResourceManager.GetString("InvalidRaidosFormTitle", resourceCulture);
            }
        }

        public static string InvalidRcmpBroadcastMsgSize
        {
            get
            {
                return ResourceManager.GetString("InvalidRcmpBroadcastMsgSize", resourceCulture);
            }
        }

        public static string InvalidRCMPParameter
        {
            get
            {
                return ResourceManager.GetString("InvalidRCMPParameter", resourceCulture);
            }
        }

        public static string InvalidRcmpReplySize
        {
            get
            {
                return ResourceManager.GetString("InvalidRcmpReplySize", resourceCulture);
            }
        }

        public static string InvalidRegisterDigitalToSelectedDevice
        {
            get
            {
                return ResourceManager.GetString("InvalidRegisterDigitalToSelectedDevice", resourceCulture);
            }
        }

        public static string InvalidReplyOpcode
        {
            get
            {
                return ResourceManager.GetString("InvalidReplyOpcode", resourceCulture);
            }
        }

        public static string InvalidSessionID
        {
            get
            {
                return ResourceManager.GetString("InvalidSessionID", resourceCulture);
            }
        }

        public static string InvalidSrecordData
        {
            get
            {
                return ResourceManager.GetString("InvalidSrecordData", resourceCulture);
            }
        }

        public static string InvalidSrecordFile
        {
            get
            {
                return ResourceManager.GetString("InvalidSrecordFile", resourceCulture);
            }
        }

        public static string IP_BluetoothSubPeerNotSameSubset
        {
            get
            {
                return ResourceManager.GetString("IP_BluetoothSubPeerNotSameSubset", resourceCulture);
            }
        }

        public static string IP_Missing
        {
            get
            {
                return ResourceManager.GetString("IP_Missing", resourceCulture);
            }
        }

        public static string IP_NoStartZero
        {
            get
            {
                return ResourceManager.GetString("IP_NoStartZero", resourceCulture);
            }
        }

        public static string IP_NotProperClassAFormat
        {
            get
            {
                return ResourceManager.GetString("IP_NotProperClassAFormat", resourceCulture);
            }
        }

        public static string IP_NotProperClassBFormat
        {
            get
            {
                return ResourceManager.GetString("IP_NotProperClassBFormat", resourceCulture);
            }
        }

        public static string IP_NotProperClassCFormat
        {
            get
            {
                return ResourceManager.GetString("IP_NotProperClassCFormat", resourceCulture);
            }
        }

        public static string IP_NotProperFormat
        {
            get
            {
                return ResourceManager.GetString("IP_NotProperFormat", resourceCulture);
            }
        }

        public static string IP_SubPeerNotSameSubset
        {
            get
            {
                return ResourceManager.GetString("IP_SubPeerNotSameSubset", resourceCulture);
            }
        }

        public static string IPFirstPart_NotProperNumber
        {
            get
            {
                return ResourceManager.GetString("IPFirstPart_NotProperNumber", resourceCulture);
            }
        }

        public static string IPProgramSystem_Alias
        {
            get
            {
                return ResourceManager.GetString("IPProgramSystem_Alias", resourceCulture);
            }
        }

        public static string IPProgramSystem_AuthenticationKey
        {
            get
            {
                return ResourceManager.GetString("IPProgramSystem_AuthenticationKey", resourceCulture);
            }
        }

        public static string IPProgramSystem_CMSSIP
        {
            get
            {
                return ResourceManager.GetString("IPProgramSystem_CMSSIP", resourceCulture);
            }
        }

        public static string IPProgramSystem_IP
        {
            get
            {
                return ResourceManager.GetString("IPProgramSystem_IP", resourceCulture);
            }
        }

        public static string IPProgramSystem_MasterIP
        {
            get
            {
                return ResourceManager.GetString("IPProgramSystem_MasterIP", resourceCulture);
            }
        }

        public static string IPProgramSystem_NetworkID
        {
            get
            {
                return ResourceManager.GetString("IPProgramSystem_NetworkID", resourceCulture);
            }
        }

        public static string IPProgramSystem_Port
        {
            get
            {
                return ResourceManager.GetString("IPProgramSystem_Port", resourceCulture);
            }
        }

        public static string IPProgramSystem_Type
        {
            get
            {
                return ResourceManager.GetString("IPProgramSystem_Type", resourceCulture);
            }
        }

        public static string ISHUnlockFailure
        {
            get
            {
                return ResourceManager.GetString("ISHUnlockFailure", resourceCulture);
            }
        }

        public static string issue_Accessing_Attached_iButton
        {
            get
            {
                return ResourceManager.GetString("issue_Accessing_Attached_iButton", resourceCulture);
            }
        }

        public static string ItemsCompleted
        {
            get
            {
                return ResourceManager.GetString("ItemsCompleted", resourceCulture);
            }
        }

        public static string Job_Information
        {
            get
            {
                return ResourceManager.GetString("Job_Information", resourceCulture);
            }
        }

        public static string Job_Name
        {
            get
            {
                return ResourceManager.GetString("Job_Name", resourceCulture);
            }
        }

        public static string Job_View
        {
            get
            {
                return ResourceManager.GetString("Job_View", resourceCulture);
            }
        }

        public static string JobContainerName_AutoAdd
        {
            get
            {
                return ResourceManager.GetString("JobContainerName_AutoAdd", resourceCulture);
            }
        }

        public static string JobContainerName_AutoRead
        {
            get
            {
                return ResourceManager.GetString("JobContainerName_AutoRead", resourceCulture);
            }
        }

        public static string JobDialog_ConnectionMethod
        {
            get
            {
                return ResourceManager.GetString("JobDialog_ConnectionMethod", resourceCulture);
            }
        }

        public static string JobDialog_JobContainerName
        {
            get
            {
                return ResourceManager.GetString("JobDialog_JobContainerName", resourceCulture);
            }
        }

        public static string JobDialog_JobType
        {
            get
            {
                return ResourceManager.GetString("JobDialog_JobType", resourceCulture);
            }
        }

        public static string JobDialog_Schedule
        {
            get
            {
                return ResourceManager.GetString("JobDialog_Schedule", resourceCulture);
            }
        }

        public static string JobHistory_Codeplug_Version
        {
            get
            {
                return ResourceManager.GetString("JobHistory_Codeplug_Version", resourceCulture);
            }
        }

        public static string JobHistory_CpgFileName
        {
            get
            {
                return ResourceManager.GetString("JobHistory_CpgFileName", resourceCulture);
            }
        }

        public static string JobHistory_ExecutedDate
        {
            get
            {
                return ResourceManager.GetString("JobHistory_ExecutedDate", resourceCulture);
            }
        }

        public static string JobHistory_Firmware_SW_Version
        {
            get
            {
                return ResourceManager.GetString("JobHistory_Firmware_SW_Version", resourceCulture);
            }
        }

        public static string JobHistory_JobSession
        {
            get
            {
                return ResourceManager.GetString("JobHistory_JobSession", resourceCulture);
            }
        }

        public static string JobHistory_JobType
        {
            get
            {
                return ResourceManager.GetString("JobHistory_JobType", resourceCulture);
            }
        }

        public static string JobHistory_NoJobs
        {
            get
            {
                return ResourceManager.GetString("JobHistory_NoJobs", resourceCulture);
            }
        }

        public static string JobHistory_Status
        {
            get
            {
                return ResourceManager.GetString("JobHistory_Status", resourceCulture);
            }
        }

        public static string JobHistory_Template_CPG_Version
        {
            get
            {
                return ResourceManager.GetString("JobHistory_Template_CPG_Version", resourceCulture);
            }
        }

        public static string JobHistory_Template_SW_Version
        {
            get
            {
                return ResourceManager.GetString("JobHistory_Template_SW_Version", resourceCulture);
            }
        }

        public static string JobHistory_Template_Used
        {
            get
            {
                return ResourceManager.GetString("JobHistory_Template_Used", resourceCulture);
            }
        }

        public static string JobInfoManagerImpl_addJobInfo_1
        {
            get
            {
                return ResourceManager.GetString("JobInfoManagerImpl_addJobInfo_1", resourceCulture);
            }
        }

        public static string JobInfoManagerImpl_addJobInfo_2
        {
            get
            {
                return ResourceManager.GetString("JobInfoManagerImpl_addJobInfo_2", resourceCulture);
            }
        }

        public static string JobInfoManagerImpl_addJobInfo_3
        {
            get
            {
                return ResourceManager.GetString("JobInfoManagerImpl_addJobInfo_3", resourceCulture);
            }
        }

        public static string JobInfoManagerImpl_addJobInfo_4
        {
            get
            {
                return ResourceManager.GetString("JobInfoManagerImpl_addJobInfo_4", resourceCulture);
            }
        }

        public static string JobInfoManagerImpl_addJobInfo_jobAlreadyExists
        {
            get
            {
                return ResourceManager.GetString("JobInfoManagerImpl_addJobInfo_jobAlreadyExists", resourceCulture);
            }
        }

        public static string JobInfoManagerImpl_removeJobInfo_1
        {
            get
            {
                return ResourceManager.GetString("JobInfoManagerImpl_removeJobInfo_1", resourceCulture);
            }
        }

        public static string JobInfoManagerImpl_removeJobInfo_2
        {
            get
            {
                return ResourceManager.GetString("JobInfoManagerImpl_removeJobInfo_2", resourceCulture);
            }
        }

        public static string JobMigration
        {
            get
            {
                return ResourceManager.GetString("JobMigration", resourceCulture);
            }
        }

        public static string JobName_Restore
        {
            get
            {
                return ResourceManager.GetString("JobName_Restore", resourceCulture);
            }
        }

        public static string Jobs_Pending_Can_Not_Selected
        {
            get
            {
                return ResourceManager.GetString("Jobs_Pending_Can_Not_Selected", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_ArchivePasswordMismatch
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_ArchivePasswordMismatch", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_AuthorizationError
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_AuthorizationError", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_DeviceConfiguredForOnPrem
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_DeviceConfiguredForOnPrem", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_DeviceInterruptedByOnPrem
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_DeviceInterruptedByOnPrem", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_DeviceOutOfSync
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_DeviceOutOfSync", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_DeviceOutOfSyncDueToFactoryReset
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_DeviceOutOfSyncDueToFactoryReset", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_DeviceUploadedNewPkiMaterial
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_DeviceUploadedNewPkiMaterial", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_DownloadFailed
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_DownloadFailed", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_FirmwareNotFound
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_FirmwareNotFound", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_InstallationFailed
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_InstallationFailed", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_JobDescriptorError
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_JobDescriptorError", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_None
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_None", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_PackageGenerationFailed
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_PackageGenerationFailed", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_RadioIsInhibited
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_RadioIsInhibited", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_RadioPasswordMismatch
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_RadioPasswordMismatch", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_RadioPaswordUpdateFailure
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_RadioPaswordUpdateFailure", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_ReadConfigurationFailed
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_ReadConfigurationFailed", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_SecondaryCodeplugActivated
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_SecondaryCodeplugActivated", resourceCulture);
            }
        }

        public static string JobServiceFailedJobReason_UploadConfigurationFailed
        {
            get
            {
                return ResourceManager.GetString("JobServiceFailedJobReason_UploadConfigurationFailed", resourceCulture);
            }
        }

        public static string JobType_AddConfigurationPermissions
        {
            get
            {
                return ResourceManager.GetString("JobType_AddConfigurationPermissions", resourceCulture);
            }
        }

        public static string JobType_AddTELTERAPassword
        {
            get
            {
                return ResourceManager.GetString("JobType_AddTELTERAPassword", resourceCulture);
            }
        }

        public static string JobType_AddRadioPermissions
        {
            get
            {
                return ResourceManager.GetString("JobType_AddRadioPermissions", resourceCulture);
            }
        }

        public static string JobType_AddShareableSetPermissions
        {
            get
            {
                return ResourceManager.GetString("JobType_AddShareableSetPermissions", resourceCulture);
            }
        }

        public static string JobType_AddTGSARecords
        {
            get
            {
                return ResourceManager.GetString("JobType_AddTGSARecords", resourceCulture);
            }
        }

        public static string JobType_Apply_FleetMap_Template
        {
            get
            {
                return ResourceManager.GetString("JobType_Apply_FleetMap_Template", resourceCulture);
            }
        }

        public static string JobType_Apply_Network_Template
        {
            get
            {
                return ResourceManager.GetString("JobType_Apply_Network_Template", resourceCulture);
            }
        }

        public static string JobType_ApplyConfiguration
        {
            get
            {
                return ResourceManager.GetString("JobType_ApplyConfiguration", resourceCulture);
            }
        }

        public static string JobType_ApplyIPProgramSystem
        {
            get
            {
                return ResourceManager.GetString("JobType_ApplyIPProgramSystem", resourceCulture);
            }
        }

        public static string JobType_ApplyMVO
        {
            get
            {
                return ResourceManager.GetString("JobType_ApplyMVO", resourceCulture);
            }
        }

        public static string JobType_ApplyTemplate
        {
            get
            {
                return ResourceManager.GetString("JobType_ApplyTemplate", resourceCulture);
            }
        }

        public static string JobType_AppMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_AppMigration", resourceCulture);
            }
        }

        public static string JobType_ARSSuppression
        {
            get
            {
                return ResourceManager.GetString("JobType_ARSSuppression", resourceCulture);
            }
        }

        public static string JobType_AutoAdd
        {
            get
            {
                return ResourceManager.GetString("JobType_AutoAdd", resourceCulture);
            }
        }

        public static string JobType_Backup_CP
        {
            get
            {
                return ResourceManager.GetString("JobType_Backup_CP", resourceCulture);
            }
        }

        public static string JobType_CancelJob
        {
            get
            {
                return ResourceManager.GetString("JobType_CancelJob", resourceCulture);
            }
        }

        public static string JobType_CodeplugApplicationPairMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_CodeplugApplicationPairMigration", resourceCulture);
            }
        }

        public static string JobType_CodeplugMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_CodeplugMigration", resourceCulture);
            }
        }

        public static string JobType_CompleteRadio
        {
            get
            {
                return ResourceManager.GetString("JobType_CompleteRadio", resourceCulture);
            }
        }

        public static string JobType_CopyConfiguration
        {
            get
            {
                return ResourceManager.GetString("JobType_CopyConfiguration", resourceCulture);
            }
        }

        public static string JobType_DeleteConfiguration
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteConfiguration", resourceCulture);
            }
        }

        public static string JobType_DeleteConfigurationPermissions
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteConfigurationPermissions", resourceCulture);
            }
        }

        public static string JobType_DeleteJobContainer
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteJobContainer", resourceCulture);
            }
        }

        public static string JobType_DeleteKeys
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteKeys", resourceCulture);
            }
        }

        public static string JobType_DeletePackage
        {
            get
            {
                return ResourceManager.GetString("JobType_DeletePackage", resourceCulture);
            }
        }

        public static string JobType_DeleteTELTERAApplicationWidget
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteTELTERAApplicationWidget", resourceCulture);
            }
        }

        public static string JobType_DeleteTELTERAShortcut
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteTELTERAShortcut", resourceCulture);
            }
        }

        public static string JobType_DeleteQueries
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteQueries", resourceCulture);
            }
        }

        public static string JobType_DeleteRadioPermissions
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteRadioPermissions", resourceCulture);
            }
        }

        public static string JobType_DeleteRadios
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteRadios", resourceCulture);
            }
        }

        public static string JobType_DeleteRmWidePermissions
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteRmWidePermissions", resourceCulture);
            }
        }

        public static string JobType_DeleteSACRecord
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteSACRecord", resourceCulture);
            }
        }

        public static string JobType_DeleteSetTelePort
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteSetTelePort", resourceCulture);
            }
        }

        public static string JobType_DeleteShareableSetPermissions
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteShareableSetPermissions", resourceCulture);
            }
        }

        public static string JobType_DeleteSystems
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteSystems", resourceCulture);
            }
        }

        public static string JobType_DeleteTemplate
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteTemplate", resourceCulture);
            }
        }

        public static string JobType_DeleteTGSARecords
        {
            get
            {
                return ResourceManager.GetString("JobType_DeleteTGSARecords", resourceCulture);
            }
        }

        public static string JobType_DiscardCodeplugChanges
        {
            get
            {
                return ResourceManager.GetString("JobType_DiscardCodeplugChanges", resourceCulture);
            }
        }

        public static string JobType_DuplicateTELTERAHomeSet
        {
            get
            {
                return ResourceManager.GetString("JobType_DuplicateTELTERAHomeSet", resourceCulture);
            }
        }

        public static string JobType_EditSACRecord
        {
            get
            {
                return ResourceManager.GetString("JobType_EditSACRecord", resourceCulture);
            }
        }

        public static string JobType_EditTGSARecord
        {
            get
            {
                return ResourceManager.GetString("JobType_EditTGSARecord", resourceCulture);
            }
        }

        public static string JobType_ExportConfiguration
        {
            get
            {
                return ResourceManager.GetString("JobType_ExportConfiguration", resourceCulture);
            }
        }

        public static string JobType_ExportTELTERAHomeSet
        {
            get
            {
                return ResourceManager.GetString("JobType_ExportTELTERAHomeSet", resourceCulture);
            }
        }

        public static string JobType_FactoryReset
        {
            get
            {
                return ResourceManager.GetString("JobType_FactoryReset", resourceCulture);
            }
        }

        public static string JobType_Features
        {
            get
            {
                return ResourceManager.GetString("JobType_Features", resourceCulture);
            }
        }

        public static string JobType_FirmwareMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_FirmwareMigration", resourceCulture);
            }
        }

        public static string JobType_Flashport
        {
            get
            {
                return ResourceManager.GetString("JobType_Flashport", resourceCulture);
            }
        }

        public static string JobType_HomeSetMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_HomeSetMigration", resourceCulture);
            }
        }

        public static string JobType_ImportAPNList
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportAPNList", resourceCulture);
            }
        }

        public static string JobType_ImportCACertificatesPackage
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportCACertificatesPackage", resourceCulture);
            }
        }

        public static string JobType_ImportCertificates
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportCertificates", resourceCulture);
            }
        }

        public static string JobType_ImportConfiguration
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportConfiguration", resourceCulture);
            }
        }

        public static string JobType_ImportCSV
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportCSV", resourceCulture);
            }
        }

        public static string JobType_ImportFirmwarePacks
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportFirmwarePacks", resourceCulture);
            }
        }

        public static string JobType_ImportLanguagePacks
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportLanguagePacks", resourceCulture);
            }
        }

        public static string JobType_ImportTELTERAHomeSets
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportTELTERAHomeSets", resourceCulture);
            }
        }

        public static string JobType_ImportTELTERAProvisioningPackages
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportTELTERAProvisioningPackages", resourceCulture);
            }
        }

        public static string JobType_ImportRadio
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportRadio", resourceCulture);
            }
        }

        public static string JobType_ImportRadioFromCSV
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportRadioFromCSV", resourceCulture);
            }
        }

        public static string JobType_ImportSimpleTouch
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportSimpleTouch", resourceCulture);
            }
        }

        public static string JobType_ImportSiSeries
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportSiSeries", resourceCulture);
            }
        }

        public static string JobType_ImportTemplates
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportTemplates", resourceCulture);
            }
        }

        public static string JobType_ImportTTSPackage
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportTTSPackage", resourceCulture);
            }
        }

        public static string JobType_ImportVAPackage
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportVAPackage", resourceCulture);
            }
        }

        public static string JobType_ImportWhiteList
        {
            get
            {
                return ResourceManager.GetString("JobType_ImportWhiteList", resourceCulture);
            }
        }

        public static string JobType_MoveDevices
        {
            get
            {
                return ResourceManager.GetString("JobType_MoveDevices", resourceCulture);
            }
        }

        public static string JobType_MoveQueries
        {
            get
            {
                return ResourceManager.GetString("JobType_MoveQueries", resourceCulture);
            }
        }

        public static string JobType_NewTELTERAHomeSet
        {
            get
            {
                return ResourceManager.GetString("JobType_NewTELTERAHomeSet", resourceCulture);
            }
        }

        public static string JobType_NoSwithover
        {
            get
            {
                return ResourceManager.GetString("JobType_NoSwithover", resourceCulture);
            }
        }

        public static string JobType_TELTERAFusionApplyToRadioMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_TELTERAFusionApplyToRadioMigration", resourceCulture);
            }
        }

        public static string JobType_TELTERAFusionCfgMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_TELTERAFusionCfgMigration", resourceCulture);
            }
        }

        public static string JobType_TELTERAFusionWifiMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_TELTERAFusionWifiMigration", resourceCulture);
            }
        }

        public static string JobType_TELTERALicenseMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_TELTERALicenseMigration", resourceCulture);
            }
        }

        public static string JobType_TELTERAPasswordMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_TELTERAPasswordMigration", resourceCulture);
            }
        }

        public static string JobType_TELTERAServerMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_TELTERAServerMigration", resourceCulture);
            }
        }

        public static string JobType_ProvisioningMigration
        {
            get
            {
                return ResourceManager.GetString("JobType_ProvisioningMigration", resourceCulture);
            }
        }

        public static string JobType_Radio_Conversion
        {
            get
            {
                return ResourceManager.GetString("JobType_Radio_Conversion", resourceCulture);
            }
        }

        public static string JobType_Read
        {
            get
            {
                return ResourceManager.GetString("JobType_Read", resourceCulture);
            }
        }

        public static string JobType_RecoverAppLicense
        {
            get
            {
                return ResourceManager.GetString("JobType_RecoverAppLicense", resourceCulture);
            }
        }

        public static string JobType_RecoverCMSCLicense
        {
            get
            {
                return ResourceManager.GetString("JobType_RecoverCMSCLicense", resourceCulture);
            }
        }

        public static string JobType_RecoverRadioLicense
        {
            get
            {
                return ResourceManager.GetString("JobType_RecoverRadioLicense", resourceCulture);
            }
        }

        public static string JobType_Recovery
        {
            get
            {
                return ResourceManager.GetString("JobType_Recovery", resourceCulture);
            }
        }

        public static string JobType_Recovery_FP
        {
            get
            {
                return ResourceManager.GetString("JobType_Recovery_FP", resourceCulture);
            }
        }

        public static string JobType_Restore
        {
            get
            {
                return ResourceManager.GetString("JobType_Restore", resourceCulture);
            }
        }

        public static string JobType_RestoreCMSCLicense
        {
            get
            {
                return ResourceManager.GetString("JobType_RestoreCMSCLicense", resourceCulture);
            }
        }

        public static string JobType_RestoreRadioLicense
        {
            get
            {
                return ResourceManager.GetString("JobType_RestoreRadioLicense", resourceCulture);
            }
        }

        public static string JobType_SaveAsTELTERAHomeSetPackage
        {
            get
            {
                return ResourceManager.GetString("JobType_SaveAsTELTERAHomeSetPackage", resourceCulture);
            }
        }

        public static string JobType_SaveTELTERAHomeSetPackage
        {
            get
            {
                return ResourceManager.GetString("JobType_SaveTELTERAHomeSetPackage", resourceCulture);
            }
        }

        public static string JobType_ScheduleJob
        {
            get
            {
                return ResourceManager.GetString("JobType_ScheduleJob", resourceCulture);
            }
        }

        public static string JobType_SelectConfiguration
        {
            get
            {
                return ResourceManager.GetString("JobType_SelectConfiguration", resourceCulture);
            }
        }

        public static string JobType_SelectFirmware
        {
            get
            {
                return ResourceManager.GetString("JobType_SelectFirmware", resourceCulture);
            }
        }

        public static string JobType_SelectHomeSet
        {
            get
            {
                return ResourceManager.GetString("JobType_SelectHomeSet", resourceCulture);
            }
        }

        public static string JobType_SelectLanguagePack
        {
            get
            {
                return ResourceManager.GetString("JobType_SelectLanguagePack", resourceCulture);
            }
        }

        public static string JobType_SelectPBBAPKApplication
        {
            get
            {
                return ResourceManager.GetString("JobType_SelectPBBAPKApplication", resourceCulture);
            }
        }

        public static string JobType_SelectProvisioningPackage
        {
            get
            {
                return ResourceManager.GetString("JobType_SelectProvisioningPackage", resourceCulture);
            }
        }
    }
}
