/*
 * Each property here returns the text stored under a key spelled exactly like the property's name,
 * asking the class's ResourceManager with resourceCulture. The getters keep no copy, so every read
 * does a new lookup, and a change of resourceCulture shows at the next read.
 */
namespace Pritatro.CommonCPS.ResourceRepository {
    /// <summary>
    /// Texts of the desktop program's common views (splash, about, settings, DB migration) that the
    /// generated resource class lacks, looked up the same way.
    /// </summary>
    public partial class Resources {
        public static string CPS2_PCR_Main_Title {
            get {
                return ResourceManager.GetString("CPS2_PCR_Main_Title", resourceCulture);
            }
        }

        public static string CPS2_PCR_Product_Name {
            get {
                return ResourceManager.GetString("CPS2_PCR_Product_Name", resourceCulture);
            }
        }

        public static string CPS2Lite_PCR_Main_Title {
            get {
                return ResourceManager.GetString("CPS2Lite_PCR_Main_Title", resourceCulture);
            }
        }

        public static string CPS2_Setting_Apply {
            get {
                return ResourceManager.GetString("CPS2_Setting_Apply", resourceCulture);
            }
        }

        public static string CPS2_Setting_ChangeButtonBar {
            get {
                return ResourceManager.GetString("CPS2_Setting_ChangeButtonBar", resourceCulture);
            }
        }

        /// <summary>
        /// The lookup uses the string literal, not the property name, so renaming the property
        /// keeps the old key; DB_Migration and DB_MIGRATION_ABORT are two distinct keys.
        /// </summary>
        public static string DB_Migration {
            get {
                return ResourceManager.GetString("DB_Migration", resourceCulture);
            }
        }

        public static string DB_MIGRATION_ABORT {
            get {
                return ResourceManager.GetString("DB_MIGRATION_ABORT", resourceCulture);
            }
        }

        public static string Unregistered {
            get {
                return ResourceManager.GetString("Unregistered", resourceCulture);
            }
        }
    }
}
