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
        set
    }
}
