/*
 * Holds the constraint handlers for the DMR3Systems set, tied to fields through HostNode
 * attributes by property kind: Editable, Valid, Max and value setters. Most rules read the sibling
 * FNE type list field and branch on whether it holds the NONMSIDMR3 key or one of the two Emerald
 * keys. Two static tables map the network model key to a DMRLA cap and to a network ID maximum.
 * The DMRLA setter, the DMRLA Max handler and the network ID Max handler read these tables. The
 * file also validates IP strings, fills AdjacentSites when a record is attached, and generates a
 * system access key when remote inventory access is switched on.
 */
namespace TALVINOR.RadioFeatures.Constraints.DMR3Systems
{
    using System;
    using System.Collections.Generic;
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using RFResourceRepository;
    using Consts;

    [ConstraintSettingClass("DMR3Systems", ConstraintLevel.Set)]
    public static class Dmr3SystemsInternal
    {
        #region TopSet
        /// <summary>
        /// The DMRLA limit for each network model key, from TINY = 3 up to HUGE = 10. It is used to
        /// force or clamp the DMRLA value and as the DMRLA maximum under NONMSIDMR3.
        /// </summary>
        private static readonly Dictionary<string, int> NetworkModelSize = new Dictionary<string, int>
        {
            { DMR3SYS_NETWORKMODEL_Lov.TINY.Key, 3 },
            { DMR3SYS_NETWORKMODEL_Lov.SMALL.Key, 5 },
            { DMR3SYS_NETWORKMODEL_Lov.LARGE.Key, 8 },
            { DMR3SYS_NETWORKMODEL_Lov.HUGE.Key, 10 }
        };

        /// <summary>
        /// The network ID maximum for each model. TINY has no entry, so DMR3SYS_NETWORKID_MaxValue
        /// falls back to the field's MaxOriginal for it.
        /// </summary>
        private static readonly Dictionary<string, int> NetworkSizeId = new Dictionary<string, int>
        {
            { DMR3SYS_NETWORKMODEL_Lov.SMALL.Key, 127 },
            { DMR3SYS_NETWORKMODEL_Lov.LARGE.Key, 15 },
            { DMR3SYS_NETWORKMODEL_Lov.HUGE.Key, 3 }
        };

        /// <summary>
        /// Each listed field can be edited only while the FNE type is something other than
        /// NONMSIDMR3.
        /// </summary>
        [HostNode(Consts.PropName.Editable, "DMR3SYS_STUN_REVIVE_AUTH_ENABLE")]
        [HostNode(Consts.PropName.Editable, "MASTERKEY")]
        [HostNode(Consts.PropName.Editable, "DMR3SYS_COMPREHENSIVEHUNTINGENABLED")]
        [HostNode(Consts.PropName.Editable, "DMR3SYS_PHONECALLSYSTEMTYPE")]
        [HostNode(Consts.PropName.Editable, "DMR3SYS_ENHANCEDCALLHANDOVER")]
        public static bool FNETypeRelatedFields_Editable(INode self)
        {
            return CheckFNETypeNotOpenRadio(self);
        }

        public static bool CheckFNETypeNotOpenRadio(INode self)
        {
            // Lov not multilingual
            return self.GetSiblingNotNull<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE).Value != DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key;
        }

        [HostNode(Consts.PropName.Valid, "MASTERKEY")]
        public static bool MASTERKEY_Valid(INode self)
        {
            // A blank key fails only when the FNE type is not NONMSIDMR3. Under NONMSIDMR3 any
            // value passes, blank included.
            var strField = self.Cast<IStrField>();

            // Lov not multilingual
            if (self.GetSiblingNotNull<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE).Value != Consts.DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key &&
                string.IsNullOrWhiteSpace(strField.Value))
            {
                self.SendInvalidError(CPSErrorCodes.P25UCSMASTERKEYCANNOTBEEMPTYTOCHANGEFNE);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets both checkboxes to true for any FNE type other than NONMSIDMR3, and to false for
        /// NONMSIDMR3. Under NONMSIDMR3 the Editable rule above also locks them.
        /// </summary>
        [HostNode(Consts.PropName.PassiveValueSetter, "DMR3SYS_STUN_REVIVE_AUTH_ENABLE")]
        [HostNode(Consts.PropName.PassiveValueSetter, "DMR3SYS_COMPREHENSIVEHUNTINGENABLED")]
        public static void FNETypeRelatedFields_ValueSetter(INode self)
        {
            var fneType = self.GetSiblingNotNull<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE);
            var bl = self.Cast<IBoolField>();

            // Lov not multilingual
            bl.Value = fneType.Value != Consts.DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key;
        }

