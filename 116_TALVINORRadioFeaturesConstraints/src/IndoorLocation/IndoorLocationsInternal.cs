/*
 * Makes the indoor-location scan interval on/off times and the aggressive-scan field editable only
 * while the sibling indoor-location enable flag is set, so the three scan settings lock whenever
 * the feature is turned off.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;


namespace TALVINOR.RadioFeatures.Constraints.IndoorLocation
{
    [ConstraintSettingClass("IndoorLocations", ConstraintLevel.InternalConstraint)]
    public static class IndoorLocationsInternal
    {
        private const string INDOORLOCATIONDLH_SCANINTERVALOFFTIME = "INDOORLOCATIONDLH_SCANINTERVALOFFTIME";
        private const string INDOORLOCATIONDLH_SCANINTERVALONTIME = "INDOORLOCATIONDLH_SCANINTERVALONTIME";
        private const string INDOORLOCATIONDLH_AGGRESSIVESCAN = "INDOORLOCATIONDLH_BTLEAGGRESSIVESCAN";
        private const string INDOORLOCATIONDLH_INDOORLOCATIONENABLE = "INDOORLOCATIONDLH_INDOORLOCATIONENABLE";

        [HostNode("Editable", INDOORLOCATIONDLH_SCANINTERVALOFFTIME)]
        [HostNode("Editable", INDOORLOCATIONDLH_SCANINTERVALONTIME)]
        [HostNode("Editable", INDOORLOCATIONDLH_AGGRESSIVESCAN)]
        public static bool IndoorLocationS_Editable(INode self)
        {    
            // Reads the enable flag beside the field being checked; true unlocks all three scan
            // fields at once.
            return (self.GetSiblingNotNull<IBoolField>(INDOORLOCATIONDLH_INDOORLOCATIONENABLE).Value);
        }
    }
}
