/*
 * Checks DTMF access and deaccess codes per product family against the capabilities of the first
 * VirtualRadioModel record. For PAR, an empty code is an error only on models without a full
 * keypad. For MAT and PHONE, it is an error only on models without a display, and PHONE uses a
 * different error code. For Subscriber products the same display rule runs as a pre-check,
 * blocking blank or whitespace input before the value is stored.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.PhoneSystems
{
    [ConstraintSettingClass("PhoneSystems", ConstraintLevel.MultiProductConstraint)]
    public static class PhoneSystems_External
    {
        [HostNode("Valid", "DTMFCLELL_ACCCODE")]
        [HostNode("Valid", "DTMFCLELL_DEACCCODE")]
        [ProductCPVersion(Product = ProductFamily.PAR)]
        [ReferSet("VirtualRadioModel")]
        public static bool AccessCode_Par_Valid(INode self)
        {
            var virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // Fails only when both conditions hold: the model has no full keypad and the code is
            // empty. A model with a full keypad accepts an empty code.
            if (!DeviceRelatedUtil.HasFullKeypad(virtualRadioModel) && !DTMFCode_Valid_HasValue(self))
            {
                self.SendInvalidError(CPSErrorCodes.ERR_100000001);
                return false;
            }
            return true;
        }

        [HostNode("Valid", "DTMFCLELL_ACCCODE")]
        [HostNode("Valid", "DTMFCLELL_DEACCCODE")]
        [ProductCPVersion(Product = ProductFamily.MAT)]
        [ReferSet("VirtualRadioModel")]
        public static bool AccessCode_Mat_Valid(INode self)
        {
            var virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // MAT bases the rule on the model having a display rather than a full keypad.
            if (!DeviceRelatedUtil.IsDisplay(virtualRadioModel) && !DTMFCode_Valid_HasValue(self))
            {
                self.SendInvalidError(CPSErrorCodes.ERR_100000001);
                return false;
            }
            return true;
        }

        private static bool DTMFCode_Valid_HasValue(INode self)
        {
            // A null or empty string counts as no value, while a whitespace-only string counts as
            // a value.
            if (string.IsNullOrEmpty((self as IStrField).Value))
            {
                return false;
            }
            return true;
        }

        [HostNode("Valid", "DTMFCLELL_ACCCODE")]
        [HostNode("Valid", "DTMFCLELL_DEACCCODE")]
        [ProductCPVersion(Product = ProductFamily.PHONE)]
        [ReferSet("VirtualRadioModel")]
        public static bool AccessCode_Pho_Valid(INode self)
        {
            var virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (!DeviceRelatedUtil.IsDisplay(virtualRadioModel) && !DTMFCode_Valid_HasValue(self))
            {
                // Uses the same display rule as MAT, but reports ERR_206200101 instead.
                self.SendInvalidError(CPSErrorCodes.ERR_206200101);
                return false;
            }

            return true;
        }

        [HostNode("PreCheck4SetValue", "DTMFCLELL_ACCCODE")]
        [HostNode("PreCheck4SetValue", "DTMFCLELL_DEACCCODE")]
        [ProductCPVersion(Product = ProductFamily.Subscriber)]
        [ReferSet("VirtualRadioModel")]
        public static bool AccessCode_Subscriber_PreCheckValue(INode self, string value)
        {
            var virtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // Unlike DTMFCode_Valid_HasValue, this trims the value first, so "  " is refused on a
            // model without a display.
            if (!DeviceRelatedUtil.IsDisplay(virtualRadioModel) && value.Trim() == string.Empty)
            {
                self.PostVolatileMessage(MessageLevel.Fatal, CPSErrorCodes.ERR_206200101);
                return false;
            }
            return true;
        }
    }
}
