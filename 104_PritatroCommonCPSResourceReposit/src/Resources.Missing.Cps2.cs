/*
 * Every getter here passes its own name, as a literal, to ResourceManager.GetString together with
 * resourceCulture and returns the result unchanged. The properties cache nothing and no getter
 * formats or checks the text, so any placeholder filling is left to whoever reads it.
 */
namespace Pritatro.CommonCPS.ResourceRepository {
    /// <summary>
    /// Texts of the desktop program's device, archive and licence commands that the generated
    /// resource class lacks, looked up the same way.
    /// </summary>
    public partial class Resources {
        /// <summary>
        /// The literal and the property name are kept identical; only the literal drives the
        /// lookup, so a typo in it changes which entry is read while the property still compiles.
        /// </summary>
        public static string CPS2_New_Application_Fix_Validation_Error {
            get {
                return ResourceManager.GetString("CPS2_New_Application_Fix_Validation_Error", resourceCulture);
            }
        }

        /// <summary>
        /// The CPS2_Open_ texts that follow (configuration, parse, title, successful, validate) are
        /// five independent lookups; nothing ties them into one set, so each key needs its own
        /// entry.
        /// </summary>
        public static string CPS2_Open_Configuration_Progress {
            get {
                return ResourceManager.GetString("CPS2_Open_Configuration_Progress", resourceCulture);
            }
        }

        public static string CPS2_Open_Parse_Progress {
            get {
                return ResourceManager.GetString("CPS2_Open_Parse_Progress", resourceCulture);
            }
        }

        public static string CPS2_Open_Progress_Title {
            get {
                return ResourceManager.GetString("CPS2_Open_Progress_Title", resourceCulture);
            }
        }

        public static string CPS2_Open_Successful {
            get {
                return ResourceManager.GetString("CPS2_Open_Successful", resourceCulture);
            }
        }

        public static string CPS2_Open_Validate_Progress {
            get {
                return ResourceManager.GetString("CPS2_Open_Validate_Progress", resourceCulture);
            }
        }

        /// <summary>
        /// The text is read on every access, so a caller that keeps the returned string keeps the
        /// wording of the culture current at that moment, not later changes.
        /// </summary>
        public static string CPS2_Prepare_Data_Progress {
            get {
                return ResourceManager.GetString("CPS2_Prepare_Data_Progress", resourceCulture);
            }
        }

        public static string CPS2_PreserveRadioIdentity {
            get {
                return ResourceManager.GetString("CPS2_PreserveRadioIdentity", resourceCulture);
            }
        }

        /// <summary>
        /// The read texts use the CPS2_Read_ prefix; the master-password variant is a separate key
        /// with its own entry, not built from CPS2_Read_Successful.
        /// </summary>
        public static string CPS2_Read_Progress_Title {
            get {
                return ResourceManager.GetString("CPS2_Read_Progress_Title", resourceCulture);
            }
        }

        public static string CPS2_Read_Successful {
            get {
                return ResourceManager.GetString("CPS2_Read_Successful", resourceCulture);
            }
        }

        public static string CPS2_Read_Successful_Master_Password {
            get {
                return ResourceManager.GetString("CPS2_Read_Successful_Master_Password", resourceCulture);
            }
        }

        /// <summary>
        /// The recover keys mix spellings (App_Licenses, DeviceLicense, Device_Licenses); each
        /// literal must match its entry exactly as written.
        /// </summary>
        public static string CPS2_Recover_App_Licenses_Progress_Title {
            get {
                return ResourceManager.GetString("CPS2_Recover_App_Licenses_Progress_Title", resourceCulture);
            }
        }

        public static string CPS2_Recover_DeviceLicense_Status {
            get {
                return ResourceManager.GetString("CPS2_Recover_DeviceLicense_Status", resourceCulture);
            }
        }

        public static string CPS2_Recover_DeviceLicense_Successful {
            get {
                return ResourceManager.GetString("CPS2_Recover_DeviceLicense_Successful", resourceCulture);
            }
        }

        public static string CPS2_Recover_Device_Licenses_Title {
            get {
                return ResourceManager.GetString("CPS2_Recover_Device_Licenses_Title", resourceCulture);
            }
        }

        public static string CPS2_Recover_Licenses_Progress {
            get {
                return ResourceManager.GetString("CPS2_Recover_Licenses_Progress", resourceCulture);
            }
        }

        public static string CPS2_Refresh_Config {
            get {
                return ResourceManager.GetString("CPS2_Refresh_Config", resourceCulture);
            }
        }

        /// <summary>
        /// CPS2_Register_AppLicTitle has no underscore before Title, unlike the
        /// CPS2_Register_AppLic_ keys after it; the lookup does not even out that difference.
        /// </summary>
        public static string CPS2_Register_AppLicTitle {
            get {
                return ResourceManager.GetString("CPS2_Register_AppLicTitle", resourceCulture);
            }
        }

