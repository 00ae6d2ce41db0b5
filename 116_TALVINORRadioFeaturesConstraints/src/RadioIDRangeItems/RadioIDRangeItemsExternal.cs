/*
 * Declares external constraints for RadioIDRangeItems. They decide whether the min ID, max ID and
 * access fields can be edited, and whether range records can be added or deleted. The decision
 * rests on the repeater type in LinkEstablishment and the ID range check flag in Security. Methods
 * carrying the "-06.00.00" ASTRODIGITAL attribute also apply to ASTROM3TRBO and check both
 * settings. The "_ver_600GE" methods carry the "06.00.00" attribute. They fall back to those
 * earlier rules when digital backhaul is disabled, and otherwise look only at the range check
 * flag. Each rule reads the first record of a top-level set, so that set is expected to hold at
 * least one record.
 */
using System;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

#pragma warning disable 1591
#pragma warning disable 1573
namespace TALVINOR.RadioFeatures.Constraints.RadioIDRangeItems
{
    [ConstraintSettingClass("RadioIDRangeItems", ConstraintLevel.External)]
    public static class RadioIdRangeItemsExternal
    {
        #region "related to 16167"
        [HostNode("Editable", RadioIDRangeItemsItem.RASSUIDRG_RASSUIDMINVAL), HostNode("Editable", RadioIDRangeItemsItem.RASSUIDRG_RASSUIDMAXVAL), HostNode("Editable", RadioIDRangeItemsItem.RASSUIDRG_RASSUACCESSALLOWED)]
        [ReferSet(SecurityItemType.RecordSet), ReferSet(LinkEstablishmentItemType.RecordSet)]
        [ProductCPVersion(Product = ProductFamily.ASTRODIGITAL, Version = "-06.00.00")]
        [ProductCPVersion(Product = ProductFamily.ASTROM3TRBO)]
        public static bool MinRadioID_Editable(INode self)
        {
            // Takes the first Security record, which holds the range check flag.
            var security = self.GetRecSetOfTopLevel(SecurityItemType.RecordSet)[0];
            var radioIdRangeChecked = security.GetFieldNotNull<IBoolField>(SecurityItemType.BR_RASSUIDRANGECHECK);
            var repeaterType = self.GetRecSetOfTopLevel(LinkEstablishmentItemType.RecordSet)[0].GetFieldNotNull<IListField>(LinkEstablishmentItemType.MTST_REPEATERTYPE);
            // Editing needs both conditions. For example, repeater type MSPEER with the flag on
            // still locks the fields, and SINGLESITE with the flag off locks them too.
            if ((repeaterType.Value == MTST_REPEATERTYPE_Lov.SINGLESITE.Key || repeaterType.Value == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
                && radioIdRangeChecked.Value)
            {
                return true;
            }
            return false;
        }

        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet(LinkEstablishmentItemType.RecordSet), ReferSet(SecurityItemType.RecordSet)]
        [ProductCPVersion(Product = ProductFamily.ASTRODIGITAL, Version = "-06.00.00")]
        [ProductCPVersion(Product = ProductFamily.ASTROM3TRBO)]
        public static bool RadioIDRangeItems_Add_Precheck(INode self)
        {
            return RadioIDRangeItems_Precheck(self);
        }

        /// <summary>
        /// Shared by the add and delete prechecks, this is looser than MinRadioID_Editable: every
        /// repeater type except MSPEER passes. It reads the flag from self.Parent instead of the
        /// top-level Security set, so the parent must be a record that has BR_RASSUIDRANGECHECK.
        /// </summary>
        private static bool RadioIDRangeItems_Precheck(INode self)
        {
            var repeaterType = self.GetRecSetOfTopLevel(LinkEstablishmentItemType.RecordSet)[0].GetFieldNotNull<IListField>(LinkEstablishmentItemType.MTST_REPEATERTYPE);
            var radioIdRangeChecked = self.Parent.Cast<IRecord>().GetFieldNotNull<IBoolField>(SecurityItemType.BR_RASSUIDRANGECHECK);
            if (repeaterType.Value != MTST_REPEATERTYPE_Lov.MSPEER.Key && radioIdRangeChecked.Value)
            {
                return true;
            }
            return false;
        }

        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet(LinkEstablishmentItemType.RecordSet), ReferSet(SecurityItemType.RecordSet)]
        [ProductCPVersion(Product = ProductFamily.ASTRODIGITAL, Version = "-06.00.00")]
        [ProductCPVersion(Product = ProductFamily.ASTROM3TRBO)]
        public static bool RadioIDRangeItems_Del_Precheck(INode self, IRecord delRecord)
        {
            // delRecord is not used, so the answer is the same whichever record is being deleted.
            return RadioIDRangeItems_Precheck(self);
        }
        #endregion

