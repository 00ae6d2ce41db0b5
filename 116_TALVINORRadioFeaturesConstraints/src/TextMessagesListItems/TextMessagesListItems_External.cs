/*
 * Decides whether text message list records are visible and applicable, and whether they may be
 * added or deleted, per product family. It uses the device model and the radio's text messaging
 * capability. For ENPC1260, the capability matters only on Tahiti Plus or Paradise tier A models.
 * For PCR1500, it always decides.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.TextMessagesListItems
{
    [ConstraintSettingClass("TextMessagesListItems", ConstraintLevel.ExternalRemote)]
    public static class TextMessagesListItems_External
    {
        [ProductCPVersion(Product = ProductFamily.ENPC1260)]
        [HostNodeAttribute("Visible", "RecSet")]
        [HostNodeAttribute("Applicable", "RecSet")]
        [HostNodeAttribute("AddPrecheck", "RecSet")]
        [HostNodeAttribute("DelPrecheck", "RecSet")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("Radios")]
        public static bool Message_AddPreCheck_Par(INode self)
        {
            var vrModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            var isParA = DeviceRelatedUtil.IsParadiseTierA(vrModel);
            // Models that are neither Tahiti Plus nor Paradise tier A get all four operations
            // unconditionally.
            if (!DeviceRelatedUtil.IsTahitiPlus(vrModel) && !isParA)
            {
                return true;
            }

            // Otherwise the text message capability of the first Radios record decides all four at
            // once.
            var radio = self.GetRecSetOfTopLevel("Radios")[0];
            return DeviceRelatedUtil.GetTextMsgCapable(radio);
        }

        [ProductCPVersion(Product = ProductFamily.PCR1500)]
        [HostNodeAttribute("Visible", "RecSet")]
        [HostNodeAttribute("Applicable", "RecSet")]
        [HostNodeAttribute("AddPrecheck", "RecSet")]
        [HostNodeAttribute("DelPrecheck", "RecSet")]
        [ReferSet("Radios")]
        public static bool Message_AddPreCheck_PardiseLight(INode self)
        {
            var radio = self.GetRecSetOfTopLevel("Radios")[0];
            return DeviceRelatedUtil.GetTextMsgCapable(radio);
        }
    }
}
