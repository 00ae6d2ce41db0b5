/*
 * Declares the ten DBCB_ keys of the digital backhaul settings, each constant name being the key's
 * tail written in mixed case. The values are const, so callers hold compiled copies and must be
 * rebuilt when a key changes.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Contains constant value of Digital Backhaul field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DigitalBackhaulSet
    {
        public const string DropRepeatersPresent = @"DBCB_DROPREPEATERSPRESENT";

        public const string BackhaulRepeaterType = @"DBCB_BACKHAULREPEATERTYPE";

        public const string BackhaulLinkMode = @"DBCB_BACKHAULLINKMODE";

        public const string MaximumNumberLinks = @"DBCB_MAXIMUMNUMBERLINKS";

        public const string NumberOfBackhaulChains = @"DBCB_NUMBEROFBACKHAULCHAINS";

        /// <summary>
        /// ForkedChainNumber is a separate key from NumberOfBackhaulChains above.
        /// </summary>
        public const string ForkedChainNumber = @"DBCB_FORKEDCHAINNUMBER";

        public const string BackhaulSiteType = @"DBCB_BACKHAULSITETYPE";

        public const string LinkBeaconInterval = @"DBCB_LINKBEACONINTERVAL";

        public const string GPIOTimingMaster = @"DBCB_GPIOTIMINGMASTER";

        public const string IPSCBHSite = @"DBCB_IPSCBHSITE";
    }
}