        #region "related to 40111"
        [HostNode("Editable", RadioIDRangeItemsItem.RASSUIDRG_RASSUIDMINVAL), HostNode("Editable", RadioIDRangeItemsItem.RASSUIDRG_RASSUIDMAXVAL), HostNode("Editable", RadioIDRangeItemsItem.RASSUIDRG_RASSUACCESSALLOWED)]
        [ReferSet(DigitalBackhaulItemType.RecordSet), ReferSet(SecurityItemType.RecordSet), ReferSet(LinkEstablishmentItemType.RecordSet)]
        [ProductCPVersion(Product = ProductFamily.ASTRODIGITAL, Version = "06.00.00")]
        public static bool MinRadioID_Editable_ver_600GE(INode self)
        {
            var digitalBackhaul = self.GetRecSetOfTopLevel(DigitalBackhaulItemType.RecordSet)[0];
            // With backhaul disabled, the pre-06.00.00 rule applies, repeater type included. With
            // backhaul enabled, the repeater type is ignored.
            if (!DeviceRelatedUtil.IsDigitalbackhaulEnabled(digitalBackhaul))
            {
                return MinRadioID_Editable(self);
            }
            return IsRadioIDRangeChecked(self);
        }

        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet(DigitalBackhaulItemType.RecordSet), ReferSet(LinkEstablishmentItemType.RecordSet), ReferSet(SecurityItemType.RecordSet)]
        [ProductCPVersion(Product = ProductFamily.ASTRODIGITAL, Version = "06.00.00")]
        public static bool RadioIDRangeItems_Del_Precheck_ver_600GE(INode self, IRecord delRecord)
        {
            var digitalBackhaul = self.GetRecSetOfTopLevel(DigitalBackhaulItemType.RecordSet)[0];
            if (!DeviceRelatedUtil.IsDigitalbackhaulEnabled(digitalBackhaul))
            {
                // This delegates to the earlier delete precheck, which itself ignores delRecord.
                return RadioIDRangeItems_Del_Precheck(self, delRecord);
            }
            return IsRadioIDRangeChecked(self);
        }

        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet(DigitalBackhaulItemType.RecordSet), ReferSet(LinkEstablishmentItemType.RecordSet), ReferSet(SecurityItemType.RecordSet)]
        [ProductCPVersion(Product = ProductFamily.ASTRODIGITAL, Version = "06.00.00")]
        public static bool RadioIDRangeItems_Add_Precheck_ver_600GE(INode self)
        {
            var digitalBackhaul = self.GetRecSetOfTopLevel(DigitalBackhaulItemType.RecordSet)[0];
            if (!DeviceRelatedUtil.IsDigitalbackhaulEnabled(digitalBackhaul))
            {
                // With backhaul disabled, adding follows the repeater-type precheck. With backhaul
                // enabled, only the Security flag decides.
                return RadioIDRangeItems_Add_Precheck(self);
            }
            return IsRadioIDRangeChecked(self);
        }

        /// <summary>
        /// This reads the flag from the first top-level Security record, unlike
        /// RadioIDRangeItems_Precheck, which reads it from the parent record.
        /// </summary>
        private static bool IsRadioIDRangeChecked(INode self)
        {
            var security = self.GetRecSetOfTopLevel(SecurityItemType.RecordSet)[0];
            var radioIdRangeChecked = security.GetFieldNotNull<IBoolField>(SecurityItemType.BR_RASSUIDRANGECHECK);

            return radioIdRangeChecked.Value;
        }
        #endregion
    }
}
#pragma warning restore 1591
#pragma warning restore 1573
