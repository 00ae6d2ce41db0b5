/*
 * Validation rules for the conventional personality component of scan list items. Both public
 * rules act only when the zone item references the conventional personality set; any other
 * reference passes unchecked. SP_CNVPERCOMP_Valid rejects missing and trunk-mode personalities and
 * hands CB channels to Valid_CbChannel, which needs a CB zone model and the CB frequency option.
 * The second rule rejects missing personalities, personalities whose parent set is not the
 * conventional one, and channels for which IsCapmaxChannel holds.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ScanListItems
{
    using CP = Consts.ConstFieldName;
    using Constraint = BL.Core.Interface.Constraints.ScanListItems;

    [ConstraintSettingClass(ConstraintSettingNames.ScanListItems, ConstraintLevel.Public)]
    public static class ScanListItemsExternal
    {
        [HostNode(Operations.Valid_Record, Constraint.SP_CNVPERCOMP_Valid_Targets)]
        [ReferSet(ReferSetNames.VirtualRadioModel)]
        [ReferSet(ReferSetNames.VirtualRadioOptions)]
        [ReferSet(ReferSetNames.Zone)]
        [ReferSet(ReferSetNames.ZoneItems)]
        [ReferSet(ReferSetNames.ConventionalPersonality)]
        public static bool SP_CNVPERCOMP_Valid(INode self, IRecord record)
        {
            if (record.GetFieldNotNull<IRefField>(CP.ZP_PERSIT).GetRefSetNameOfRefField() == ReferenceNames.ConventionalPersonality)
            {
                var refPersonality = record.GetReferPerosnalityOfZoneItem();
                if (refPersonality == null)
                {
                    self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.VirtualRadioModelNotSet);
                    return false;
                }
                // A personality with trunk mode enabled fails here with ConventionalNonTrunk
                // before its channel kind is looked at.
                if (refPersonality.GetFieldNotNull<IBoolField>(CP.CP_OBTRUNKMODE).IsBoolFieldEnabled())
                {
                    self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.ConventionalNonTrunk);
                    return false;
                }
                // Only channels whose CB channel list value is the CBCHANNEL key get the model
                // check; any other conventional channel passes.
                if (refPersonality.GetFieldNotNull<IListField>(CP.CP_CBCHANNEL).Value == Consts.CP_CBCHANNEL_Lov.CBCHANNEL.Key)
                {
                    return Valid_CbChannel(self);
                }
            }
            return true;
        }
        
        private static bool Valid_CbChannel(INode self)
        {
            // Both conditions must hold: IsCbZone on the model set and CbFrequencyEnabled in the
            // virtual options. If either is false, the error is sent and false returned.
            if (self.GetVirtualRadioModelSet().IsCbZone() && self.CreateVirtualOptionsFields().CbFrequencyEnabled)
            {
                return true;
            }
            else
            {
                self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.AnalogTorlaLioModelFailed);
                return false;
            }
        }

        [HostNode(Operations.Valid_Record, Constraint.SP_CNVPERCOMP_ConversionalPersonality_Valid_Targets)]
        [ReferSet(ReferSetNames.Zone)]
        [ReferSet(ReferSetNames.ZoneItems)]
        [ReferSet(ReferSetNames.ConventionalPersonality)]
        public static bool SP_CNVPERCOMP_ConversionalPersonality_Valid(INode self, IRecord record)
        {
            if (record.GetFieldNotNull<IRefField>(CP.ZP_PERSIT).GetRefSetNameOfRefField() == ReferenceNames.ConventionalPersonality)
            {
                // A personality that does not resolve is reported as VirtualRadioModelNotSet; one
                // that resolves but whose parent set is not the conventional personality set is
                // reported as SelectedItemNotPersonality.
                if (record.GetReferPerosnalityOfZoneItem() == null)
                {
                    self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.VirtualRadioModelNotSet);
                    return false;
                }

                var referPerosnalityOfZoneItem = record.GetReferPerosnalityOfZoneItem();
                if (referPerosnalityOfZoneItem == null ||
                    referPerosnalityOfZoneItem.Parent.Name != ReferenceNames.ConventionalPersonality)
                {
                    self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.SelectedItemNotPersonality);
                    return false;
                }

                // Checked last, once the personality is known to belong to the conventional set.
                if (referPerosnalityOfZoneItem.IsCapmaxChannel())
                {
                    self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.CapmaxChannelNotAvailable);
                    return false;
                }
            }
            return true;
        }
    }
}
