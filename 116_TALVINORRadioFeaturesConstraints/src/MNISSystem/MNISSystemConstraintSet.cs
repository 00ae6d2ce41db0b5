/*
 * Holds the MNIS system constraints. Applicability follows the shared MNIS enable check. The
 * internal hooks tie the enhanced privacy key to the sibling privacy type: with enhanced or
 * symmetric privacy the key is editable, is drawn from the matching key set and may not be none,
 * and with no privacy it is forced to none. The tunnel configuration address is derived from the
 * MNIS IP by adding one to its last octet.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Constraints.MNISSystem
{
    [ConstraintSettingClass("MNISSystem", ConstraintLevel.External)]
    public static class MNISSystem_External
    {
        [HostNode(NodeMission.PackPBAUsed, "RecSet")]
        [ReferSet("DMR3Systems", Optional = true)]
        [ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.M)]
        public static bool MNISSystem_Applicable(INode self)
        {
            return FieldValueRelatedUtil.MNISEnable(self);
        }
    }

    [ConstraintSettingClass("MNISSystem", ConstraintLevel.Internal)]
    public static class MNISSystem_Internal
    {
        [HostNode(NodeMission.Valid_PrependValue, Nodes.MNISSYS_ENHANCED_PRIVACY_KEY)]
        public static bool MNISSYS_ENHANCED_PRIVACY_KEY_Valid(INode self, string item)
        {
            var masterKeyIdSet = self.GetSibling(Nodes.MNISSYS_PRIVACY_TYPE) as IListField;
            // Other privacy types skip the none check, so any key item is accepted for them.
            if (masterKeyIdSet.Value == MNISSYS_PRIVACY_TYPE_Lov.ENHPRVCY.Key || masterKeyIdSet.Value == MNISSYS_PRIVACY_TYPE_Lov.SYMMETRIC.Key)
            {
                if (item == MNISSYS_ENHANCED_PRIVACY_KEY_Lov.NONE.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.MNISEnhancedPrivacyKeyCannotBeNone);
                    return false;
                }
            }

            return true;
        }

        [HostNode(NodeMission.PassiveValueSetter, Nodes.MNISSYS_ENHANCED_PRIVACY_KEY)]
        public static void MNISSYS_ENHANCED_PRIVACY_KEY_ValueSetter(INode self)
        {
            var masterKeyIdSet = self.GetSibling(Nodes.MNISSYS_PRIVACY_TYPE) as IListField;
            // Only the none privacy type resets the key; switching between enhanced and symmetric
            // leaves the current key in place.
            if (masterKeyIdSet.Value == MNISSYS_PRIVACY_TYPE_Lov.NONE.Key)
            {
                (self as IRefField).Value = MNISSYS_ENHANCED_PRIVACY_KEY_Lov.NONE.Key;
            }
        }

        [HostNode(NodeMission.RefeSetTypeList, Nodes.MNISSYS_ENHANCED_PRIVACY_KEY)]
        public static IList<string> ReferSetTypeList_EnhancedPrivacyAndSymmetricKeys(INode self)
        {
            // Returns an empty list for privacy types other than enhanced or symmetric, so no key
            // set is offered.
            var results = new List<string>();
            var masterKeyIdSet = self.GetSibling(Nodes.MNISSYS_PRIVACY_TYPE) as IListField;
            if (masterKeyIdSet.Value == MNISSYS_PRIVACY_TYPE_Lov.ENHPRVCY.Key)
            {
                results.Add("MNISEnhancedPrivacyKeys");
            }
            else if (masterKeyIdSet.Value == MNISSYS_PRIVACY_TYPE_Lov.SYMMETRIC.Key)
            {
                results.Add(ReferSets.MNISSymmetricKeys);
            }
            return results;
        }

        [HostNode(NodeMission.Editable, Nodes.MNISSYS_ENHANCED_PRIVACY_KEY)]
        public static bool MNISSYS_ENHANCED_PRIVACY_KEY_Editable(INode self)
        {
            var masterKeyIdSet = self.GetSibling(Nodes.MNISSYS_PRIVACY_TYPE) as IListField;
            return masterKeyIdSet.Value == MNISSYS_PRIVACY_TYPE_Lov.ENHPRVCY.Key || masterKeyIdSet.Value == MNISSYS_PRIVACY_TYPE_Lov.SYMMETRIC.Key;
        }


        [HostNode(NodeMission.PassiveValueSetter, "MNISSYS_TUNNEL_CONFIGURATION")]
        public static void MNISSYS_TUNNEL_CONFIGURATION_PassiveValueSetter(INode self)
        {
            var ipPart = (self.GetSibling(Nodes.MNISSYS_MNIS_IP) as IStrField).Value.Split('.');
            var lastElement = Int32.Parse(ipPart[3], System.Globalization.NumberFormatInfo.InvariantInfo) + 1;
            (self as IStrField).Value = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", ipPart[0], ipPart[1], ipPart[2], lastElement);
        }

    }
}
