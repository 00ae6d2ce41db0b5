/*
 * Holds the external-level constraint rules for the CapacityPlusCalls records. Each static method
 * reads sibling fields of the same record, or the first record of a top-level set such as Radios,
 * GeneralSettings or VirtualRadioModel, and returns a validity, editability or visibility answer.
 * Attributes pair each method with a rule kind and a field key. The methods share no state and
 * read the node tree afresh on every call. The validation rules report an error code through
 * SendInvalidError before they return false.
 */
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusCalls
{
    [ConstraintSettingClassAttribute("CapacityPlusCalls", ConstraintLevel.External)]
    public static class CapacityPlusCalls_External
    {

        [HostNodeAttribute("Valid_ItemValue", "CAPPLUSUCL_CONNECTTYPE")]
        [ReferSetAttribute("PCRContacts")]
        [ReferSetAttribute("Radios")]
        public static bool ConnectionType_Valid(INode self, string value)
        {
            // Only the Bluetooth connection type depends on the radio's RC_BTFTCK flag, and every
            // other connection type is accepted unchanged.
            var RCBT = self.GetRecSetOfTopLevel("Radios")[0].GetField("RC_BTFTCK") as IBoolField;
            if (value == CAPPLUSUCL_CONNECTTYPE_Lov.BLUETOOTH.Key)
            {
                var result = RCBT.Value;
                if (!result)
                    self.SendInvalidError((CPSErrorCodes)200800101);
                return result;
            }
            return true;
        }

        #region CapacityPlusCalls
        [HostNodeAttribute("Editable", "CAPPLUSUCL_CALLPRCDTNEN")]
        [ReferSetAttribute("PCRContacts")]
        [ReferSetAttribute("GeneralSettings")]
        public static bool CallReceiveTone_Editable(INode self)
        {
            var DisableAllTones = self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField("RC_DISABLEALLT") as IBoolField;
            var CallType = self.GetSibling("CAPPLUSUCL_CALLTYPE") as IListField;
            // Because && binds tighter than ||, the tone is editable when the call type is none of
            // the three listed types, or whenever tones are not all disabled. For example, a group
            // call with all tones disabled gives false, and the same call with tones enabled gives
            // true.
            return ((CallType.Value != CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSGRPCALL.Key)
                   && (CallType.Value != CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPRIVCALL.Key)
                   && (CallType.Value != CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL.Key)
                   || (!DisableAllTones.Value));
        }

        [HostNodeAttribute("Editable", "CAPPLUSUCL_CALLPRCDTNEN")]
        [ReferSetAttribute("PCRContacts")]
        [ReferSetAttribute("GeneralSettings")]
        [ReferSetAttribute("VirtualRadioModel")]
        public static bool CallReceiveTone_ParadiseLight_Editable(INode self)
        {
            var DisableAllTones = self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField("RC_DISABLEALLT") as IBoolField;
            var routeType = (self.GetSibling("CAPPLUSUCL_ROUTETYPE") as IListField);
            var vr = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // False when the device matches neither DeviceRelatedUtil check and the route type is
            // not REGULAR. In every other case, editability depends only on the disable-all-tones
            // flag.
            if (!(DeviceRelatedUtil.IsParadiseLight(vr) || DeviceRelatedUtil.IsTahitiPlus(vr)) && (routeType.Value != CAPPLUSUCL_ROUTETYPE_Lov.REGULAR.Key))
            {
                return false;
            }
            else
            {
                return !(DisableAllTones.Value == true);
            }
        }

        /// <summary>
        /// One method serves the Editable, Visible and Applicable rules, so the three states always
        /// agree. For devices that match either check, the text-message capability of the first
        /// radio decides; any other device gets true.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.Decker)]
        [HostNodeAttribute("Editable", "CAPPLUSUCL_TXTMSGALTTNTP")]
        [HostNodeAttribute("Visible", "CAPPLUSUCL_TXTMSGALTTNTP")]
        [HostNodeAttribute("Applicable", "CAPPLUSUCL_TXTMSGALTTNTP")]
        [ReferSetAttribute("Radios")]
        [ReferSetAttribute("VirtualRadioModel")]
        public static bool TextMessageAlertTone_Visible(INode self)
        {
            var vr = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            var isParadisermTierA = DeviceRelatedUtil.IsParadiseTierA(vr);
            if (DeviceRelatedUtil.IsTahitiPlus(vr) || isParadisermTierA)
            {
                var textMsgCapble = DeviceRelatedUtil.GetTextMsgCapable(self.GetRecSetOfTopLevel("Radios")[0]);
                return textMsgCapble;
            }

            return true;
        }

        /// <summary>
        /// Binds the same three rule kinds and field as the method above, but under a different
        /// ProductFamily. Here the radio's text-message capability alone decides.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.ParadiseLight)]
        [HostNodeAttribute("Editable", "CAPPLUSUCL_TXTMSGALTTNTP")]
        [HostNodeAttribute("Visible", "CAPPLUSUCL_TXTMSGALTTNTP")]
        [HostNodeAttribute("Applicable", "CAPPLUSUCL_TXTMSGALTTNTP")]
        [ReferSetAttribute("Radios")]
        public static bool TextMessageAlertTone_ParLight_Visible(INode self)
        {
            var textMsgCapble = DeviceRelatedUtil.GetTextMsgCapable(self.GetRecSetOfTopLevel("Radios")[0]);
          
            return  textMsgCapble ;
        }

        #endregion

        /// <summary>
        /// Runs against the whole record set rather than one field. It passes the
        /// CAPPLUSDGTLALLSYSCALL key to PCRContactsUtility.CheckUniqueTypeValid, and on failure
        /// raises the error on the set node itself.
        /// </summary>
        [HostNodeAttribute("Valid", "RecSet")]
        [ReferSetAttribute("PCRContacts")]
        [ConsExceptionAttribute(Source = ConsExceptionType.MultiRecord)]
        public static bool OneCapplusAllCall_Valid(INode node)
        {
            if (!PCRContactsUtility.CheckUniqueTypeValid(node as IRecSet, "CapacityPlusCalls", "CAPPLUSUCL_CALLTYPE", CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSDGTLALLSYSCALL.Key))
            {
                node.SendInvalidError((CPSErrorCodes)200600301);
                return false;
            }
            return true;
        }

    }
}