        /// <summary>
        /// The checkbox becomes true only for DMREMERALD or PCCEMERALD. Every other FNE type clears
        /// it.
        /// </summary>
        [HostNode(Consts.PropName.PassiveValueSetter, "DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED", Enforced = false)]
        public static void DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED_ValueSetter(INode self)
        {
            var fneType = self.GetSiblingNotNull<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE);
            var checkbox = self.Cast<IBoolField>();
            // Lov not multilingual
            checkbox.Value = fneType.Value == Consts.DMR3SYS_FNETYPE_Lov.DMREMERALD.Key || fneType.Value == Consts.DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key;
        }

        /// <summary>
        /// The product-version attribute selects this variant. Here the field is never editable,
        /// whatever the FNE type.
        /// </summary>
        [HostNode(Consts.PropName.Editable, "DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED")]
        [ProductCPVersion(Product = ProductFamily.E2Family, Version = "-15.00")]
        public static bool DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED_Editable_PreR2100(INode self)
        {
            return false;
        }

        /// <summary>
        /// This variant is selected for the other product attributes. The field can be edited only
        /// when the FNE type is NONMSIDMR3.
        /// </summary>
        [HostNode(Consts.PropName.Editable, "DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED")]
        [ProductCPVersion(Product = ProductFamily.E2Family, Version = "15.00")]
        [ProductCPVersion(Product = ProductFamily.EmeraldLaa)]
        public static bool DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED_Editable_R2100(INode self)
        {
            // Lov not multilingual
            return self.GetSiblingNotNull<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE).Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key;
        }

        [HostNode(Consts.PropName.Valid, "DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED")]
        [ProductCPVersion(Product = ProductFamily.E2Family, Version = "-15.00")]
        public static bool DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED_Valid_PreR2100(INode self)
        {
            // Lov not multilingual
            var fneType = self.GetSiblingNotNull<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE).Value;
            var checkbox = self.GetSiblingNotNull<IBoolField>("DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED").Value;
            // && binds tighter than ||, so there are two failing pairs: NONMSIDMR3 with the box
            // checked, or any other type with it unchecked. For example, NONMSIDMR3 with the box
            // unchecked passes, and DMREMERALD with it checked passes.
            if (fneType == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key && checkbox || fneType != DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key && !checkbox)
            {
                self.SendInvalidError(CPSErrorCodes.EnhancedChannelAccessDisplayErr);
                return false;
            }

            return true;
        }

        [HostNode(Consts.PropName.Valid, "DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED")]
        [ProductCPVersion(Product = ProductFamily.E2Family, Version = "15.00")]
        [ProductCPVersion(Product = ProductFamily.EmeraldLaa)]
        public static bool DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED_Valid_R2100(INode self)
        {
            // Only one case fails here: a type other than NONMSIDMR3 with the box unchecked. Under
            // NONMSIDMR3 either state passes, which matches this variant's Editable rule that
            // unlocks the box only then.
            var fneType = self.GetSiblingNotNull<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE);
            var checkbox = self.GetSiblingNotNull<IBoolField>("DMR3SYS_ENHANCED_CHANNEL_ACCESS_ENABLED");
            // Lov not multilingual
            if (fneType.Value != DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key && !checkbox.Value)
            {
                self.SendInvalidError(CPSErrorCodes.EnhancedChannelAccessDisplayErr);
                return false;
            }

            return true;
        }

        [HostNode(Consts.PropName.Editable, "DMR3SYS_DMRLA")]
        public static bool DMR3SYS_DMRLA_Editable(INode self)
        {
            // Locked for the two Emerald types, because there the value setter below forces DMRLA
            // to the model size.
            var fneType = self.GetSiblingNotNull<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE);

            // Lov not multilingual
            return (fneType.Value != DMR3SYS_FNETYPE_Lov.DMREMERALD.Key) && (fneType.Value != DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key);
        }

        [HostNode(Consts.PropName.PassiveValueSetter, "DMR3SYS_DMRLA")]
        public static void DMR3SYS_DMRLA_ValueSetter(INode self)
        {
            var fneType = self.GetSiblingNotNull<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE);
            var netModel = self.GetSiblingNotNull<IListField>("DMR3SYS_NETWORKMODEL");
            var addressCount = self.Cast<IIntegerField>();

            // If the network model key is not in the table, the value is left unchanged. Emerald
            // types always get the model size. Other types keep their value if it lies in 0..size
            // and are reset to size otherwise. For example, LARGE (8) turns 12 into 8, keeps 5 as
            // 5, and turns -1 into 8.
            if (NetworkModelSize.TryGetValue(netModel.Value, out var aliasCount))
            {
                // Lov not multilingual
                if (fneType.Value == DMR3SYS_FNETYPE_Lov.DMREMERALD.Key ||
                    fneType.Value == DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key)
                {
                    addressCount.Value = aliasCount;
                    return;
                }

                if (addressCount.Value < 0 || addressCount.Value > aliasCount)
                {
                    addressCount.Value = aliasCount;
                }
            }
        }

        [HostNode(Consts.PropName.Max, "DMR3SYS_DMRLA")]
        public static int DMR3SYS_DMRLA_MaxValue(INode self)
        {
            var fneType = self.GetSiblingNotNull<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE);

            // Zero marks "no cap found". Any FNE type other than NONMSIDMR3 keeps 0 and so ends up
            // at MaxOriginal.
            int returnValue = 0;

            // Lov not multilingual
            if (fneType.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                var networkModel = self.GetSiblingNotNull<IListField>("DMR3SYS_NETWORKMODEL");
                // Under NONMSIDMR3, a model key not in the table gets 10 (the HUGE size) instead
                // of MaxOriginal.
                if (!NetworkModelSize.TryGetValue(networkModel.Value, out returnValue))
                {
                    returnValue = 10;
                }
            }

            if (returnValue == 0)
            {
                returnValue = self.Cast<IIntegerField>().MaxOriginal;
            }

            return returnValue;
        }

        [HostNode(Consts.PropName.Max, "DMR3SYS_NETWORKID")]
        public static int DMR3SYS_NETWORKID_MaxValue(INode self)
        {
            var networkModel = self.GetSiblingNotNull<IListField>("DMR3SYS_NETWORKMODEL");
            // For example, SMALL gives 127, LARGE 15 and HUGE 3. TINY, or any key not in the
            // table, gives the field's own MaxOriginal.
            if (!NetworkSizeId.TryGetValue(networkModel.Value, out var networkId))
            {
                networkId = self.Cast<IIntegerField>().MaxOriginal;
            }

            return networkId;
        }

        [HostNode(Consts.PropName.Valid, "CALL_MONITOR_APPLICATION1_IP")]
        [HostNode(Consts.PropName.Valid, "CALL_MONITOR_APPLICATION2_IP")]
        [HostNode(Consts.PropName.Valid, "CALL_MONITOR_APPLICATION3_IP")]
        public static bool SystemIP_Valid(INode self)
        {
            var strField = self.Cast<IStrField>();
            var ipValue = strField.Value;
            // The string must split on '.' into exactly four parts, and each part must parse as an
            // int. An empty or non-numeric part, as in "1..2.3", fails at once.
            var parts = ipValue.Split('.');
            if (parts.Length != 4)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidIP);
                return false;
            }

            var count = 0;

            for (var i = 0; i < parts.Length; i++)
            {
                if (!int.TryParse(parts[i], out var res))
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidIP);
                    return false;
                }

                if (res == 0)
                {
                    count++;
                }
            }

            if (count == 4)
            {
                return true;
            }

            // Any other four-part numeric string goes to IsIPValid with both flags false. ipValue
            // is passed by ref, but only the local variable is affected, because strField.Value is
            // never assigned here.
            if (SharedUtility.Utility.IsIPValid(false, ref ipValue, false))
            {
                return true;
            }

            self.SendInvalidError(CPSErrorCodes.InvalidIP);
            return false;
        }

        [HostNode(Consts.PropName.Valid, "DMR3SYS_CONTROLLER_IP")]
        public static bool ControllerIP_Valid(INode self)
        {
            var strField = self.Cast<IStrField>();
            var ipValue = strField.Value;

            if (ipValue.Split('.').Length != 4)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidIP);
                return false;
            }

            if (SharedUtility.Utility.IsIPValid(false, ref ipValue, false))
            {
                return true;
            }

            self.SendInvalidError(CPSErrorCodes.InvalidIP);
            return false;
        }

        [HostNode(Consts.PropName.NewTopSetExtesion, Consts.RefSetName.RecSet)]
        public static void ConNewRecordExtension_DMR3System(IRecSet recSet, IRecord cpRecord)
        {
            // Runs when a record is added to the set. Only records created with the Attach
            // relationship get adjacent sites; any other relationship returns without changes.
            if (cpRecord.CreateRel != CreateRelationship.Attach)
            {
                return;
            }

            var dmr3Sites = cpRecord.GetChildNotNull<IRecSet>("DMR3Sites");
            var adjacentSites = cpRecord.GetChildNotNull<IRecSet>("AdjacentSites");
            // Appends one AdjacentSites row for each DMR3Sites row. It copies the site ID and
            // alias and points ADJACENT_REFSITE at the site record's UUID. Rows already in
            // AdjacentSites are not consulted.
            foreach (var sites in dmr3Sites)
            {
                var newSir = adjacentSites.AppendRecordWiChildSet();
                newSir.GetFieldNotNull<IIntegerField>("ADJACENT_SITEID").Value = sites["SLIST_SITEID"].Cast<IIntegerField>().Value;
                newSir.GetFieldNotNull<IStrField>("ADJACENT_SITEALIAS").Value = sites["SLIST_SITE_ALIAS"].Cast<IStrField>().Value;
                newSir.GetFieldNotNull<IRefField>("ADJACENT_REFSITE").Value = sites.UUID;
            }              
        }

        /// <summary>
        /// Only under NONMSIDMR3 is the phone call system type forced to
        /// DIALING_DIGITS_ON_CONTROL_CHANNEL. Other FNE types keep the current selection.
        /// </summary>
        [HostNode(Consts.PropName.PassiveValueSetter, "DMR3SYS_PHONECALLSYSTEMTYPE")]
        public static void DMR3SYS_PHONECALLSYSTEMTYPE_ValueSetter(INode self)
        {
            // Lov not multilingual
            if (self.GetSiblingNotNull<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE).Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                // Lov not multilingual
                self.Cast<IListField>().Value = DMR3SYS_PHONECALLSYSTEMTYPE_Lov.DIALING_DIGITS_ON_CONTROL_CHANNEL.Key;
            }
        }

        [HostNode(Consts.PropName.Editable, "DMR3SYS_TGSUBSCRIPTION")]
        public static bool DMR3SYS_TGSUBSCRIPTION_Editable(INode self)
        {
            // GetSibling is used with ?., so if no sibling is returned, both comparisons see null
            // and, given non-null Emerald keys, the field stays editable. Otherwise it is locked
            // for the two Emerald types.
            var fneType = self.GetSibling<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE);
            return fneType?.Value != DMR3SYS_FNETYPE_Lov.DMREMERALD.Key && fneType?.Value != DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key;
        }

        [HostNode(Consts.PropName.Editable, "DMR3SYS_SITE_RESTRICTION_ENABLE")]
        [ProductCPVersion(Product = ProductFamily.EmeraldRoot, Version = "07.00")]
        public static bool DMR3SYS_SITE_RESTRICTION_ENABLE(INode self)
        {
            // The inverse of the TGSUBSCRIPTION rule: editable only for the Emerald types. It is
            // false when no sibling is returned.
            var fneType = self.GetSibling<IListField>(DMR3SYS_SITE_DEF.DMR3SYS_FNETYPE);
            return fneType?.Value == DMR3SYS_FNETYPE_Lov.DMREMERALD.Key || fneType?.Value == DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key;
        }

        [HostNode(Consts.PropName.ActiveValueSetter, Consts.RefSetName.Record)]
        [Trigger(SetName = "DMR3Systems", FieldName = "MOTOTRBO_SERVICE_TOOLKIT_ENABLE_REMOTE_INVENTORY_ACCESS")]
        public static void MOTOTRBO_SERVICE_TOOLKIT_ENABLE_REMOTE_INVENTORY_ACCESS_ValueSetter(INode self, INode trigger)
        {
            var enableRemoteInventoryAccessCheckbox = trigger.Cast<IBoolField>();
            // Acts only when the trigger checkbox has just changed and is now true. Clearing it,
            // or leaving it unchanged, does nothing.
            if (!enableRemoteInventoryAccessCheckbox.ValueChanged || !enableRemoteInventoryAccessCheckbox.Value)
            {
                return;
            }

            var systemAccessKeyField = trigger.GetSibling<IStrField>("MOTOTRBO_SERVICE_TOOLKIT_SYSTEM_ACCESSS_KEY");

            // An existing non-empty access key is never overwritten. A key is generated only when
            // the field is null or empty.
            if (!string.IsNullOrEmpty(systemAccessKeyField.Value))
            {
                return;
            }

            // The record's UUID is the only input to the key generator, so the key is produced for
            // this record.
            var uuid = self.Cast<IRecord>().UUID;
            systemAccessKeyField.Value = CommonUtility.SystemAccessKey.SystemAccessKeyGenerator.Generate(uuid);
        }
        #endregion
    }
}
