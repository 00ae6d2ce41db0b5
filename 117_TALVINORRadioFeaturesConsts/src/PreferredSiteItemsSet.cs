/*
 * Holds the string keys for preferred-site list items as public constants. SiteID and SiteStatus
 * have descriptive names, and the other members repeat their own key.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    [Serializable]
    public static class PreferredSiteItemsSet
    {
        public const string SiteID = "TRKPPSLELL_STID";
        public const string SiteStatus = "TRKPPSLELL_PREST";
        public const string TRKPPSLELL_RASWACNID = "TRKPPSLELL_RASWACNID";
        /// <summary>
        /// The SYSID keys are declared in the order 2, 1, 4, 3. Lookup is by name, so each member
        /// still holds the key with its own digit.
        /// </summary>
        public const string TRKPPSLELL_SYSID2 = "TRKPPSLELL_SYSID2";
        public const string TRKPPSLELL_SYSID1 = "TRKPPSLELL_SYSID1";
        public const string TRKPPSLELL_SYSID4 = "TRKPPSLELL_SYSID4";
        public const string TRKPPSLELL_SYSID3 = "TRKPPSLELL_SYSID3";
        public const string TRKPPSLELL_RFSSID = "TRKPPSLELL_RFSSID";
    }
}
