/*
 * Add, delete, visibility and applicability prechecks for the text message list, split by product
 * family through ProductCPVersionAttribute. For HAGGAR the answer depends on the virtual radio
 * model and, for some models, on the radio's text message capability. For KAUAI it rests on that
 * capability alone.
 */
namespace TALVINOR.RadioFeatures.Constraints.TextMessagesListItems
{
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using TALVINOR.RadioFeatures.Consts;
    using TALVINOR.RadioFeatures.Utility;

    [ConstraintSettingClassAttribute("TextMessagesListItems", ConstraintLevel.CPS)]
    public static class TextMessagesListItemsExternal
    {
        [ProductCPVersionAttribute(Product = ProductFamily.HAGGAR)]
        [ReferSetAttribute("VirtualRadioModel")]
        [ReferSetAttribute("Radios")]
        [HostNodeAttribute("AddPrecheck", "RecSet")]
        [HostNodeAttribute("Visible", "RecSet")]
        [HostNodeAttribute("Applicable", "RecSet")]
        public static bool Message_AddPreCheck_Par(INode self)
        {
            // Adding, visibility and applicability share one rule with deletion.
            return Message_PreCheck_Par(self);
        }

        [ProductCPVersionAttribute(Product = ProductFamily.HAGGAR)]
        [ReferSetAttribute("VirtualRadioModel")]
        [ReferSetAttribute("Radios")]
        [HostNodeAttribute("DelPrecheck", "RecSet")]
        public static bool Message_DelPreCheck_Par(INode self, IRecord delRecord)
        {
            // delRecord is not read, so deleting follows the same rule as adding.
            return Message_PreCheck_Par(self);
        }

        private static bool Message_PreCheck_Par(INode self)
        {
            IRecord virtualRadioModelSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            bool isParadiseTierA = DeviceRelatedUtil.IsParadiseTierA(virtualRadioModelSet);
            // Models that are neither TahitiPlus nor ParadiseTierA pass. For those two, the list
            // is open only when GetTextMsgCapable returns true. IsParadiseTierA runs before the
            // ||, so it is evaluated even when IsTahitiPlus is true.
            return (!(DeviceRelatedUtil.IsTahitiPlus(virtualRadioModelSet) || isParadiseTierA)) || DeviceRelatedUtil.GetTextMsgCapable(self);
        }

        [ProductCPVersionAttribute(Product = ProductFamily.KAUAI)]
        [ReferSetAttribute("Radios")]
        [HostNodeAttribute("AddPrecheck", "RecSet")]
        [HostNodeAttribute("Visible", "RecSet")]
        [HostNodeAttribute("Applicable", "RecSet")]
        public static bool Message_AddPreCheck_PardiseLight(INode self)
        {
            return DeviceRelatedUtil.GetTextMsgCapable(self);
        }

        [ProductCPVersionAttribute(Product = ProductFamily.KAUAI)]
        [ReferSetAttribute("Radios")]
        [HostNodeAttribute("DelPrecheck", "RecSet")]
        public static bool Message_DelPreCheck_PardiseLight(INode self, IRecord delRecord)
        {
            // As with the HAGGAR delete check, the record being removed does not affect the
            // answer.
            return DeviceRelatedUtil.GetTextMsgCapable(self);
        }
    }
}
