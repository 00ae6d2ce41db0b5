/*
 * Each getter returns the text found under the key written as its own name, asking the class's
 * ResourceManager with resourceCulture on every read and caching nothing.
 */
namespace Pritatro.CommonCPS.ResourceRepository {
    /// <summary>
    /// Dialog titles of the desktop program's main window, and the log upload suggestion dialog's
    /// question, that the generated resource class lacks, looked up the same way.
    /// </summary>
    public partial class Resources {
        public static string CPS2_Settings_Title {
            get {
                return ResourceManager.GetString("CPS2_Settings_Title", resourceCulture);
            }
        }

        /// <summary>
        /// CPS2_PreSharedKeys and CPS2_SelectPreSharedKey are two keys, plural and singular, each
        /// with its own entry.
        /// </summary>
        public static string CPS2_PreSharedKeys {
            get {
                return ResourceManager.GetString("CPS2_PreSharedKeys", resourceCulture);
            }
        }

        public static string CPS2_SelectPreSharedKey {
            get {
                return ResourceManager.GetString("CPS2_SelectPreSharedKey", resourceCulture);
            }
        }

        public static string CPS2_Menu_Tools_Protect_Archive {
            get {
                return ResourceManager.GetString("CPS2_Menu_Tools_Protect_Archive", resourceCulture);
            }
        }

        /// <summary>
        /// These licence titles (view app, register app, registered devices) are separate keys from
        /// similar ones in the class, such as CPS2_Register_Device_Licenses_Title.
        /// </summary>
        public static string CPS2_View_App_Licenses_Title {
            get {
                return ResourceManager.GetString("CPS2_View_App_Licenses_Title", resourceCulture);
            }
        }

        public static string CPS2_Register_App_Licenses_Title {
            get {
                return ResourceManager.GetString("CPS2_Register_App_Licenses_Title", resourceCulture);
            }
        }

        public static string CPS2_Registered_Devices_Title {
            get {
                return ResourceManager.GetString("CPS2_Registered_Devices_Title", resourceCulture);
            }
        }

        /// <summary>
        /// Returned as stored, with no formatting by the getter.
        /// </summary>
        public static string CPS2_UploadLogSuggestion {
            get {
                return ResourceManager.GetString("CPS2_UploadLogSuggestion", resourceCulture);
            }
        }
    }
}
