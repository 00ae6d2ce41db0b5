using BL.Core;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;

namespace TALVINOR.RadioFeatures.Constraints.Security
{
    /// <summary>
    /// Constraint setting class for Security
    /// </summary>
    [ConstraintSettingClass("Security", ConstraintLevel.External)]
    public static class Security_External
    {
        /// <summary>
        /// Validates the Privacy Type selected.
        /// </summary>
        /// <param name="self">The selected item</param>
        /// <param name="value">String representation of value</param>
        /// <returns>Validity of the selected value</returns>
        [ReferSet("Radios")]
        [HostNode("Valid_ItemValue", "RC_PRVCYSVCTP")]
        public static bool PrivacyType_ValidItem(INode self, string value)
        {
            // Only BASICPRVCY and ENHPRVCY are checked against feature flags; NONE and any other
            // value are always accepted.
            IRecSet radioRecSet = self.GetRecSetOfTopLevel("Radios");
            if (value == RC_PRVCYSVCTP_Lov.BASICPRVCY.Key)
            {
                // A privacy type is rejected when the radio's matching feature flag is off, each
                // with its own error code.
                if (((IBoolField)radioRecSet[0].GetChild("FD_PRVCPB")).Value == false)
                {
                    self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_PRIVACYTYPENOTSUPPORT_ID);
                    return false;
                }
            }
            else if (value == RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                if (((IBoolField)radioRecSet[0].GetChild("FD_ENHPRVCPB")).Value == false)
                {
                    self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_ENHPRIVACYTYPENOTSUPPORT_ID);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Privacy Type Visibility
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Visible", "RC_PRVCYSVCTP")]
        [HostNode("Applicable", "RC_PRVCYSVCTP")]
        public static bool PrivacyType_Visible(INode self)
        {
            IRecSet radioRecSet = self.GetRecSetOfTopLevel("Radios");
            IBoolField onFeatureValue = radioRecSet[0].GetChild("FD_PRVCPB") as IBoolField;
            IBoolField offFeatureValue = radioRecSet[0].GetChild("FD_ENHPRVCPB") as IBoolField;
            // The field is hidden only when both privacy features are off; either one alone is
            // enough to show it.
            if (onFeatureValue.Value == false && offFeatureValue.Value == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Privacy Type Enh Privacy Visibility
        /// </summary>
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioOptions")]
        [HostNode("Visible", "RC_PRVCYSVCTP")]
        [HostNode("Applicable", "RC_PRVCYSVCTP")]
        public static bool PrivacyType_enhanPri_Visible(INode self)
        {
            IRecSet radioRecSet = self.GetRecSetOfTopLevel("Radios");
            IRecSet virtualRadioOptionsRecSet = self.GetRecSetOfTopLevel("VirtualRadioOptions");
            IBoolField onFeatureValue = radioRecSet[0].GetChild("FD_PRVCPB") as IBoolField;
            IBoolField offFeatureValue = radioRecSet[0].GetChild("FD_ENHPRVCPB") as IBoolField;
            IBoolField enhPrivacyValue = virtualRadioOptionsRecSet[0].GetChild("OPTIONS_CFS_ENHPRIVACY") as IBoolField;
            // Hidden only when basic privacy is off, enhanced privacy is on and the enhanced
            // privacy option is off; every other mix shows the field.
            if (onFeatureValue.Value == false && offFeatureValue.Value == true && enhPrivacyValue.Value == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Basic Privacy Key Visible
        /// </summary>
        [ReferSet("Radios")]
        [HostNode("Visible", "PRISVC_PKEYIND")]
        [HostNode("Applicable", "PRISVC_PKEYIND")]
        [HostNode("Visible", "PRISVC_PKEYID")]
        [HostNode("Applicable", "PRISVC_PKEYID")]
        public static bool BasicPrivacyKey_visible(INode self)
        {            
            bool isVisible = false;
            IRecSet radios = self.GetRecSetOfTopLevel("Radios");
            IBoolField privacyFeatureValue = radios[0].GetChild("FD_PRVCPB") as IBoolField;
            // Both key fields follow only the basic privacy feature flag; enhanced privacy has no
            // effect on them.
            if(privacyFeatureValue.Value)
            {
                isVisible = true;
            }
            else
            {
                isVisible = false;
            }
            return isVisible;
        }

        /// <summary>
        /// Determines the editability status of the RAS limitation checkbox.
        /// </summary>
        /// <param name="self">The node this constraint is set up on.</param>
        /// <returns>Returns true if RAS limitation for repeater unit is applicable. False otherwise.</returns>
        [ReferSet("LinkEstablishment")]
        [HostNode("Editable", "BR_RASMODE")]
        [HostNode("Editable", "BR_RASSUIDRANGECHECK")]
        [ProductCPVersion(Product = ProductFamily.ASTRO)]
        [ProductCPVersion(Product = ProductFamily.IPSC, Version = "-06.00.00")]
        public static bool Authentication_editable(INode self)
        {
            bool editable = false;
            IRecSet linkEstablishment = self.GetRecSetOfTopLevel("LinkEstablishment");
            IListField linkField = linkEstablishment[0].GetChild("MTST_REPEATERTYPE") as IListField;
            // Single-site and controller repeaters can edit the RAS settings; peers and any other
            // repeater type cannot.
            if (linkField.Value == MTST_REPEATERTYPE_Lov.SINGLESITE.Key || linkField.Value == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                editable = true;
            }
            else if (linkField.Value == MTST_REPEATERTYPE_Lov.MSPEER.Key)
            {
                editable = false;
            }

            return editable;
        }

        /// <summary>
        /// Determines the editability status of the RAS limitation checkboxes. Takes in to account the DigitalBackhaul settings.
        /// </summary>
        /// <param name="self">The node this constraint is set up on.</param>
        /// <returns>Returns true if Digital backhaul is enabled or RAS limitation is applicable. False otherwise.</returns>
        [ReferSet("LinkEstablishment")]
        [ReferSet("DigitalBackhaul")]
        [HostNode("Editable", "BR_RASMODE")]
        [HostNode("Editable", "BR_RASSUIDRANGECHECK")]
        [ProductCPVersion(Product = ProductFamily.IPSC, Version = "06.00.00")]
        public static bool RAS_settings_editable(INode self)
        {
            // Digital backhaul is checked first, so when it is enabled the repeater type is not
            // read at all.
            return DeviceRelatedUtil.IsDigitalbackhaulEnabled(self.GetRecSetOfTopLevel("DigitalBackhaul")[0]) || Authentication_editable(self);
        }
    }
}
