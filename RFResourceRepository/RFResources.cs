namespace RFResourceRepository
{
    /// <summary>
    /// Strongly typed access to the RFResources resource set; each text is read through ResourceManager in
    /// Culture.
    /// </summary>
    public class RFResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal RFResources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("RFResourceRepository.RFResources", typeof(RFResources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string CFS_5TONE => ResourceManager.GetString("CFS_5TONE", Culture);

        public static string CFS_DIGITAL => ResourceManager.GetString("CFS_DIGITAL", Culture);

        public static string CFS_SMA => ResourceManager.GetString("CFS_SMA", Culture);

        public static string CFS_WIFI => ResourceManager.GetString("CFS_WIFI", Culture);

        public static string CUSTOMER_HANDOUT => ResourceManager.GetString("CUSTOMER_HANDOUT", Culture);

        public static string DMREMERALD => ResourceManager.GetString("DMREMERALD", Culture);

        public static string ID_VIRTUAL_PARTNER => ResourceManager.GetString("ID_VIRTUAL_PARTNER", Culture);

        public static string INVALID_FEATURE_GRP => ResourceManager.GetString("INVALID_FEATURE_GRP", Culture);

        public static string LBL_PRG_WARN_TEXT => ResourceManager.GetString("LBL_PRG_WARN_TEXT", Culture);

        public static string NONMSIDMR3 => ResourceManager.GetString("NONMSIDMR3", Culture);

        public static string PCCEMERALD => ResourceManager.GetString("PCCEMERALD", Culture);

        public static string PCRQueuePriority1 => ResourceManager.GetString("PCRQueuePriority1", Culture);

        public static string PCRQueuePriority10 => ResourceManager.GetString("PCRQueuePriority10", Culture);

        public static string PERSONALITIES_SUMMARY => ResourceManager.GetString("PERSONALITIES_SUMMARY", Culture);

        public static string RECOVER_DEVICE_WARNING => ResourceManager.GetString("RECOVER_DEVICE_WARNING", Culture);

        public static string REPORT_SAVE_FILTER_MHT => ResourceManager.GetString("REPORT_SAVE_FILTER_MHT", Culture);

        public static string Radio_Handout => ResourceManager.GetString("Radio_Handout", Culture);

        public static string Radio_Handout_O2 => ResourceManager.GetString("Radio_Handout_O2", Culture);

        public static string Radio_Handout_O3 => ResourceManager.GetString("Radio_Handout_O3", Culture);

        public static string Radio_Handout_O5 => ResourceManager.GetString("Radio_Handout_O5", Culture);

        public static string Radio_Handout_O7 => ResourceManager.GetString("Radio_Handout_O7", Culture);

        public static string Radio_Handout_O9 => ResourceManager.GetString("Radio_Handout_O9", Culture);

        public static string WhiteList_Already_Exists_MSG => ResourceManager.GetString("WhiteList_Already_Exists_MSG", Culture);
    }

    /// <summary>
    /// Strongly typed access to the RFErrorResources resource set; each text is read through ResourceManager in
    /// Culture.
    /// </summary>
    public class RFErrorResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal RFErrorResources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("RFResourceRepository.RFErrorResources", typeof(RFErrorResources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }
    }

    /// <summary>
    /// Strongly typed access to the ASTRORFResources resource set; each text is read through ResourceManager in
    /// Culture.
    /// </summary>
    public class ASTRORFResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal ASTRORFResources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("RFResourceRepository.ASTRORFResources", typeof(ASTRORFResources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string TargetReleaseType_Base => ResourceManager.GetString("TargetReleaseType_Base", Culture);

        public static string TargetReleaseType_Feat => ResourceManager.GetString("TargetReleaseType_Feat", Culture);
    }

    /// <summary>
    /// Strongly typed access to the ASTRORFErrorResources resource set; each text is read through ResourceManager in
    /// Culture.
    /// </summary>
    public class ASTRORFErrorResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal ASTRORFErrorResources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("RFResourceRepository.ASTRORFErrorResources", typeof(ASTRORFErrorResources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }
    }

    /// <summary>
    /// Strongly typed access to the PCRRFResources resource set; each text is read through ResourceManager in
    /// Culture.
    /// </summary>
    public class PCRRFResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal PCRRFResources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("RFResourceRepository.PCRRFResources", typeof(PCRRFResources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string Are_you_sure_you_want_regenerate_system_access_key => ResourceManager.GetString("Are_you_sure_you_want_regenerate_system_access_key", Culture);

        public static string CFS_DMR3_BRIDGE_ENABLED => ResourceManager.GetString("CFS_DMR3_BRIDGE_ENABLED", Culture);

        public static string CPS_Title_ImportWoCFile => ResourceManager.GetString("CPS_Title_ImportWoCFile", Culture);

        public static string FirmwareRegion_NA => ResourceManager.GetString("FirmwareRegion_NA", Culture);

        public static string FirmwareRegion_ROW => ResourceManager.GetString("FirmwareRegion_ROW", Culture);

        public static string General_BluetoothSensorFiles => ResourceManager.GetString("General_BluetoothSensorFiles", Culture);

        public static string General_PreSharedKey => ResourceManager.GetString("General_PreSharedKey", Culture);

        public static string General_WoCConfigurationFiles => ResourceManager.GetString("General_WoCConfigurationFiles", Culture);

        public static string JobType_ImportBSPackage => ResourceManager.GetString("JobType_ImportBSPackage", Culture);

        public static string JobType_ImportWOCPackage => ResourceManager.GetString("JobType_ImportWOCPackage", Culture);

        public static string REGENERATE_MOTOTRBO_SERVICE_TOOLKIT_SYSTEM_ACCESSS_KEY => ResourceManager.GetString("REGENERATE_MOTOTRBO_SERVICE_TOOLKIT_SYSTEM_ACCESSS_KEY", Culture);

        public static string RMC_Description_RefreshView => ResourceManager.GetString("RMC_Description_RefreshView", Culture);

        public static string RMC_ImportBSPackage => ResourceManager.GetString("RMC_ImportBSPackage", Culture);

        public static string RMC_ImportWOCPackage => ResourceManager.GetString("RMC_ImportWOCPackage", Culture);

        public static string RMC_Title_AddBSs => ResourceManager.GetString("RMC_Title_AddBSs", Culture);

        public static string RMC_Title_AddingSites => ResourceManager.GetString("RMC_Title_AddingSites", Culture);

        public static string RMC_Title_RefreshView => ResourceManager.GetString("RMC_Title_RefreshView", Culture);

        public static string RMC_Views_Conversion => ResourceManager.GetString("RMC_Views_Conversion", Culture);

        public static string RMC_Views_Template_Conversion => ResourceManager.GetString("RMC_Views_Template_Conversion", Culture);

        public static string RM_Delete_BluetoothSensorFile => ResourceManager.GetString("RM_Delete_BluetoothSensorFile", Culture);

        public static string RM_Delete_WoCConfigFile => ResourceManager.GetString("RM_Delete_WoCConfigFile", Culture);

        public static string Telephony_Support_No => ResourceManager.GetString("Telephony_Support_No", Culture);

        public static string Telephony_Support_Yes => ResourceManager.GetString("Telephony_Support_Yes", Culture);
    }

    /// <summary>
    /// Strongly typed access to the PCRRFErrorResources resource set; each text is read through ResourceManager in
    /// Culture.
    /// </summary>
    public class PCRRFErrorResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal PCRRFErrorResources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("RFResourceRepository.PCRRFErrorResources", typeof(PCRRFErrorResources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }
    }
}
