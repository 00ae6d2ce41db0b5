/*
 * Decides, per product family and CP version, when radio ID range rows can be edited, added or
 * deleted. In the variants tagged MASTR3 or the "-06.00.00" version, editing needs a SINGLESITE or
 * MSCONTROLLER repeater type plus the range-check flag on the top-level Security record. Add and
 * delete instead need any repeater type other than MSPEER plus the flag on the parent record. The
 * _ver_600GE variants apply those same methods while digital backhaul is off; with it on, only the
 * Security flag decides.
 */
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.CustomException;

using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.RadioIDRangeItems
{
    [ConstraintSettingClass("RadioIDRangeItems", ConstraintLevel.External)]
    public static class RadioIDRangeItems_External
    {
        [HostNode("Editable", CommonUtil.RASSUIDRG_RASSUIDMINVAL)]
        [HostNode("Editable", CommonUtil.RASSUIDRG_RASSUIDMAXVAL)]
        [HostNode("Editable", CommonUtil.RASSUIDRG_RASSUACCESSALLOWED)]
        [ProductCPVersion(Product = ProductFamily.MASTRCM, Version = "-06.00.00")]
        [ProductCPVersion(Product = ProductFamily.MASTR3)]
        [ReferSet("Security")]
        [ReferSet("LinkEstablishment")]
        public static bool MinRadioID_Editable(INode self)
        {
            // Both lookups read the first record of a top-level set and need each set to hold at
            // least one record.
            IBoolField radioIdRangeField = self.GetRecSetOfTopLevel("Security")[0].GetField(CommonUtil.BR_RASSUIDRANGECHECK) as IBoolField;
            IListField repeaterTypeField = self.GetRecSetOfTopLevel("LinkEstablishment")[0].GetField(CommonUtil.MTST_REPEATERTYPE) as IListField;
            // Repeater type is tested first; the flag matters only for SINGLESITE or MSCONTROLLER,
            // and any other type, MSPEER included, returns false.
            if (repeaterTypeField.Value == MTST_REPEATERTYPE_Lov.SINGLESITE.Key ||
                repeaterTypeField.Value == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                if (radioIdRangeField.Value)
                {
                    return true;
                }
            }

            return false;
        }

        [HostNode("AddPrecheck", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.MASTRCM, Version = "-06.00.00")]
        [ProductCPVersion(Product = ProductFamily.MASTR3)]
        [ReferSet("LinkEstablishment")]
        [ReferSet("Security")]
        public static bool RadioIDRangeItems_Add_Precheck(INode self)
        {
            return RadioIDRangeItems_Precheck(self);
        }

        /// <summary>
        /// Shared by add and delete; the record being deleted is never consulted.
        /// </summary>
        private static bool RadioIDRangeItems_Precheck(INode self)
        {
            IListField repeaterTypeField = self.GetRecSetOfTopLevel("LinkEstablishment")[0].GetField(CommonUtil.MTST_REPEATERTYPE) as IListField;
            // Unlike the editability check, the flag is read from the set node's parent, which
            // must be a record for this cast to succeed.
            IBoolField radioIdRangeField = ((INodePath)self.Parent as IRecord).GetField(CommonUtil.BR_RASSUIDRANGECHECK) as IBoolField;
            // Example: SINGLESITE with the flag set returns true; MSPEER returns false whatever
            // the flag.
            if ((repeaterTypeField.Value != MTST_REPEATERTYPE_Lov.MSPEER.Key) && radioIdRangeField.Value)
            {
                return true;
            }

            return false;
        }

        [HostNode("DelPrecheck", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.MASTRCM, Version = "-06.00.00")]
        [ProductCPVersion(Product = ProductFamily.MASTR3)]
        [ReferSet("LinkEstablishment")]
        [ReferSet("Security")]
        public static bool RadioIDRangeItems_Del_Precheck(INode self, IRecord delRecord)
        {
            return RadioIDRangeItems_Precheck(self);
        }

        [HostNode("Editable", CommonUtil.RASSUIDRG_RASSUIDMINVAL)]
        [HostNode("Editable", CommonUtil.RASSUIDRG_RASSUIDMAXVAL)]
        [HostNode("Editable", CommonUtil.RASSUIDRG_RASSUACCESSALLOWED)]
        [ProductCPVersion(Product = ProductFamily.MASTRCM, Version = "06.00.00")]
        [ReferSet("DigitalBackhaul")]
        [ReferSet("Security")]
        [ReferSet("LinkEstablishment")]
        public static bool MinRadioID_Editable_ver_600GE(INode self)
        {
            // With backhaul off the older repeater-type rule applies unchanged; with it on the
            // repeater type is ignored.
            if (!DeviceRelatedUtil.IsDigitalbackhaulEnabled(self.GetRecSetOfTopLevel("DigitalBackhaul")[0]))
            {
                return MinRadioID_Editable(self);
            }
            else
            {
                // Example: backhaul on with the range check set returns true even for an MSPEER
                // repeater.
                return IsRadioIDRangeChecked(self);
            }
        }


        [HostNode("DelPrecheck", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.MASTRCM, Version = "06.00.00")]
        [ReferSet("DigitalBackhaul")]
        [ReferSet("LinkEstablishment")]
        [ReferSet("Security")]
        public static bool RadioIDRangeItems_Del_Precheck_ver_600GE(INode self, IRecord delRecord)
        {
            // The older delete precheck reads the flag from the parent record, while the backhaul
            // branch reads it from Security instead.
            if(!DeviceRelatedUtil.IsDigitalbackhaulEnabled(self.GetRecSetOfTopLevel("DigitalBackhaul")[0]))
            {
                return RadioIDRangeItems_Del_Precheck(self, delRecord);
            }
            else
            {
                return IsRadioIDRangeChecked(self);
            }
        }

        [HostNode("AddPrecheck", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.MASTRCM, Version = "06.00.00")]
        [ReferSet("DigitalBackhaul")]
        [ReferSet("LinkEstablishment")]
        [ReferSet("Security")]
        public static bool RadioIDRangeItems_Add_Precheck_ver_600GE(INode self)
        {
            if(!DeviceRelatedUtil.IsDigitalbackhaulEnabled(self.GetRecSetOfTopLevel("DigitalBackhaul")[0]))
            {
                // Mirrors the delete variant, so add and delete always agree for the same backhaul
                // state.
                return RadioIDRangeItems_Add_Precheck(self);
            }
            else
            {
                return IsRadioIDRangeChecked(self);
            }
        }

        /// <summary>
        /// Reads the range-check flag from the first Security record; the cast expects it to be a
        /// boolean field.
        /// </summary>
        private static bool IsRadioIDRangeChecked(INode self)
        {
            return (self.GetRecSetOfTopLevel("Security")[0].GetField(CommonUtil.BR_RASSUIDRANGECHECK) as IBoolField).Value;
        }
    }
}
