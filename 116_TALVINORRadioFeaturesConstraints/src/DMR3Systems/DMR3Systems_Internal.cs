/*
 * Holds the internal constraint rules for DMR3 system records, and most of them depend on the
 * sibling FNE type field. For the NONMSIDMR3 type, several fields become uneditable and passive
 * setters give them fixed values. For DMREMERALD and PCCEMERALD, DMRLA is locked to the network
 * model's size. Two lookup tables keyed by network model give the upper bounds for DMRLA and for
 * network ID, and a model absent from a table falls back to the field's MaxOriginal. The file also
 * validates the IP strings and the master key, and it fills a newly added system's adjacent-site
 * list from its sites.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using SharedUtility;

namespace TALVINOR.RadioFeatures.Constraints.DMR3Systems
{
    [ConstraintSettingClass("DMR3Systems", ConstraintLevel.Internal)]
    public static class DMR3Systems_Internal
    {

        /// <summary>
        /// Gives the size for each network model, which serves as the DMRLA upper bound and as the
        /// value DMRLA is forced or clamped to.
        /// </summary>
        private static Dictionary<string, int> NetworkModelSize = new Dictionary<string, int>()
        {
            { DMR3SYS_NETWORKMODEL_Lov.TINY.Key, 3 },
            { DMR3SYS_NETWORKMODEL_Lov.SMALL.Key, 5 },
            { DMR3SYS_NETWORKMODEL_Lov.LARGE.Key, 8 },
            { DMR3SYS_NETWORKMODEL_Lov.HUGE.Key, 10 }
        };

        /// <summary>
        /// Gives the network ID ceiling for each model; TINY has no entry, so that model uses the
        /// field's MaxOriginal.
        /// </summary>
        private static Dictionary<string, int> NetworkSizeId = new Dictionary<string, int>()
        {
            { DMR3SYS_NETWORKMODEL_Lov.SMALL.Key, 127 },
            { DMR3SYS_NETWORKMODEL_Lov.LARGE.Key, 15 },
            { DMR3SYS_NETWORKMODEL_Lov.HUGE.Key, 5 }

        };

        [HostNode("Editable", "DMR3SYS_STUN_REVIVE_AUTH_ENABLE")]
        [HostNode("Editable", "MASTERKEY")]
        [HostNode("Editable", "DMR3SYS_COMPREHENSIVEHUNTINGENABLED")]        
         [HostNode("Editable", "DMR3SYS_PHONECALLSYSTEMTYPE")]      
        public static bool FNETypeRelatedFields_Editable(INode self)
        {
            // These four fields are editable for every FNE type except NONMSIDMR3.
            return self.GetSibling<IListField>("DMR3SYS_FNETYPE").Value != DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key;
        }

        [HostNode("Valid", "MASTERKEY")]
        public static bool MASTERKEY_Valid(INode self)
        {  
            // The master key needs at least one non-whitespace character, otherwise it fails with
            // ERR_210700501.
            if (string.IsNullOrWhiteSpace((self as IStrField).Value))
             {
                self.SendInvalidError(CPSErrorCodes.ERR_210700501);
                return false;
             }
            return true;
        }
        [HostNode("PassiveValueSetter", "DMR3SYS_STUN_REVIVE_AUTH_ENABLE")]
        [HostNode("PassiveValueSetter", "DMR3SYS_COMPREHENSIVEHUNTINGENABLED")]
        public static void FNETypeRelatedFields_ValueSetter(INode self)
        {
            // Both flags are true for any type other than NONMSIDMR3; together with the Editable
            // rule above, this keeps both flags false and locked for NONMSIDMR3.
            var fneType = self.GetSibling<IListField>("DMR3SYS_FNETYPE");
            (self as IBoolField).Value = fneType.Value != DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key;
        }

        [HostNode("PassiveValueSetter", "DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED", Enforced = false)]
        public static void DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED_ValueSetter(INode self)
        {
            // The flag is enabled only for the DMREMERALD and PCCEMERALD types and disabled for
            // every other type.
            var fneType = self.GetSibling<IListField>("DMR3SYS_FNETYPE");
            (self as IBoolField).Value = fneType.Value == DMR3SYS_FNETYPE_Lov.DMREMERALD.Key || fneType.Value == DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key;
        }

        [HostNode("Editable", "DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = ProductFamily.PCR, Version = "-15.00")]
        public static bool DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED_Editable_PreR2100(INode self)
        {
           // The flag is never editable under the "-15.00" marking, so its value comes only from
           // the passive setter above.
           return false;
        }

        [HostNode("Editable", "DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = ProductFamily.PCR, Version = "15.00")]
        public static bool DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED_Editable_R2100(INode self)
        {
            // Under the "15.00" marking, the user can edit the flag only when the FNE type is
            // NONMSIDMR3.
            return self.GetSibling<IListField>("DMR3SYS_FNETYPE").Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key;
        }

        [HostNode("Valid", "DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = ProductFamily.PCR, Version = "-15.00")]
        public static bool DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED_Valid_PreR2100(INode self)
        {
            var fneType = self.GetSibling<IListField>("DMR3SYS_FNETYPE");
            var isEnabled = self.GetSibling<IBoolField>("DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED");
            // The flag must equal "type is not NONMSIDMR3": NONMSIDMR3 with the flag on, or any
            // other type with the flag off, fails with ERR_210700901.
            if (fneType.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key && isEnabled.Value || fneType.Value != DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key && !isEnabled.Value)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_210700901);
                return false;
            }
            return true;
        }

        [HostNode("Valid", "DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED")]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = ProductFamily.PCR, Version = "15.00")]
        public static bool DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED_Valid_R2100(INode self)
        {
            var fneType = self.GetSibling<IListField>("DMR3SYS_FNETYPE");
            var isEnabled = self.GetSibling<IBoolField>("DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED");
            // Only the second half of the older rule remains, so NONMSIDMR3 may have the flag
            // either way while every other type still needs it on.
            if (fneType.Value != DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key && !isEnabled.Value)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_210700901);
                return false;
            }
            return true;
        }


        [HostNode("Editable", "DMR3SYS_DMRLA")]
        public static bool DMR3SYS_DMRLA_Editable(INode self)
        {
            var fneType = self.GetSibling<IListField>("DMR3SYS_FNETYPE");
            // DMRLA is editable except for the DMREMERALD and PCCEMERALD types, whose value the
            // setter below fixes.
            return fneType.Value != DMR3SYS_FNETYPE_Lov.DMREMERALD.Key && fneType.Value != DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key;
        }

        [HostNode("PassiveValueSetter", "DMR3SYS_DMRLA")]
        public static void DMR3SYS_DMRLA_ValueSetter(INode self)
        {
            var fneType = self.GetSibling<IListField>("DMR3SYS_FNETYPE");
            var networkModel = self.GetSibling<IListField>("DMR3SYS_NETWORKMODEL");
            var dmrla = self as IIntegerField;
            int maxvalue;
            // If the model is missing from NetworkModelSize, DMRLA is left untouched.
            if (NetworkModelSize.TryGetValue(networkModel.Value, out maxvalue))
            {
                // The two Emerald types always take the full size; for example, LARGE gives 8.
                if (fneType.Value == DMR3SYS_FNETYPE_Lov.DMREMERALD.Key || fneType.Value == DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key)
                {
                    dmrla.Value = maxvalue;
                }
                else if (dmrla.Value < 0 || dmrla.Value > maxvalue)
                {
                    // For other types, an out-of-range value is reset to the maximum rather than
                    // to the nearest bound, so with SMALL both 7 and -1 become 5.
                    dmrla.Value = maxvalue;
                }
            }
        }

        [HostNode("Max", "DMR3SYS_DMRLA")]
        public static int DMR3SYS_DMRLA_MaxValue(INode self)
        {
            var fneType = self.GetSibling<IListField>("DMR3SYS_FNETYPE");
            int maxValue = 0;
            // Only NONMSIDMR3 gets a model-based limit; other types keep 0 here and fall through
            // to MaxOriginal.
            if (fneType.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                var networkModel = self.GetSibling<IListField>("DMR3SYS_NETWORKMODEL");
                if (!NetworkModelSize.TryGetValue(networkModel.Value, out maxValue))
                {
                    // TryGetValue leaves maxValue at 0 on a miss, so an unknown model is given 10
                    // explicitly.
                    maxValue = 10;
                }
            }

            if (maxValue == 0)
            {
                maxValue = (self as IIntegerField).MaxOriginal;
            }

            return maxValue;
        }

        [HostNode("Max", "DMR3SYS_NETWORKID")]
        public static int DMR3SYS_NETWORKID_MaxValue(INode self)
        {
            var networkModel = self.GetSibling<IListField>("DMR3SYS_NETWORKMODEL");
            int maxValue;
            // For example, SMALL caps the ID at 127 and HUGE caps it at 5, while TINY uses
            // MaxOriginal.
            if (!NetworkSizeId.TryGetValue(networkModel.Value, out maxValue))
            {
                maxValue = (self as IIntegerField).MaxOriginal;
            }

            return maxValue;
        }

        [HostNode("Valid", "CALL_MONITOR_APPLICATION1_IP")]
        [HostNode("Valid", "CALL_MONITOR_APPLICATION2_IP")]
        [HostNode("Valid", "CALL_MONITOR_APPLICATION3_IP")]
        public static bool SystemIP_Valid(INode self)
        {
            var ip = (self as IStrField).Value;
            var ips = ip.Split('.');
            // Anything other than exactly four dot-separated parts fails with ERR_210700701; for
            // example, "10.1.1" fails here.
            if (ips.Length != 4)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_210700701);
                return false;
            }
            int octet;
            int zero = 0;
            for (int i = 0; i < ips.Length; i++ )
            {
                // Each part must parse as an int before the shared IP check runs.
                if(!int.TryParse(ips[i], out octet))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_210700701);
                    return false;
                }
                if (octet == 0)
                {
                    zero++;
                }                
            }

            if (zero == 4)
            {
                return true;
            }

            // Any other address passes only if SharedUtility.Utility.IsIPValid accepts it.
            if (SharedUtility.Utility.IsIPValid(false, ref ip, false))
            {
                return true;
            }

            self.SendInvalidError(CPSErrorCodes.ERR_210700701);
            return false;
        }

        [HostNode("Valid", "DMR3SYS_CONTROLLER_IP")]
        public static bool ControllerIP_Valid(INode self)
        {
            var ip = (self as IStrField).Value;
            var ips = ip.Split('.');
            if (ips.Length != 4)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_210700701);
                return false;
            }
            if (SharedUtility.Utility.IsIPValid(false, ref ip, false))
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.ERR_210700701);
            return false;
        }

        [HostNode("NewTopSetExtesion", "RecSet")]
        public static void ConNewRecordExtension_DMR3System(IRecSet recSet, IRecord cpRecord)
        {
            // Only records created through Add get the extension; every other creation kind
            // returns without touching the child sets.
            if (cpRecord.CreateRel != CreateRelationship.Add)
            {
                return;
            }
            var dmr3SiteRecSet = cpRecord.GetChild("DMR3Sites") as IRecSet;
            var adjsiteAlarmRecSet = cpRecord.GetChild("AdjacentSites") as IRecSet;
            // Appends one AdjacentSites record for each DMR3Sites record, copying the site ID and
            // alias and referencing the site by UUID, so the adjacent list starts out matching the
            // site list in the same order.
            foreach (var record in dmr3SiteRecSet)
            {
                var alarmRec = adjsiteAlarmRecSet.AppendRecordWiChildSet();
                (alarmRec.GetField("ADJACENT_SITEID") as IIntegerField).Value = ((record as INodeSet)["SLIST_SITEID"] as IIntegerField).Value;
                (alarmRec.GetField("ADJACENT_SITEALIAS") as IStrField).Value = ((record as INodeSet)["SLIST_SITE_ALIAS"] as IStrField).Value;
                (alarmRec.GetField("ADJACENT_REFSITE") as IRefField).Value = record.UUID;
            }
        }

        [HostNode("PassiveValueSetter", "DMR3SYS_PHONECALLSYSTEMTYPE")]
        public static void DMR3SYS_PHONECALLSYSTEMTYPE_ValueSetter(INode self)
        {
            var fneType = self.GetSibling("DMR3SYS_FNETYPE") as IListField;
            // For NONMSIDMR3 the phone call type is forced to dialing digits on the control
            // channel, and the shared Editable rule keeps it fixed; other FNE types keep whatever
            // value the field holds.
            if (fneType.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                (self as IListField).Value = DMR3SYS_PHONECALLSYSTEMTYPE_Lov.DIALING_DIGITS_ON_CONTROL_CHANNEL.Key;
            }
        }

        [HostNode("Editable", "DMR3SYS_TGSUBSCRIPTION")]
        public static bool DMR3SYS_TGSUBSCRIPTION_Editable(INode self)
        {
            var fneType = self.GetSibling<IListField>("DMR3SYS_FNETYPE");
            // The null-conditional means a missing FNE type sibling yields null, which differs
            // from both keys, so the field is then editable.
            return fneType?.Value != DMR3SYS_FNETYPE_Lov.DMREMERALD.Key && fneType?.Value != DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key;
        }

    }
}
