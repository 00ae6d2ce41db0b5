using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This class contains the constant values of the Configuration Parameters of the Action List Items Set
    /// </summary>
    [Serializable]
    public static class ActionListItemsSet
    {
        /// <summary>
        /// FID for the Action List Item Index
        /// </summary>
        public const string Index = "ALSF_INDX";

        /// <summary>
        /// FID for the Automatic Test Equipment Feature
        /// </summary>
        public const string Feature = "ALSF_CPV";
    }
}
