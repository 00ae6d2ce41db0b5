using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Field)]
    public static class CbChannel
    {
        /// <summary>
        /// CB Channle constraint, only the radio in EMEA with CB zone, can select this item.
        /// </summary>
        /// <param name="node">field cp_cbchannel node</param>
        /// <returns>
        /// true: return true when cp_cbchannel not equal to CBChannel or the radio is an EMEA CB zone radio
        /// false: produce warning which invalid this value.
        /// </returns>
        [HostNode("Valid", "Record")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.MRMRX)]
        public static bool CBChannel_Valid(INode node)
        {
            var curField =
                    node.Cast<IRecord>().GetChildNotNull<IListField>("CP_CBCHANNEL").Value;
            // Records that are not CB channels pass; only CBCHANNEL records need the region and
            // zone check.
            if (curField.EqualsOrdinal(CP_CBCHANNEL_Lov.CBCHANNEL.Key))
            {
                var virFeature = RadioFeatures.Utility.DeviceRelatedUtil.GetVirtualRadioModelSet(node);
                var radioRegion = virFeature.GetRegion();
                // Both conditions must hold: the region is EMEA and the sub-model is a CB zone
                // model. Any other radio rejects a CB channel record.
                if (radioRegion.EqualsOrdinal(RS_RGNID_Lov.EMEA.Key)
                    && virFeature.IsSubModelCBZone())
                {
                    return true;
                }

                node.SendInvalidError(CPSErrorCodes.MSG_ERROR_CP_CBCHANNEL_IVALID);
                return false;
            }

            return true;
        }

        /// <summary>
        /// CB Channle visible constraint, on an EMEA CB zone radio a CB channel is visible only when CB frequency is enabled.
        /// </summary>
        /// <param name="node">field cp_cbchannel node</param>
        /// <returns>
        /// true: record is visible
        /// false: record is hidden
        /// </returns>
        [ProductCPVersion(Product = ProductFamily.MRMRX)]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        [HostNode("Visible", "Record")]
        public static bool CBChannel_Visible(INode node)
        {
            var curField =
                node.Cast<IRecord>().GetChildNotNull<IListField>("CP_CBCHANNEL").Value;
            if (curField.EqualsOrdinal(CP_CBCHANNEL_Lov.CBCHANNEL.Key))
            {
                var virFeature = RadioFeatures.Utility.DeviceRelatedUtil.GetVirtualRadioModelSet(node);
                var radioRegion = virFeature.GetRegion();
                // On an EMEA CB-zone radio, visibility follows the CB frequency option. On other
                // radios the record stays visible so that validation can flag it.
                if (radioRegion.EqualsOrdinal(RS_RGNID_Lov.EMEA.Key)
                    && virFeature.IsSubModelCBZone())
                {
                    var virOption = node.CreateVirtualOptionsFields();
                    return virOption.CbFrequencyEnabled;
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// CB Channle constraint, if there exist cb zone, then cb channel can not be deleted.
        /// </summary>
        /// <param name="node">field cp_cbchannel node</param>
        /// <returns>
        /// true: if cp_cbchannel not equal to CBChannel can be deleted
        /// false:  produce warning which disable to delete this record.
        /// </returns>
        [ProductCPVersion(Product = ProductFamily.MRMRX)]
        [ReferSet("Zone")]
        [ReferSet("ConventionalPersonality")]
        [HostNode("DelPrecheck", "RecSet")]
        public static bool CBChannel_DelPrecheck(INode node, IRecord delRecord)
        {
            var curField =
                    delRecord.GetChildNotNull<IListField>("CP_CBCHANNEL").Value;
            if (curField.EqualsOrdinal(CP_CBCHANNEL_Lov.CBCHANNEL.Key))
            {
                // Deletion is blocked while any zone of type CBZONE exists, whatever channels that
                // zone contains.
                var zoneRecSet = delRecord.GetRecSetOfTopLevel("Zone");
                foreach (var zoneItem in zoneRecSet)
                {
                    var zoneType = zoneItem.GetChildNotNull<IListField>("ZP_ZONETYPE").Value;
                    if (zoneType.EqualsOrdinal(ZP_ZONETYPE_Lov.CBZONE.Key))
                    {
                        // Returns false without sending an error, unlike the validation
                        // constraints in this file.
                        return false;
                    }
                }

                return true;
            }

            return true;
        }
    }
}
