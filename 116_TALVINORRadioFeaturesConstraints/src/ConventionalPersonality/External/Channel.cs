/*
 * Holds the constraint checks for conventional-personality channel fields, each tied by HostNode
 * attributes to a check kind (Valid, Valid_ItemValue, Visible, Editable, PreCheck4SetValue) and a
 * channel field, with ProductCPVersion limiting some of them to certain product families. Most
 * read the radio-model record through DeviceRelatedUtil and branch on the model predicates it
 * offers. Checks that fail call SendInvalidError or post an error message before returning false,
 * so callers only need the bool. The friendly-name pre-check gathers the names used in the same
 * zone and hands them to a second method, which runs the confusability test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Assist;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Record)]
    public static class Channel
    {
        /////////////////////////////////////////
        /// \brief On Tonga radios the channel alias must be a valid Tonga alias.
        /////////////////////////////////////////
        [HostNode("Valid", ChannelModel.CP_CNVPERSALIAS)]
        [ReferSet(RootModel.VirtualRadioModel)]
        [ProductCPVersion(Product = ProductFamily.PCR)]
        public static bool ChannelNameValid(INode self)
        {
            // The radio-model record is read once and passed to the DeviceRelatedUtil predicates.
            // The alias test runs only for radios that IsAnyTonga accepts, so every other model
            // passes with any alias.
            IRecord radio = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            if (DeviceRelatedUtil.IsAnyTonga(radio) &&
                !DeviceRelatedUtil.IsTongaAliasValid(self.Cast<IStrField>().Value))
            {
                self.SendInvalidError(CPSErrorCodes.InvalidChannelAlias);
                return false;
            }

            return true;
        }

        /////////////////////////////////////////
        [HostNode("Valid", ChannelModel.Record)]
        [ReferSet(ZoneModel.Zone)]
        [ReferSet(ZoneModel.ZoneItems)]
        public static bool UnReferredChannel(INode node)
        {
            // ListAllReferFieldsInSet yields the ZoneItems fields that point at this channel
            // record. An empty result means no zone lists the channel, and that is reported as an
            // error.
            if (!node.Cast<IRecord>().ListAllReferFieldsInSet("ZoneItems").Any())
            {
                node.SendInvalidError(CPSErrorCodes.ChannelNotReferredByAnyZone);
                return false;
            }

            return true;
        }

        /////////////////////////////////////////
        [HostNode("Visible", ChannelModel.CP_CNIHBTSLTN)]
        [ReferSet(RootModel.VirtualRadioModel)]
        public static bool ChannelInhibit_Visible(INode self)
        {
            IField field = self.Cast<IField>();
            IRecord rd = DeviceRelatedUtil.GetVirtualRadioModelSet(self);

            // The advanced-model test comes first, so when it holds, the basic-model branch is
            // never reached and visibility depends only on the IdentificationRecordApply channel
            // test.
            if (DeviceRelatedUtil.IsAdvancedModelForChannelInhibit(rd))
            {
                return field.IsInChannel(ChannelTypes.IdentificationRecordApply);
            }

            // Otherwise the field shows only on basic models, and only in
            // ApplyWithoutTransferPermitted channels. A model that is neither advanced nor basic
            // hides it.
            return DeviceRelatedUtil.IsBasicModelForChannelInhibit(rd) &&
                   field.IsInChannel(ChannelTypes.ApplyWithoutTransferPermitted);
        }

        /////////////////////////////////////////////////////////////////
        /// \brief Description: Validate Valid_ItemValue of CP_CHNLBWDTH
        /// Req #: RPM00014514631
        /////////////////////////////////////////////////////////////////
        [HostNode("Valid_ItemValue", ChannelModel.CP_CHNLBWDTH)]
        [ReferSet(RootModel.VirtualRadioModel)]
        [ReferSet(RootModel.Radios)]
        public static bool ChannelBandwidth_kHz_Valid(INode self, string item)
        {
            // item is a candidate list key rather than the stored value, so each offered choice is
            // judged on its own. The 20 kHz key is rejected first when the radio lacks 20 kHz
            // capability, before the model-specific checks below.
            if (!DeviceRelatedUtil.Get20KhzBandwidthCapable(self) &&
                item == CP_CHNLBWDTH_Lov.STR_20KHZ.Key)

            {
                self.SendInvalidError(CPSErrorCodes.ChannelBandwidthNot20hKzCapable);

                return false;
            }

            IRecord rd = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // The two branches reject different key pairs: VHF Bandit or Paradise repeaters refuse
            // the plain 12.5 and 25 kHz keys, while every other radio refuses the combined 12.5/15
            // and 25/30 kHz keys. Example: STR_25KHZ fails on a VHF repeater, but on a non-VHF one
            // it falls through to true.
            if (DeviceRelatedUtil.IsBanditOrParadiseRepeater(rd) && DeviceRelatedUtil.IsVHF(rd))
            {
                if (item == CP_CHNLBWDTH_Lov.STR_12PT5KHZ.Key ||
                    item == CP_CHNLBWDTH_Lov.STR_25KHZ.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ChannelBandwidthNot125kHzOr25kHz);

                    return false;
                }
            }
            else
            {
                if (item == CP_CHNLBWDTH_Lov.STR_12PT5_15_KHZ.Key ||
                    item == CP_CHNLBWDTH_Lov.STR_25_30_KHZ.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ChannelBandwidthNot125and15kHzOr25and30kHz);

                    return false;
                }
            }

            return true;
        }

        /////////////////////////////////////////////////////////////////
        /// \brief Description: Validate Valid_ItemValue of CP_CHNLBWDTH
        /// Req #: RPM00014514631
        /////////////////////////////////////////////////////////////////
        [HostNode("Valid_ItemValue", ChannelModel.CP_CHNLBWDTH)]
        [ReferSet(RootModel.VirtualRadioModel)]
        [ReferSet(RootModel.VirtualRadioOptions)]
        public static bool ChannelBandwidth_kHz_Par_Valid(INode self, string item)
        {
            // All three conditions must hold: IsNA25KhzModel is true, the Cps2025KhzEnabled option
            // is off, and the key is one of the 20, 25/30 or 25 kHz entries. With the option on,
            // every key passes. This check is tagged on the same field and check kind as
            // ChannelBandwidth_kHz_Valid.
            if (DeviceRelatedUtil.IsNA25KhzModel(self) &&
                !self.CreateVirtualOptionsFields().Cps2025KhzEnabled &&
                (
                    item == CP_CHNLBWDTH_Lov.STR_20KHZ.Key ||
                    item == CP_CHNLBWDTH_Lov.STR_25_30_KHZ.Key ||
                    item == CP_CHNLBWDTH_Lov.STR_25KHZ.Key
                ))

            {
                self.SendInvalidError(CPSErrorCodes.ChannelBandwidthParadoxOr20DwrModelNot20Or25kHz);

                return false;
            }

            return true;
        }


        /////////////////////////////////////////////////////////////////
        /// \brief Matrix paradise Channel PoolMode/Capacity Plus Mode/Capacity Plus Multi-site Mode, the channel must belong 
        ///        to the zone whose type is Regular Zone.
        /// \par this function verifies
        ///        REQ#: 10416853
        /////////////////////////////////////////////////////////////////
        [HostNode("Valid_ItemValue", ChannelModel.CP_PERSTYPE)]
        [ReferSet(ZoneModel.Zone)]
        [ReferSet(ZoneModel.ZoneItems)]
        [ProductCPVersion(Product = ProductFamily.Matrix | ProductFamily.PAR | ProductFamily.ASTRO | ProductFamily.R5Family)]
        public static bool MatrixParadiseCapacityPlusZoneItems_Invalid(INode self, string value)
        {
            // value is the proposed CP_PERSTYPE key. The shared ValidateChannelTypeInZone helper
            // receives the NORMAL zone type here, while ChannelPoolCVN_Invalid passes CHANNELPOOL.
            return self.CreateConventionalPersonalityFields().ValidateChannelTypeInZone(value, ZP_ZONETYPE_Lov.NORMAL.Key);
        }

        /////////////////////////////////////////////////////////////////
        /// \brief 18043.3.27.18.40.3   R2.18   For Channel Pool CVN, the referred channel type shall be non-C-PLUS or non-CPMS.
        /// \Par TCs: 118043CA306-08-ConvPersFeaCRQP-CVN243-For
        /////////////////////////////////////////////////////////////////
        [HostNode("Valid_ItemValue", ChannelModel.CP_PERSTYPE)]
        [ReferSet(ZoneModel.Zone)]
        [ReferSet(ZoneModel.ZoneItems)]
        public static bool ChannelPoolCVN_Invalid(INode self, string value)
        {
            return self.CreateConventionalPersonalityFields().ValidateChannelTypeInZone(value, ZP_ZONETYPE_Lov.CHANNELPOOL.Key);
        }

        [HostNode("Editable", ChannelModel.CP_TOPDISPLAYCHANNELALIASNAME)]
        [ReferSet(SettingsModel.GeneralSettings)]
        [ProductCPVersion(Product = ProductFamily.Pagani)]
        public static bool TopDisplayChannelAliasName_Editable(INode self)
        {
            // Editability follows the general-settings switch for the top-display alias, not
            // anything on the channel itself.
            return self.CreateGeneralSettingsFields().TopDisplayChannelAliasEnabled();
        }

        [HostNode("Visible", ChannelModel.CP_CHANNELFRIENDLYNAME)]
        [ReferSet(ZoneModel.Zone)]
        [ReferSet(ZoneModel.ZoneItems)]
        [ProductCPVersion(Product = ProductFamily.Pagani)]
        public static bool ChannelFriendlyNameChannelPool_Visible(INode self)
        {
            // The zone is looked up from the parent record because self is the field. A channel
            // with no zone keeps the name visible, and only a CHANNELPOOL zone hides it.
            IRecord zone = self.Parent.Cast<IRecord>().GetZoneRecFromChannelRec();
            if (zone != null && zone.GetChildNotNull<IListField>(ZoneModel.ZP_ZONETYPE).Value ==
                    ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
            {
                return false;
            }

            return true;
        }

        [HostNode("PreCheck4SetValue", ChannelModel.CP_CHANNELFRIENDLYNAME)]
        [ReferSet(ZoneModel.ZoneItems)]
        [ReferSet(ConventionalPersonalityModel.ConventionalPersonality)]
        [ProductCPVersion(Product = ProductFamily.Pagani)]
        public static bool ChannelFriendlyNameConfusability_PreCheck(INode self, string value)
        {
            bool bResult = true;
            // Blank input, a document outside edit mode and suspended constraints all skip the
            // check and accept the value.
            if (string.IsNullOrWhiteSpace(value) || !self.Document.IsEditMode || self.Document.IsConstraintSuspended)
            {
                return bResult;
            }

            // Both sides are trimmed, so whitespace alone never counts as a change. Re-entering
            // the current name in another case, such as 'alpha' over 'Alpha', returns true with no
            // confusability check.
            value = value.Trim();
            string currFriendlyName = self.Cast<IStrField>().Value.Trim();
            if (String.Equals(value, currFriendlyName, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            List<string> friendlyNames = new List<string>();
            // Every record in the channel's record set is scanned, but only non-empty names from
            // channels in the same zone as this one are kept. A channel with no zone gets no check
            // and passes.
            IRecSet channelRecSet = self.RecSet;
            IRecord currZoneRec = self.Parent.Cast<IRecord>().GetZoneRecFromChannelRec();
            if (currZoneRec != null)
            {
                foreach (IRecord rec in channelRecSet)
                {
                    IStrField friendlyNameField = rec.GetChildNotNull<IStrField>("CP_CHANNELFRIENDLYNAME");
                    IRecord zoneRec = rec.GetZoneRecFromChannelRec();
                    if (zoneRec != null && !string.IsNullOrEmpty(friendlyNameField.Value) && currZoneRec.Equals(zoneRec))
                    {
                        friendlyNames.Add(friendlyNameField.Value.Trim());
                    }
                }

                // The channel's old name is swapped for the proposed one so that it is not
                // compared with itself. List.Remove drops only the first match, so if two channels
                // in the zone are named 'Alpha', one 'Alpha' stays in the list.
                friendlyNames.Remove(currFriendlyName);
                friendlyNames.Add(value);
                bResult = ChannelFriendlyNameConfusability_PreCheck_FirendlyNames(self, value, bResult, friendlyNames);
            }
            return bResult;
        }

        static bool ChannelFriendlyNameConfusability_PreCheck_FirendlyNames(INode self, string value, bool bResult, List<string> friendlyNames)
        {
            // With one name or fewer there is nothing to compare, so bResult is returned as passed
            // in.
            if (friendlyNames.Count > 1)
            {
                try
                {
                    // Names are lower-cased before CalculateConfusability runs with the "enu"
                    // argument. Its results are then matched back case-insensitively to the
                    // original names, so the message shows them as entered.
                    List<string> friendlyNamesLower = friendlyNames.Select(n => n.ToLower()).ToList();
                    List<string> confusedStrings = ConstraintsUtility.CalculateConfusability(value.ToLower(), friendlyNamesLower, "enu");
                    if (confusedStrings.Any())
                    {
                        List<string> confusedNames = friendlyNames.Where(n => confusedStrings.Any(s => String.Equals(n, s, StringComparison.CurrentCultureIgnoreCase))).ToList();
                        // The proposed value itself is dropped from the message parameters; only
                        // its first occurrence is removed.
                        confusedNames.Remove(value);
                        string[] names = confusedNames.ToArray();
                        self.PostVolatileMessageWithParams(MessageLevel.Error, CPSErrorCodes.ChannelFriendlyNameConfusability, names);
                        bResult = false;
                    }
                }
                catch
                {
                    // Any exception from the confusability calculation is reported as its own
                    // error code, and the value is refused.
                    self.PostVolatileMessageWithParams(MessageLevel.Error, CPSErrorCodes.ChannelFriendlyNameConvfusabilityException);
                    bResult = false;
                }
            }
            
            return bResult;
        }

        [HostNode("Valid", ChannelModel.CP_TOT)]
        [ReferSet(RootModel.VirtualRadioModel)]
        [ProductCPVersion(Product = ProductFamily.ASTRO, Version = VersionSignature.ASTRO_ASR_R24_22)]
        public static bool TOT_sec_Valid(INode self)
        {
            IRecord radioModel = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            // The value is read through a sibling lookup of CP_TOT, the same field this check is
            // tagged on. Only IsZambezi radios reject the Infinite custom value; every other model
            // accepts it.
            IIntegerField tot = self.GetSiblingNotNull<IIntegerField>(ChannelModel.CP_TOT);
            if (DeviceRelatedUtil.IsZambezi(radioModel) &&
                tot.Value == CP_TOT_CustomRangeLov.Infinite.Value)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidTOTValue);
                return false;
            }

            return true;
        }

    }
}
