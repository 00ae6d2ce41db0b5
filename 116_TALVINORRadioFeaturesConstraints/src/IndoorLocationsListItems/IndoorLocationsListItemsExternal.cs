/*
 * Gates adding anchor records, editing their alias and UUID fields, and deleting records on the
 * enable flag held in the first record of the top-level IndoorLocations set. Both checks read the
 * same flag, so while indoor location is off anchors can neither be added, edited nor removed.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;


namespace TALVINOR.RadioFeatures.Constraints.IndoorLocationsListItems
{
    [ConstraintSettingClass("IndoorLocationsListItems", ConstraintLevel.ExternalConstraint)]
    public static class IndoorLocationsListItemsExternal
    {
        private const string INDOOR_LOCATIONS_REFER_SET = "IndoorLocations";
        private const string ILANCHORDLL_AliasFullName = "ILANCHORDLL_ANCHORALIAS";
        private const string ILANCHORDLL_AnchorMacAddressFullName = "ILANCHORDLL_ANCHORUUID";
        private const string INDOORLOCATIONDLH_FullName_IndoorLocationEnable = "INDOORLOCATIONDLH_INDOORLOCATIONENABLE";

        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet(INDOOR_LOCATIONS_REFER_SET)]
        [HostNode("Editable", ILANCHORDLL_AliasFullName)]
        [HostNode("Editable", ILANCHORDLL_AnchorMacAddressFullName)]
        public static bool CanAddEditable(INode self)
        {
            // Indexes record 0 of the top-level set, so that set must hold at least one record
            // when this runs.
            return (self.GetRecSetOfTopLevel(INDOOR_LOCATIONS_REFER_SET)[0].GetFieldNotNull<IBoolField>(INDOORLOCATIONDLH_FullName_IndoorLocationEnable).Value);
        }

        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet(INDOOR_LOCATIONS_REFER_SET)]
        public static bool IndoorLocationItems_Del_Precheck(INode self, IRecord delRecord)
        {
            // The record being deleted plays no part here; only the feature flag decides.
            return (self.GetFirstRecordOfTopLevel(INDOOR_LOCATIONS_REFER_SET).GetFieldNotNull<IBoolField>(INDOORLOCATIONDLH_FullName_IndoorLocationEnable).Value);
        }
    }
}
