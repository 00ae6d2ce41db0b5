/*
 * Constraint rules for security settings. One rule validates privacy-type list items, one controls
 * the privacy-key fields, and two decide whether the RAS fields can be edited. The privacy checks
 * read capability flags from the radio identity fields built by CreateRadioIdentityFields(false).
 * The RAS rules read the first record of the LinkEstablishment and DigitalBackhaul top-level
 * record sets. RAS_settings_editable calls Authentication_editable, so a change to the
 * repeater-type rule affects both product ranges.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.Security
{
	[ConstraintSettingClass("Security", ConstraintLevel.External)]
    public static class SecurityExternal
    {
        [HostNode("Valid_ItemValue", "RC_PRVCYSVCTP")]
        [ReferSet("Radios")]
        public static bool PrivacyType_ValidItem(INode self, string value)
        {
            // Basic privacy is accepted only when FD_PRVCPB is set, and enhanced privacy only when
            // FD_ENHPRVCPB is set. Any other item passes. Each failure sends its own error code
            // before returning false.
            if (value == RC_PRVCYSVCTP_Lov.BASICPRVCY.Key)
            {
                if (!self.CreateRadioIdentityFields(false).FD_PRVCPB)
                {
                    self.SendInvalidError(CPSErrorCodes.SecurityPrivacyTypeRC163Invalid);
                    return false;
                }
            }
            else if (value == RC_PRVCYSVCTP_Lov.ENHPRVCY.Key && !self.CreateRadioIdentityFields(false).FD_ENHPRVCPB)
            {
                self.SendInvalidError(CPSErrorCodes.SecurityPrivacyTypeRC489Invalid);
                return false;
            }
            return true;
        }

        [HostNode("Visible", "PRISVC_PKEYIND")]
        [HostNode("Applicable", "PRISVC_PKEYIND")]
        [HostNode("Visible", "PRISVC_PKEYID")]
        [HostNode("Applicable", "PRISVC_PKEYID")]
        [ReferSet("Radios")]
        public static bool BasicPrivacyKey_visible(INode self)
        {
            // The same FD_PRVCPB flag that admits the basic privacy item decides whether both
            // privacy-key fields are visible and applicable.
            return self.CreateRadioIdentityFields(false).FD_PRVCPB;
        }

        [HostNode("Editable", "BR_RASMODE")]
        [HostNode("Editable", "BR_RASSUIDRANGECHECK")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.PANTHERA)]
        [ProductCPVersion(Product = ProductFamily.MTP9XX, Version = "-06.00.00")]
        public static bool Authentication_editable(INode self)
        {
            // Starts as false, so any repeater type other than single site or MS controller leaves
            // the RAS fields locked. The MS peer branch only makes that explicit.
            bool result = false;

            var mTST_REPEATERTYPEField = self
                .GetRecSetOfTopLevel("LinkEstablishment")[0]
                .GetChildNotNull<IListField>("MTST_REPEATERTYPE");

            if (mTST_REPEATERTYPEField.Value == MTST_REPEATERTYPE_Lov.SINGLESITE.Key
                        || mTST_REPEATERTYPEField.Value == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                result = true;
            }
            else if (mTST_REPEATERTYPEField.Value == MTST_REPEATERTYPE_Lov.MSPEER.Key)
            {
                result = false;
            }

            return result;
        }

        [HostNode("Editable", "BR_RASMODE")]
        [HostNode("Editable", "BR_RASSUIDRANGECHECK")]
        [ReferSet("LinkEstablishment")]
        [ReferSet("DigitalBackhaul")]
        [ProductCPVersion(Product = ProductFamily.MTP9XX, Version = "06.00.00")]
        public static bool RAS_settings_editable(INode self)
        {
            // An enabled digital backhaul makes the fields editable whatever the repeater type is.
            // Otherwise the repeater-type rule in Authentication_editable decides.
            return DeviceRelatedUtil.IsDigitalbackhaulEnabled(self.GetRecSetOfTopLevel("DigitalBackhaul")[0]) || Authentication_editable(self);
        }
    }
}
