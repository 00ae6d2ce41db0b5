namespace Pritatro.CommonCPS.ResourceRepository
{
    public partial class Resources
    {
        public static string CMDCPS_ERROR_UPDATE_TEMPLATE_NO_FEATURES
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_ERROR_UPDATE_TEMPLATE_NO_FEATURES", resourceCulture);
            }
        }

        public static string CMDCPS_GENERATE_FEATURE_DATA_FAILED
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_GENERATE_FEATURE_DATA_FAILED", resourceCulture);
            }
        }

        public static string CMDCPS_INVALID_ARG_QTY
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_INVALID_ARG_QTY", resourceCulture);
            }
        }

        public static string CMDCPS_INVALID_ARGUMENTS
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_INVALID_ARGUMENTS", resourceCulture);
            }
        }

        public static string CMDCPS_INVALID_ENHPRVCY_KEYVALUE
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_INVALID_ENHPRVCY_KEYVALUE", resourceCulture);
            }
        }

        public static string CMDCPS_INVALID_OP_TAG
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_INVALID_OP_TAG", resourceCulture);
            }
        }

        public static string CMDCPS_INVALID_OTAP_VALUE
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_INVALID_OTAP_VALUE", resourceCulture);
            }
        }

        public static string CMDCPS_INVALID_PBAFILE
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_INVALID_PBAFILE", resourceCulture);
            }
        }

        public static string CMDCPS_INVALID_SYMMETRIC_KEYVALUE
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_INVALID_SYMMETRIC_KEYVALUE", resourceCulture);
            }
        }

        public static string CMDCPS_MIN_NUMBER_OF_ARGS
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_MIN_NUMBER_OF_ARGS", resourceCulture);
            }
        }

        public static string CMDCPS_NON_CRUNCHER
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_NON_CRUNCHER", resourceCulture);
            }
        }

        public static string CMDCPS_POPULATE_COLUMNS_FAILED
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_POPULATE_COLUMNS_FAILED", resourceCulture);
            }
        }

        public static string CMDCPS_RADIO_NEED_UPGRADE
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_RADIO_NEED_UPGRADE", resourceCulture);
            }
        }

        public static string CMDCPS_READ_ARCHIVE_FAILED
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_READ_ARCHIVE_FAILED", resourceCulture);
            }
        }

        public static string CMDCPS_READ_PBA_FAILED
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_READ_PBA_FAILED", resourceCulture);
            }
        }

        public static string CMDCPS_SAVE_ARCHIVE_FAILED
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_SAVE_ARCHIVE_FAILED", resourceCulture);
            }
        }

        public static string CMDCPS_TEMPLATE_INVALID
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_TEMPLATE_INVALID", resourceCulture);
            }
        }

        public static string CMDCPS_TEMPLATE_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_TEMPLATE_NOT_EXIST", resourceCulture);
            }
        }

        public static string CMDCPS_UNKNOWN_ERROR
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_UNKNOWN_ERROR", resourceCulture);
            }
        }

        public static string CMDCPS_UPDATE_PBA_FEATURE_FAILED
        {
            get
            {
                return ResourceManager.GetString("CMDCPS_UPDATE_PBA_FEATURE_FAILED", resourceCulture);
            }
        }

        public static string CO_AddDelete800MHzControlChannels
        {
            get
            {
                return ResourceManager.GetString("CO_AddDelete800MHzControlChannels", resourceCulture);
            }
        }

        public static string CO_AddDeleteASTRO25800MHzControlChannels
        {
            get
            {
                return ResourceManager.GetString("CO_AddDeleteASTRO25800MHzControlChannels", resourceCulture);
            }
        }

        public static string CO_AddDeleteASTRO25OBTControlChannels
        {
            get
            {
                return ResourceManager.GetString("CO_AddDeleteASTRO25OBTControlChannels", resourceCulture);
            }
        }

        public static string CO_AddDeleteOBTControlChannels
        {
            get
            {
                return ResourceManager.GetString("CO_AddDeleteOBTControlChannels", resourceCulture);
            }
        }

        public static string CO_AddDeleteTrunkingTalkgroups
        {
            get
            {
                return ResourceManager.GetString("CO_AddDeleteTrunkingTalkgroups", resourceCulture);
            }
        }

        public static string CO_AddTrunkingPersonalities
        {
            get
            {
                return ResourceManager.GetString("CO_AddTrunkingPersonalities", resourceCulture);
            }
        }

        public static string CO_AddTrunkingSystems
        {
            get
            {
                return ResourceManager.GetString("CO_AddTrunkingSystems", resourceCulture);
            }
        }

        public static string CO_EnableCloningOperations
        {
            get
            {
                return ResourceManager.GetString("CO_EnableCloningOperations", resourceCulture);
            }
        }

        public static string CO_WriteProtectRadio
        {
            get
            {
                return ResourceManager.GetString("CO_WriteProtectRadio", resourceCulture);
            }
        }

        public static string CODEPLUG_CONVERSION_FAILED
        {
            get
            {
                return ResourceManager.GetString("CODEPLUG_CONVERSION_FAILED", resourceCulture);
            }
        }

        public static string CODEPLUG_CONVERSION_FLASHCODE_ERROR
        {
            get
            {
                return ResourceManager.GetString("CODEPLUG_CONVERSION_FLASHCODE_ERROR", resourceCulture);
            }
        }

        public static string Codeplug_Field
        {
            get
            {
                return ResourceManager.GetString("Codeplug_Field", resourceCulture);
            }
        }

        public static string Codeplug_Fields
        {
            get
            {
                return ResourceManager.GetString("Codeplug_Fields", resourceCulture);
            }
        }

        public static string Codeplug_Fields_NewTerminology
        {
            get
            {
                return ResourceManager.GetString("Codeplug_Fields_NewTerminology", resourceCulture);
            }
        }

        public static string Codeplug_Functions
        {
            get
            {
                return ResourceManager.GetString("Codeplug_Functions", resourceCulture);
            }
        }

        public static string Codeplug_Functions_NewTerminology
        {
            get
            {
                return ResourceManager.GetString("Codeplug_Functions_NewTerminology", resourceCulture);
            }
        }

        public static string CODEPLUG_UPGRADE_FAILED
        {
            get
            {
                return ResourceManager.GetString("CODEPLUG_UPGRADE_FAILED", resourceCulture);
            }
        }

        public static string CODEPLUG_UPLOAD_FAILED
        {
            get
            {
                return ResourceManager.GetString("CODEPLUG_UPLOAD_FAILED", resourceCulture);
            }
        }

        public static string CodeplugConversion
        {
            get
            {
                return ResourceManager.GetString("CodeplugConversion", resourceCulture);
            }
        }

        public static string CodeplugImport_FileFilter
        {
            get
            {
                return ResourceManager.GetString("CodeplugImport_FileFilter", resourceCulture);
            }
        }

        public static string CodeplugPassword
        {
            get
            {
                return ResourceManager.GetString("CodeplugPassword", resourceCulture);
            }
        }

        public static string CodeplugPasswordForValidate
        {
            get
            {
                return ResourceManager.GetString("CodeplugPasswordForValidate", resourceCulture);
            }
        }

        public static string CodeplugSaveAsDlg_DuplicateNameError
        {
            get
            {
                return ResourceManager.GetString("CodeplugSaveAsDlg_DuplicateNameError", resourceCulture);
            }
        }

        public static string CodeplugSaveAsDlg_EmptyNameError
        {
            get
            {
                return ResourceManager.GetString("CodeplugSaveAsDlg_EmptyNameError", resourceCulture);
            }
        }

        public static string Collaborative_Phase_1
        {
            get
            {
                return ResourceManager.GetString("Collaborative_Phase_1", resourceCulture);
            }
        }

        public static string CommandlineBLL_Argument_Error
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_Argument_Error", resourceCulture);
            }
        }

        public static string CommandlineBLL_Generic_Error
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_Generic_Error", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_Disable_Emergency_Call_Indications_Capable
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_Disable_Emergency_Call_Indications_Capable", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_DVRS_Trunking_Status_ID
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_DVRS_Trunking_Status_ID", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_Emergency_Revert_Capable
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_Emergency_Revert_Capable", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_Expanded_MDC_ID_Capable
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_Expanded_MDC_ID_Capable", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_Extended_UHF_R1_Capable
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_Extended_UHF_R1_Capable", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_ACTIVE_MIC_FOR_PTT_CAPABLE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_ACTIVE_MIC_FOR_PTT_CAPABLE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_ANALOGWIDEBANDDATAPCI
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_ANALOGWIDEBANDDATAPCI", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_APX_SINGLETONE_CAPABLE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_APX_SINGLETONE_CAPABLE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_AUDIBLEEMERGENCYBEACON
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_AUDIBLEEMERGENCYBEACON", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_AUDIBLEEMERGENCYBEACONROUTING
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_AUDIBLEEMERGENCYBEACONROUTING", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_AUDIOENHANCEMENT
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_AUDIOENHANCEMENT", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_CONSOLIDATED_ACTIONS_ENHANCEMENT
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_CONSOLIDATED_ACTIONS_ENHANCEMENT", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_DISABLE_WIND_NOISE_REDUCTION_LEVEL_FOR_ACCESSORIES
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_DISABLE_WIND_NOISE_REDUCTION_LEVEL_FOR_ACCESSORIES", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_DYNAMICZONESCANCAPABILITY
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_DYNAMICZONESCANCAPABILITY", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_EMERGENCY_CALL_ONLY_WITH_HOT_MIC_CAPABLE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_EMERGENCY_CALL_ONLY_WITH_HOT_MIC_CAPABLE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_EMERGENCYCALLTERMINATION
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_EMERGENCYCALLTERMINATION", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_EMERGENCYHOTAUXMICCONFIGURABILITY
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_EMERGENCYHOTAUXMICCONFIGURABILITY", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_ENHANCED_ARS
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_ENHANCED_ARS", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_EXTENDED_700MHZ_RANGE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_EXTENDED_700MHZ_RANGE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_EXTENDED_PL_TONE_SET
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_EXTENDED_PL_TONE_SET", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_FW_COMPARE_WITH_UHF1_TO_480MHZ_EXTENSION
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_FW_COMPARE_WITH_UHF1_TO_480MHZ_EXTENSION", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_INTELLIGENT_PRIORITY_SCAN_CAPABLE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_INTELLIGENT_PRIORITY_SCAN_CAPABLE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_LIMITED_ISSI_DVRS_OPERATION_CAPABLE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_LIMITED_ISSI_DVRS_OPERATION_CAPABLE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_MANDOWNEMERGENCYPROFILECONFIGURABILITY
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_MANDOWNEMERGENCYPROFILECONFIGURABILITY", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_MARITIMERADIOSOFTWARE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_MARITIMERADIOSOFTWARE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_MFKEMERGENCYACCESS
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_MFKEMERGENCYACCESS", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_MOSCADACE3600CAPABLE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_MOSCADACE3600CAPABLE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_O2O3_REMOTE_MOUNT_CONTROL_HEAD_SUPPORT
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_O2O3_REMOTE_MOUNT_CONTROL_HEAD_SUPPORT", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_PASSALARMFILTERCAPABLE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_PASSALARMFILTERCAPABLE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_PERSONNEL_ACCOUNTABILITY_ALERT_CAPABILITY
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_PERSONNEL_ACCOUNTABILITY_ALERT_CAPABILITY", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_RADIOLOCK_EXTENSION_CAPABLE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_RADIOLOCK_EXTENSION_CAPABLE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_TOUCHLESS_KEY_PROVISIONING
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_TOUCHLESS_KEY_PROVISIONING", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_UCL_CONTACTS_LIMITATION_ENHANCEMENT
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_UCL_CONTACTS_LIMITATION_ENHANCEMENT", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_UHF1_480_MHZ_HOPTION_ENABLED
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_UHF1_480_MHZ_HOPTION_ENABLED", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_USER_SELECTABLE_PL_ENHANCEMENT
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_USER_SELECTABLE_PL_ENHANCEMENT", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_WIFI_NOT_SUPPORTED_BY_HARDWARE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_WIFI_NOT_SUPPORTED_BY_HARDWARE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_ID_ZONECLONECAPABLE
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_ID_ZONECLONECAPABLE", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCIValidtor_Ultra_Low_Power_Capable
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCIValidtor_Ultra_Low_Power_Capable", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCR_Insufficient_Memory
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCR_Insufficient_Memory", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCR_Upgrade_Not_Auto_Correct
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCR_Upgrade_Not_Auto_Correct", resourceCulture);
            }
        }

        public static string CommandlineBLL_PCR_Upgrade_Not_Support
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_PCR_Upgrade_Not_Support", resourceCulture);
            }
        }

        public static string CommandlineBLL_SerializeCruncherData_Failed
        {
            get
            {
                return ResourceManager.GetString("CommandlineBLL_SerializeCruncherData_Failed", resourceCulture);
            }
        }

        public static string COMMON_SECURITY_SERIAL_NUMBER_NULL
        {
            get
            {
                return ResourceManager.GetString("COMMON_SECURITY_SERIAL_NUMBER_NULL", resourceCulture);
            }
        }

        public static string CommonFileInvalidCodeplugDataLength
        {
            get
            {
                return ResourceManager.GetString("CommonFileInvalidCodeplugDataLength", resourceCulture);
            }
        }

        public static string CommonFileInvalidCommonFileVersion
        {
            get
            {
                return ResourceManager.GetString("CommonFileInvalidCommonFileVersion", resourceCulture);
            }
        }

        public static string CommonFileInvalidCrc32
        {
            get
            {
                return ResourceManager.GetString("CommonFileInvalidCrc32", resourceCulture);
            }
        }

        public static string CommonFileInvalidFileLength
        {
            get
            {
                return ResourceManager.GetString("CommonFileInvalidFileLength", resourceCulture);
            }
        }

        public static string CommonFileInvalidItemDataLength
        {
            get
            {
                return ResourceManager.GetString("CommonFileInvalidItemDataLength", resourceCulture);
            }
        }

        public static string CommonFileInvalidItemLevelDataLength
        {
            get
            {
                return ResourceManager.GetString("CommonFileInvalidItemLevelDataLength", resourceCulture);
            }
        }

        public static string CommonFileInvalidTypeLevelDataLength
        {
            get
            {
                return ResourceManager.GetString("CommonFileInvalidTypeLevelDataLength", resourceCulture);
            }
        }

        public static string Communication_Astro_CruncherPasswordValidationFails
        {
            get
            {
                return ResourceManager.GetString("Communication_Astro_CruncherPasswordValidationFails", resourceCulture);
            }
        }

        public static string Communication_Astro_CruncherPasswordValidationFailsRadioLocked
        {
            get
            {
                return ResourceManager.GetString("Communication_Astro_CruncherPasswordValidationFailsRadioLocked", resourceCulture);
            }
        }

        public static string Communication_Astro_CruncherPasswordValidationFailsRemainingAttempt
        {
            get
            {
                return ResourceManager.GetString("Communication_Astro_CruncherPasswordValidationFailsRemainingAttempt", resourceCulture);
            }
        }

        public static string Communication_Astro_Firmware_Upgrade_Failed_Radio_Not_In_LTE_Network
        {
            get
            {
                return ResourceManager.GetString("Communication_Astro_Firmware_Upgrade_Failed_Radio_Not_In_LTE_Network", resourceCulture);
            }
        }

        public static string Communication_Compression_FASTLZ_Compress_Failed
        {
            get
            {
                return ResourceManager.GetString("Communication_Compression_FASTLZ_Compress_Failed", resourceCulture);
            }
        }

        public static string Communication_Compression_FASTLZ_Decompress_Failed
        {
            get
            {
                return ResourceManager.GetString("Communication_Compression_FASTLZ_Decompress_Failed", resourceCulture);
            }
        }

        public static string Communication_Compression_LZMA_Compress_Failed
        {
            get
            {
                return ResourceManager.GetString("Communication_Compression_LZMA_Compress_Failed", resourceCulture);
            }
        }

        public static string Communication_Compression_LZMA_Decompress_Failed
        {
            get
            {
                return ResourceManager.GetString("Communication_Compression_LZMA_Decompress_Failed", resourceCulture);
            }
        }

        public static string Communication_NLWrapper_Invalid_Argument
        {
            get
            {
                return ResourceManager.GetString("Communication_NLWrapper_Invalid_Argument", resourceCulture);
            }
        }

        public static string Communication_NLWrapper_InValid_Option
        {
            get
            {
                return ResourceManager.GetString("Communication_NLWrapper_InValid_Option", resourceCulture);
            }
        }

        public static string Communication_NLWrapper_Open_Failed
        {
            get
            {
                return ResourceManager.GetString("Communication_NLWrapper_Open_Failed", resourceCulture);
            }
        }

        public static string Communication_NLWrapper_Send_Fail
        {
            get
            {
                return ResourceManager.GetString("Communication_NLWrapper_Send_Fail", resourceCulture);
            }
        }

        public static string Communication_PasswordValidationFails
        {
            get
            {
                return ResourceManager.GetString("Communication_PasswordValidationFails", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_BackgroundEraseTimeout
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_BackgroundEraseTimeout", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_BatteryLevelLow
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_BatteryLevelLow", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_CloseSession_Fail
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_CloseSession_Fail", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_Commit_Fail
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_Commit_Fail", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_CPVersionVerifyFailed
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_CPVersionVerifyFailed", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_Decrypt_External_Data_Modem_Password_Fail
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_Decrypt_External_Data_Modem_Password_Fail", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_Decrypt_Protected_Zone_Password_Fail
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_Decrypt_Protected_Zone_Password_Fail", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_Decrypt_WiFi_Password_Fail
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_Decrypt_WiFi_Password_Fail", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_Encrypt_External_Data_Modem_Password_Fail
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_Encrypt_External_Data_Modem_Password_Fail", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_Encrypt_Protected_Zone_Password_Fail
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_Encrypt_Protected_Zone_Password_Fail", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_Encrypt_WiFi_Password_Fail
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_Encrypt_WiFi_Password_Fail", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_IshStatusBad
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_IshStatusBad", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_MissingLangManifestFile
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_MissingLangManifestFile", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_ModelNumberMismatch
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_ModelNumberMismatch", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_Standalone_Not_Supported_LMR_OTAP
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_Standalone_Not_Supported_LMR_OTAP", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_TooLongRadioKey
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_TooLongRadioKey", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_UnlockRadioPartitionFailure
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_UnlockRadioPartitionFailure", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Astro_WriteValidationFailure
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Astro_WriteValidationFailure", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Device_Connnection_Info_Missing
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Device_Connnection_Info_Missing", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Digital_FW_Mismatch
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Digital_FW_Mismatch", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_DTP_Fw_Mismatch
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_DTP_Fw_Mismatch", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Failed_PreUpgrade_Preparation
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Failed_PreUpgrade_Preparation", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Flash_Size_Mismatch
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Flash_Size_Mismatch", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_FWDL_Xcmp_SetupCommand_Failed
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_FWDL_Xcmp_SetupCommand_Failed", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_InvalidPSDT
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_InvalidPSDT", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_InvalidUUID
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_InvalidUUID", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_IshReorgFailure
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_IshReorgFailure", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Not_Supported_Radio_Firmware
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Not_Supported_Radio_Firmware", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Pcr_BatteryLevelLow
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Pcr_BatteryLevelLow", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Pcr_DiffWriteNoChange
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Pcr_DiffWriteNoChange", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Pcr_EEPROM_CORRUPT
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Pcr_EEPROM_CORRUPT", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Pcr_GetOBPackFilesFail
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Pcr_GetOBPackFilesFail", resourceCulture);
            }
        }

        public static string Communication_SequenceManager_Pcr_PasswordRetrievalFail
        {
            get
            {
                return ResourceManager.GetString("Communication_SequenceManager_Pcr_PasswordRetrievalFail", resourceCulture);
            }
        }

    }
}
