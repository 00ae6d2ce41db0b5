using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace BL.Core.Interface
{
    /// <summary>
    /// Default Sets: sets defined in server side, they are either radio sets or non-radio sets.
    /// </summary>
    public static class DefaultSets
    {
        public const string VirtualModelSet = "VirtualRadioModel";
        public const string VirtualOptionsSet = "VirtualRadioOptions";
        public const string RadioIdentitySet = "Radios";
        /// <summary>
        /// Same value as Attri.CONFIGURATION ("Configs").
        /// </summary>
        public const string ConfigurationsNode = "Configs";
        public const string DeviceInfo = "DeviceInfo";
        //The field doesn't mapping to db column, it mapping to channels name in excel file. and will be filled to target set in BL.
        public const string ExtendedFields = "ExtendedFields";
        public const string SetNameField = "SetName";
    }

    /// <summary>
    /// Represents session document's category name
    /// </summary>
    public enum DocMode
    {
        /// <summary>
        /// Not a DataContract. The values follow declaration order, Configuration = 0 and set = 1,
        /// so inserting a member above set shifts its number.
        /// </summary>
        Configuration,
        set,
        // Other kinds of document.
        Compare,
        Compiler,
        Template,
        Offline,
        NEWDOC,
        Analysiser,
        Constructor,
        DOC_STATIC_OPERATION,
        Normal,
        // Names callers also give the two document categories: a configuration is edited in
        // CPS3 (RD) mode, a set in CPS2 (SP) mode.
        configurationMode = Configuration,
        Config = Configuration,
        ConfigMode = Configuration,
        ConfiguredMode = Configuration,
        InstanceMode = Configuration,
        Edit = Configuration,
        ReadWrite = Configuration,
        CPS3 = Configuration,
        // The creators of a full document from a radio check for Format on the configuration
        // documents their callers make (BLLoaderUtility.CreateFullDocument, BLLoader).
        Format = Configuration,
        RDMODE = Configuration,
        Set = set,
        setMode = set,
        SetMode = set,
        DocTypeSet = set,
        SPMODE = set,
        Read = set,
        CPS2 = set,
        DOC_TEMPLATE = Template,
        Construct = Constructor,
        ConstructAssessment = Constructor,
    }
}
