using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This class contains the constant values of the configuration parameters of Announcing Sites Feature
    /// </summary>
    [Serializable]
    public static class AnnouncingSitesSet
    {
        /// <summary>
        /// FID for the Announcing Site
        /// </summary>
        public const string AS_ANN_SITE = "AS_ANN_SITE";
    }
}
