/*
 * Lists set names in mixed case as string constants equal to their names, for constraints that
 * refer to other sets.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the sets the constraints refer to.
    /// </summary>
    internal static class ReferSetNames
    {
        public const string CapacityPlusCalls = "CapacityPlusCalls";
        /// <summary>
        /// Several values repeat elsewhere: ConventionalPersonality appears in ReferSets and
        /// ReferenceNames, CapacityPlusCalls in Tables, and VirtualRadioModel in
        /// NodeNameConstant.Set. Equal strings compare equal, so the choice of class does not
        /// change the key.
        /// </summary>
        public const string ConventionalPersonality = "ConventionalPersonality";
        public const string DigitalRXGroupList = "DigitalRXGroupList";
        public const string GeneralSettings = "GeneralSettings";
        public const string MDCSystems = "MDCSystems";
        public const string QuikCallIISystems = "QuikCallIISystems";
        public const string ScanItems = "ScanItems";
        public const string ScanListItems = "ScanListItems";
        public const string Security = "Security";
        public const string SignalingSystems = "SignalingSystems";
        public const string VirtualRadioModel = "VirtualRadioModel";
        public const string VirtualRadioOptions = "VirtualRadioOptions";
        public const string Zone = "Zone";
        public const string ZoneItems = "ZoneItems";
    }
}
