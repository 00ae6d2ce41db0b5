/*
 * Holds the external constraint rules for the DMR3 system record set, which the HostNode
 * attributes attach to fields and record sets. Network ID and network model are checked as a pair
 * that may appear on only one record. The ID rule compares stored values, and the model rule
 * compares the value about to be chosen. A new record's network ID defaults to one above the
 * current maximum, and the record set must not be empty.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Constraints.DMR3Systems
{
    [ConstraintSettingClass("DMR3Systems", ConstraintLevel.External)]
    public static class DMR3Systems_External
    {
        [HostNode("Valid", "DMR3SYS_NETWORKID")]
        [ReferSet("DMR3Systems")]
        public static bool DMR3SYS_NETWORKID_Valid(INode self)
        {
            var networkID = self as IIntegerField;
            var networkModle = self.GetSibling("DMR3SYS_NETWORKMODEL") as IListField;
            // Self's parent is its record and that record's parent is the record set, so this
            // counts every record with the same ID and model, self's own record included; two
            // records with ID 5 and the same model give a count of 2 and an error.
            var rules = (self.Parent.Parent as IRecSet).Where(x => (x.GetField("DMR3SYS_NETWORKID") as IIntegerField).Value == networkID.Value && (x.GetField("DMR3SYS_NETWORKMODEL") as IListField).Value == networkModle.Value);
            if (rules.Count() > 1)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_210700105);
                return false;
            }
            return true;
        }

        [HostNode("Valid_ItemValue", "DMR3SYS_NETWORKMODEL")]
        [ReferSet("DMR3Systems")]
        public static bool DMR3SYS_NetworkModel_Valid(INode self, string itemValue)
        {
            var networkID = self.GetSibling("DMR3SYS_NETWORKID") as IIntegerField;
            foreach (IRecord record in self.Parent.Parent as IRecSet)
            {
                IIntegerField targetNetworkID = record.GetField("DMR3SYS_NETWORKID") as IIntegerField;
                IListField targetNetworkModle = record.GetField("DMR3SYS_NETWORKMODEL") as IListField;
                // itemValue is the proposed model and is not yet stored, so self's own record is
                // skipped by reference and only other records with the same ID and that model
                // reject it.
                if (record != (self.Parent as IRecord) && targetNetworkID.Value == networkID.Value && targetNetworkModle.Value == itemValue)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_210700105);
                    return false;
                }
            }
            return true;
        }

        [HostNode("Default", "DMR3SYS_NETWORKID")]
        [ReferSet("DMR3Systems")]
        public static int NetworkId_Default(INode self)
        {
            // For example, existing IDs 1, 3 and 7 give a default of 8.
            return (self.Parent.Parent as IRecSet).Max(a => (a.GetField("DMR3SYS_NETWORKID") as IIntegerField).Value) + 1;
        }

        [HostNode("Valid", "RecSet")]
        [ReferSet("DMR3Systems", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.Astro25)]
        public static bool DMR3SystemRec_Valid(INode self)
        {
            // A DMR3 system record set with no records fails with ERR_210700801.
            if (!(self as IRecSet).Any())
            {
                self.SendInvalidError(CPSErrorCodes.ERR_210700801);
                return false;
            }
            return true;
        }

        [HostNode("Editable", "DMR3SYS_TBEACON_INTERVAL")]
        [ReferSet("ConventionalPersonality")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = ProductFamily.ASTRO, Version = "06.00.00")]
        public static bool DMR3SystemTbeaconIntervalEditable(INode self)
        {           
            // The beacon interval is editable wherever this product version marking applies.
            return true;
        }


    }
}
