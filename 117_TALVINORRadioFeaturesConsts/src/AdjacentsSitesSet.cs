using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This class contains the constant values of the configuration parameters of the Adjacent Sites Feature
    /// </summary>
    [Serializable]
    public static class AdjacentsSitesSet
    {
        /// <summary>
        /// FID for the Adjacent Site
        /// </summary>
        public const string ADJSITE = "ADJSITE";
    }
}
