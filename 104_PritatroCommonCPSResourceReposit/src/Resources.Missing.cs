/*
 * Each property reads the text under a key equal to its own name from the class's ResourceManager
 * for resourceCulture, anew on every access, and returns it unchanged.
 */
namespace Pritatro.CommonCPS.ResourceRepository {
    /// <summary>
    /// Texts the client reads that the generated resource class lacks, looked up the same way.
    /// </summary>
    public partial class Resources {

        public static string CPS2_Package_Default_None {
            get {
                return ResourceManager.GetString("CPS2_Package_Default_None", resourceCulture);
            }
        }

        public static string CPS2_Serial_Number_Empty_Error {
            get {
                return ResourceManager.GetString("CPS2_Serial_Number_Empty_Error", resourceCulture);
            }
        }

        /// <summary>
        /// These four DB_MIGRATION_ keys add to the two in the common texts; they share only the
        /// prefix, and each needs its own entry.
        /// </summary>
        public static string DB_MIGRATION_CLEAR_DATA_DONE {
            get {
                return ResourceManager.GetString("DB_MIGRATION_CLEAR_DATA_DONE", resourceCulture);
            }
        }

        public static string DB_MIGRATION_CLEAR_DB {
            get {
                return ResourceManager.GetString("DB_MIGRATION_CLEAR_DB", resourceCulture);
            }
        }

        public static string DB_MIGRATION_CLEAR_FILE {
            get {
                return ResourceManager.GetString("DB_MIGRATION_CLEAR_FILE", resourceCulture);
            }
        }

        public static string DB_MIGRATION_CLEARING {
            get {
                return ResourceManager.GetString("DB_MIGRATION_CLEARING", resourceCulture);
            }
        }

        /// <summary>
        /// Trunking is looked up under a bare key with no prefix, so its entry must carry exactly
        /// that name.
        /// </summary>
        public static string Trunking {
            get {
                return ResourceManager.GetString("Trunking", resourceCulture);
            }
        }

        /// <summary>
        /// The two DataMiningAndOR_ keys, And and Or, are separate entries looked up one by one.
        /// </summary>
        public static string DataMiningAndOR_And {
            get {
                return ResourceManager.GetString("DataMiningAndOR_And", resourceCulture);
            }
        }

        public static string DataMiningAndOR_Or {
            get {
                return ResourceManager.GetString("DataMiningAndOR_Or", resourceCulture);
            }
        }

        /// <summary>
        /// The three DataMiningQueryType_ keys end in Configuration, Radio and Set; each getter
        /// hard-codes its suffix rather than building the key from a value.
        /// </summary>
        public static string DataMiningQueryType_Configuration {
            get {
                return ResourceManager.GetString("DataMiningQueryType_Configuration", resourceCulture);
            }
        }

        public static string DataMiningQueryType_Radio {
            get {
                return ResourceManager.GetString("DataMiningQueryType_Radio", resourceCulture);
            }
        }

        public static string DataMiningQueryType_Set {
            get {
                return ResourceManager.GetString("DataMiningQueryType_Set", resourceCulture);
            }
        }

        public static string CPS2_Register_Device_Licenses_Title {
            get {
                return ResourceManager.GetString("CPS2_Register_Device_Licenses_Title", resourceCulture);
            }
        }

        public static string CPS2Lite_StartupDisclaimer {
            get {
                return ResourceManager.GetString("CPS2Lite_StartupDisclaimer", resourceCulture);
            }
        }

        public static string UpgradeLanguagePackJobName {
            get {
                return ResourceManager.GetString("UpgradeLanguagePackJobName", resourceCulture);
            }
        }

        public static string CPSDidntReturnRegion {
            get {
                return ResourceManager.GetString("CPSDidntReturnRegion", resourceCulture);
            }
        }

        /// <summary>
        /// Returned as stored; any count in the text is part of the resource, not computed here.
        /// </summary>
        public static string Validator_BluetoothName_Over14Chars {
            get {
                return ResourceManager.GetString("Validator_BluetoothName_Over14Chars", resourceCulture);
            }
        }
    }
}