        /// <summary>
        /// The seven CPS2_Register_AppLic_ getters from here differ only in the key suffix; a new
        /// one needs both a property and a matching resource entry.
        /// </summary>
        public static string CPS2_Register_AppLic_AlreadyRegistered {
            get {
                return ResourceManager.GetString("CPS2_Register_AppLic_AlreadyRegistered", resourceCulture);
            }
        }

        public static string CPS2_Register_AppLic_Checking {
            get {
                return ResourceManager.GetString("CPS2_Register_AppLic_Checking", resourceCulture);
            }
        }

        public static string CPS2_Register_AppLic_Complete {
            get {
                return ResourceManager.GetString("CPS2_Register_AppLic_Complete", resourceCulture);
            }
        }

        public static string CPS2_Register_AppLic_Fail {
            get {
                return ResourceManager.GetString("CPS2_Register_AppLic_Fail", resourceCulture);
            }
        }

        public static string CPS2_Register_AppLic_Progress {
            get {
                return ResourceManager.GetString("CPS2_Register_AppLic_Progress", resourceCulture);
            }
        }

        public static string CPS2_Register_AppLic_Success {
            get {
                return ResourceManager.GetString("CPS2_Register_AppLic_Success", resourceCulture);
            }
        }

        public static string CPS2_Register_AppLic_Validate {
            get {
                return ResourceManager.GetString("CPS2_Register_AppLic_Validate", resourceCulture);
            }
        }

        /// <summary>
        /// The device registration keys use the CPS2_Register_Device_ prefix, distinct from the
        /// AppLic group above.
        /// </summary>
        public static string CPS2_Register_Device_NotApplicable {
            get {
                return ResourceManager.GetString("CPS2_Register_Device_NotApplicable", resourceCulture);
            }
        }

        public static string CPS2_Register_Device_Progress {
            get {
                return ResourceManager.GetString("CPS2_Register_Device_Progress", resourceCulture);
            }
        }

        public static string CPS2_Register_Device_RegistrationStatus {
            get {
                return ResourceManager.GetString("CPS2_Register_Device_RegistrationStatus", resourceCulture);
            }
        }

        /// <summary>
        /// Returned as stored; the getter neither formats nor trims it.
        /// </summary>
        public static string CPS2_Register_Filter_CapMax_Msg {
            get {
                return ResourceManager.GetString("CPS2_Register_Filter_CapMax_Msg", resourceCulture);
            }
        }

        /// <summary>
        /// CPS2_Registering is its own key, apart from the CPS2_Register_ ones despite the shared
        /// stem.
        /// </summary>
        public static string CPS2_Registering {
            get {
                return ResourceManager.GetString("CPS2_Registering", resourceCulture);
            }
        }

        public static string CPS2_Unpack_Progress {
            get {
                return ResourceManager.GetString("CPS2_Unpack_Progress", resourceCulture);
            }
        }

        /// <summary>
        /// The firmware title and the update progress title are distinct entries, though both use
        /// the CPS2_Update_ prefix.
        /// </summary>
        public static string CPS2_Update_Firmware_Title {
            get {
                return ResourceManager.GetString("CPS2_Update_Firmware_Title", resourceCulture);
            }
        }

        public static string CPS2_Update_Progress_Title {
            get {
                return ResourceManager.GetString("CPS2_Update_Progress_Title", resourceCulture);
            }
        }

        public static string CPS2_Update_Successful {
            get {
                return ResourceManager.GetString("CPS2_Update_Successful", resourceCulture);
            }
        }

        /// <summary>
        /// The write title and write success texts match the read and open ones above in naming
        /// only; no code links them.
        /// </summary>
        public static string CPS2_Write_Progress_Title {
            get {
                return ResourceManager.GetString("CPS2_Write_Progress_Title", resourceCulture);
            }
        }

        public static string CPS2_Write_Successful {
            get {
                return ResourceManager.GetString("CPS2_Write_Successful", resourceCulture);
            }
        }

        /// <summary>
        /// This key has no CPS2_ prefix, so its entry must be stored under exactly
        /// The_Process_Cannot_Access_File.
        /// </summary>
        public static string The_Process_Cannot_Access_File {
            get {
                return ResourceManager.GetString("The_Process_Cannot_Access_File", resourceCulture);
            }
        }

        /// <summary>
        /// A spell check text in this group; its key is looked up like every other here, whichever
        /// feature reads it.
        /// </summary>
        public static string CPS2_SpellCheck_Error_SaveSetBeforeRunning {
            get {
                return ResourceManager.GetString("CPS2_SpellCheck_Error_SaveSetBeforeRunning", resourceCulture);
            }
        }

        /// <summary>
        /// The last lookup here; a new text of this group is added as another getter of the same
        /// shape.
        /// </summary>
        public static string CPS2_Reports_Title {
            get {
                return ResourceManager.GetString("CPS2_Reports_Title", resourceCulture);
            }
        }
    }
}
