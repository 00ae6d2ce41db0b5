/*
 * Validation and default rules for a record set in which each record holds a network ID and a
 * network model list value. The two validators enforce that no two records share the same ID and
 * model pair. The ID validator checks from the integer field, and the model validator checks a
 * proposed list value before it is stored. The default ID is one past the largest ID in the set, a
 * set-level check rejects an empty set, and an editability hook always returns true. Every hook
 * reaches the other records by treating self.Parent.Parent as the record set.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.DMR3Systems
{
    [ConstraintSettingClassAttribute("DMR3Systems", ConstraintLevel.CPSLevel)]
    public static class Dmr3SystemsExternal
    {
        [HostNode("Valid", "DMR3SYS_NETWORKID")]
        [ReferSet("DMR3Systems")]
        public static bool DMR3SYS_NETWORKID_Valid(INode self)
        {
            IIntegerField networkID = self.Cast<IIntegerField>();

            IListField networkModle = self.GetSiblingNotNull<IListField>("DMR3SYS_NETWORKMODEL");

            // The count includes the record that owns this field, so more than one match means
            // another record has the same pair; two records holding ID 5 with the same model give
            // a count of 2 and an error.
            if (self.Parent.Parent.Cast<IRecSet>().Count(rec => rec.GetFieldNotNull<IIntegerField>("DMR3SYS_NETWORKID").Value == networkID.Value
               && rec.GetFieldNotNull<IListField>("DMR3SYS_NETWORKMODEL").Value == networkModle.Value) > 1)
            {
                self.SendInvalidError(CPSErrorCodes.RC_003801);
                return false;
            }
            return true;
        }

        [HostNode("Valid_ItemValue", "DMR3SYS_NETWORKMODEL")]
        [ReferSet("DMR3Systems")]
        public static bool DMR3SYS_NetworkModel_Valid(INode self, string itemValue)
        {
            IIntegerField networkIDNode = self.GetSiblingNotNull<IIntegerField>("DMR3SYS_NETWORKID");

            foreach (var record in self.Parent.Parent.Cast<IRecSet>())
            {
                // The proposed itemValue is not stored yet, so the owning record is skipped by
                // comparison and only other records can clash with the new ID and model pair.
                if (record != self.Parent.Cast<IRecord>() && record.GetFieldNotNull<IIntegerField>("DMR3SYS_NETWORKID").Value == networkIDNode.Value
                    && record.GetFieldNotNull<IListField>("DMR3SYS_NETWORKMODEL").Value == itemValue)
                {
                    self.SendInvalidError(CPSErrorCodes.RC_003801);
                    return false;
                }
            }

            return true;
        }

        [HostNode("Default", "DMR3SYS_NETWORKID")]
        [ReferSet("DMR3Systems")]
        public static int NetworkId_Default(INode self)
        {
            // Gaps are not reused: with IDs 1, 4 and 2 in the set, the default is 5.
            return self.Parent.Parent.Cast<IRecSet>().Max(rec => rec.GetFieldNotNull<IIntegerField>("DMR3SYS_NETWORKID").Value) + 1;
        }

        [HostNode("Valid", "RecSet")]
        [ReferSet("DMR3Systems", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.FM)]
        public static bool DMR3SystemRec_Valid(INode self)
        {
            // The set must keep at least one record.
            if (!self.Cast<IRecSet>().Any())
            {
                self.SendInvalidError(CPSErrorCodes.RC_003805);
                return false;
            }

            return true;
        }

        [HostNode("Editable", "DMR3SYS_TBEACON_INTERVAL")]
        [ReferSet("ConventionalPersonality")]
        [ProductCPVersion(Product = ProductFamily.PM, Version = "06.00.00")]
        public static bool DMR3SystemTbeaconIntervalEditable(INode self)
        {
            return true;
        }
    }
}
