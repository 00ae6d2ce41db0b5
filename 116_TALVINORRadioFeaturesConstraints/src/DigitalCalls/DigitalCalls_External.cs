/*
 * Constraint rules for digital call entries in a contact list. Each public method is tied by its
 * attributes to a field or record set and a rule kind (valid, editable, applicable). It reads
 * related top-level record sets such as Radios, GeneralSettings and VirtualRadioModel through the
 * node it receives, and returns whether the rule holds. Validity checks send a specific error code
 * on the node before returning false. The unaddressed-call rule uses a private helper that counts
 * matching calls across all contacts of the parent record set.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints.DigitalCalls
{
	/// <summary>
	/// External constraint set
	/// </summary>
	[ConstraintSettingClass("DigitalCalls", ConstraintLevel.CONSTRAINTLEVEL_DISPLAYMODEL)]
	public static class DigitalCalls_External
	{
        #region Valid
        [HostNode("Valid_ItemValue", "DU_CONNECTTYPE")]
        [ReferSet("PCRContacts")]
        [ReferSet("Radios")]
        public static bool ConnectionType_Valid(INode self, string value)
        {
            // Only the first Radios record is consulted. When its flag is false, choosing the
            // Bluetooth connection type is rejected; any other value passes whatever the flag
            // holds.
            var bluetoothField = self.GetRecSetOfTopLevel("Radios")[0].GetField("RC_BTFTCK") as IBoolField;
            if (!bluetoothField.Value && value == DU_CONNECTTYPE_Lov.BLUETOOTH.Key)
            {
                // The error is raised on the node itself before false is returned, so the caller
                // gets both the error code and the result.
                self.SendInvalidError(CPSErrorCodes.DigitalCalls_ERR_CONECTTYP_CANNOT_SELECTBULETOOTH);
                return false;
            }
            return true;
        }
        #endregion "Valid"

        #region Editable

        [HostNode("Editable", "DU_CALLPRCDTNEN")]
        [ReferSet("PCRContacts")]
        [ReferSet("GeneralSettings")]
        public static bool CallReceiveTone_Editable(INode self)
        {
            // The flag comes from the first GeneralSettings record only.
            var allCallTypeField = self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField("RC_DISABLEALLT") as IBoolField;
            IListField callTypeField = self.GetSibling("DU_CALLTYPE") as IListField;

            // The tone is locked only when the flag is true and the call type is one of the five
            // listed. For example, a group call with the flag set gives false, while the same call
            // with the flag clear, or any unlisted type, stays editable.
            if ((callTypeField.Value == DU_CALLTYPE_Lov.GRPCALL.Key || callTypeField.Value == DU_CALLTYPE_Lov.DGTLALLSYSCALL.Key || callTypeField.Value == DU_CALLTYPE_Lov.PRIVCALL.Key || callTypeField.Value == DU_CALLTYPE_Lov.SITECALL.Key || callTypeField.Value == DU_CALLTYPE_Lov.MULTISITECALL.Key) && allCallTypeField.Value == true)
            {
                return false;
            }

            return true;
        }

        [HostNode("Editable", "DU_CALLPRCDTNEN")]
        [ReferSet("PCRContacts")]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioModel")]
        public static bool CallReceiveTone_ParadiseLight_Editable(INode self)
        {
            var allCallTypeField = self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField("RC_DISABLEALLT") as IBoolField;
            // This variant reads the route type sibling rather than the call type, although the
            // local keeps the same name.
            IListField callTypeField = self.GetSibling("DU_ROUTETYPE") as IListField;
            var vrMdl = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // A non-regular route locks the tone only on models outside the two checked families.
            // On those two families the route type is ignored and only the flag decides.
            if ((!DeviceRelatedUtil.IsParadiseLight(vrMdl)) && (!DeviceRelatedUtil.IsTahitiPlus(vrMdl)) && (callTypeField.Value != DU_ROUTETYPE_Lov.REGULAR.Key))
            {
                return false;
            }

            // Otherwise editability is simply the inverse of the GeneralSettings flag.
            return !allCallTypeField.Value;
        }
        #endregion "Editable"

        #region "Decision model constraint"

        [HostNode("Valid", "RecSet")]
        [ReferSet("PCRContacts")]
        [ConsException(Source = ConsExceptionType.Decision)]
        public static bool OneDigitalAllCall_Valid(INode node)
        {
            // Both checks run the same helper over the whole set. The first failing check sends
            // its own error and stops, so at most one error is raised per call.
            if (!PCRContactsUtility.CheckUniqueTypeValid(node as IRecSet, "DigitalCalls", "DU_CALLTYPE", DU_CALLTYPE_Lov.DGTLALLSYSCALL.Key))
            {
                node.SendInvalidError(CPSErrorCodes.DigitalCalls_ERR_DGTLALLSYSCALL_SINGLETON_UNIQUE);
                return false;   
            }

            if (!PCRContactsUtility.CheckUniqueTypeValid(node as IRecSet, "DigitalCalls", "DU_CALLTYPE", DU_CALLTYPE_Lov.SITECALL.Key))
            {
                node.SendInvalidError(CPSErrorCodes.DigitalCalls_ERR_SITECALL_SINGLETON_UNIQUE);
                return false;   
            }

            return true;
        }

        [HostNode("Valid", "RecSet")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Marvin)]
        [ReferSet("PCRContacts")]
        [ConsException(Source = ConsExceptionType.Decision)]
        public static bool OneUnadressedCall_Valid(INode node)
        {
            // The helper is given the group call type, so only group calls inside the ID range
            // below are counted.
            if(!UnadressedCall_Valid(node, "DigitalCalls", "DU_CALLTYPE", DU_CALLTYPE_Lov.GRPCALL.Key))
            {
                node.SendInvalidError(CPSErrorCodes.Err_VR_MultipleUnadressedCalls);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true early unless the first record of this set is a call of the given type whose
        /// list ID is at or above 0x00FFFFE0; only then is the count across all contacts done.
        /// </summary>
        private static bool UnadressedCall_Valid(INode self, string callSetName, string callTypeField, string callTypeKey)
        {
            IRecSet set = self as IRecSet;
            // An empty call set cannot add to the count, so it passes at once.
            if (!set.Any())
            {
                return true;
            }

            if (!(set[0].GetField(callTypeField) as IListField).Value.Equals(callTypeKey))
            {
                return true;
            }            

            if ((set[0].GetField("DU_CALLLSTID") as IIntegerField).Value < 0x00FFFFE0)
            {
                return true;
            }

            // Walks every contact of the parent record set, takes its child call set by name and
            // counts calls of the type with IDs from 0x00FFFFE0 to 0x00FFFFEF inclusive. The rule
            // holds when the total is at most one. For example, two contacts each holding one
            // group call at 0x00FFFFE5 give a total of 2, so the result is false.
            return set.Parent.RecSet.Sum(contact => ((contact as IRecord).GetChild(callSetName) as IRecSet).Count(call => (((call as IRecord).GetField(callTypeField) as IListField).Value == callTypeKey
                && (((call as IRecord).GetField("DU_CALLLSTID") as IIntegerField).Value >= 0x00FFFFE0) 
                && !(((call as IRecord).GetField("DU_CALLLSTID") as IIntegerField).Value > 0x00FFFFEF))) ) <= 1;
        }
        #endregion

        #region "Applicable"
        /// <summary>
        /// If device is TahitiPlus or Paradise tier A, the text message alert tone is applicable only when the radio is text message capable.
        /// </summary>
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Paradise)]
        [ReferSet("PCRContacts")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("Radios")]
        [HostNode("Editable", "DU_TXTMSGALTTNTP")]
        [HostNode("Visible", "DU_TXTMSGALTTNTP")]
        [HostNode("Applicable", "DU_TXTMSGALTTNTP")]
        public static bool TextMessage_Applicable(INode self)
        {
            // Only the first VirtualRadioModel record decides the device family.
            var vrMdlRecSet = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];

            bool isParadiseTierA = DeviceRelatedUtil.IsParadiseTierA(vrMdlRecSet);
            // Models outside the two families are always applicable. For those two, the result
            // falls back to the text-message capability of the first Radios record.
            var result = !(DeviceRelatedUtil.IsTahitiPlus(vrMdlRecSet) || isParadiseTierA);
            if (!result)
            {
                //ParadiseTierA requires TextMsgCapable bit to be set
                result = DeviceRelatedUtil.GetTextMsgCapable(self.GetRecSetOfTopLevel("Radios")[0]);
            }
            return result;
        }

        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ParadiseLight)]
        [ReferSet("PCRContacts")]
        [ReferSet("Radios")]
        [HostNode("Editable", "DU_TXTMSGALTTNTP")]
        [HostNode("Visible", "DU_TXTMSGALTTNTP")]
        [HostNode("Applicable", "DU_TXTMSGALTTNTP")]
        public static bool TextMessage_ParLight_Visible(INode self)
        {
            // For this product family, editable, visible and applicable all depend only on the
            // capability read from the first Radios record.
            return DeviceRelatedUtil.GetTextMsgCapable(self.GetRecSetOfTopLevel("Radios")[0]);
        }

        #endregion
	}
}
