/*
 * Validates the record picked for a scan list item's SP_CNVPERCOMP field. Both methods are bound
 * to the same "Valid_Record" host key for SP_CNVPERCOMP. Each one first reads which set the
 * ZP_PERSIT reference field points into, and only checks records from the ConventionalPersonality
 * set; any other set passes with true. A failing check reports a CPSErrorCodes value through
 * SendInvalidError and returns false. The first method rejects on-board trunk channels and CB
 * channels that the current model does not support. The second rejects personalities whose parent
 * set is not ConventionalPersonality, or whose CP_PERSTYPE is DMR3TRUNKING.
 */
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints.ScanListItems
{
    [ConstraintSettingClass("ScanListItems", ConstraintLevel.Children)]
    public static class ScanListItems_External
    {
        #region SP_CNVPERCOMP_Valid_Record

        [HostNode("Valid_Record", ConDef.ScanListItems.SP_CNVPERCOMP)]
        [ReferSet(ConDef.RPT_Template.VirtualRadioModel)]
        [ReferSet(ConDef.RPT_Template.VirtualRadioOptions)]
        [ReferSet(ConDef.RPT_Template.Zone)]
        [ReferSet(ConDef.RPT_Template.ZoneItems)]
        [ReferSet(ConDef.RPT_Template.ConventionalPersonality)]
        public static bool SP_CNVPERCOMP_Valid(INode self, IRecord record)
        {
            // The name of the referenced set decides whether any checks apply. The cast assumes
            // ZP_PERSIT is an IRefField.
            var zoneItemRefFieldReferSetName = (record.GetField(ConDef.CodeplugZoneItems.ZP_PERSIT) as IRefField).GetRefSetNameOfRefField();
            if (zoneItemRefFieldReferSetName == ConDef.RPT_Template.ConventionalPersonality)
            {
                var conventionalRecord = record.GetReferPerosnalityOfZoneItem();
                if (conventionalRecord == null)
                {
                    // The reference names the ConventionalPersonality set, but no personality
                    // record resolves from it.
                    self.SendInvalidError(CPSErrorCodes.InvalidReferConventionalPersonality);
                    return false;
                }

                var obtRssi = conventionalRecord.GetField(ConDef.ConventionalPersonality.CP_OBTRUNKMODE) as IBoolField;
                // A missing CP_OBTRUNKMODE field is tolerated. The record is rejected only when
                // the field is both MVOApplicable and true.
                if (obtRssi != null && obtRssi.MVOApplicable && obtRssi.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidRefToOnBoardTrunkChannel);
                    return false;
                }
                var analogSignalingSystem = conventionalRecord.GetField(ConDef.ConventionalPersonality.CP_CBCHANNEL) as IListField;
                // A CB channel personality passes only if all three hold: the model region is
                // EMEA, IsSubModelCBZone is true, and OPTIONS_CFS_CBFREQUENCY is set. For example,
                // an EMEA CB-zone model with the option off still gets NotSupport_CP_CBCHANNEL.
                if (analogSignalingSystem.Value == CP_CBCHANNEL_Lov.CBCHANNEL.Key)
                {
                    // The model and options are read from record [0] of their top-level sets, so
                    // each set is expected to hold at least one record.
                    IRecord model = self.GetRecSetOfTopLevel(ConDef.RPT_Template.VirtualRadioModel)[0];
                    string curModelRegion = model.GetRegion();
                    IBoolField optionCFS_CBFrequency = self.GetRecSetOfTopLevel(ConDef.RPT_Template.VirtualRadioOptions)[0].GetField(ConDef.T_FEATURE.OPTIONS_CFS_CBFREQUENCY) as IBoolField;

                    if (curModelRegion == RS_RGNID_Lov.EMEA.Key && model.IsSubModelCBZone() && optionCFS_CBFrequency.Value)
                    {
                        return true;
                    }

                    self.SendInvalidError(CPSErrorCodes.NotSupport_CP_CBCHANNEL);
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region SP_CNVPERCOMP_VALID_Record
        [HostNode("Valid_Record", ConDef.ScanListItems.SP_CNVPERCOMP)]
        [ReferSet(ConDef.RPT_Template.Zone)]
        [ReferSet(ConDef.RPT_Template.ZoneItems)]
        [ReferSet(ConDef.RPT_Template.ConventionalPersonality)]
        public static bool SP_CNVPERCOMP_ConversionalPersonality_Valid(INode self, IRecord record)
        {
            var zoneItemRefFieldReferSetName = (record.GetField(ConDef.CodeplugZoneItems.ZP_PERSIT) as IRefField).GetRefSetNameOfRefField();
            if (zoneItemRefFieldReferSetName == ConDef.RPT_Template.ConventionalPersonality)
            {
                object conventionalRecord = record.GetReferPerosnalityOfZoneItem();
                if (conventionalRecord == null)
                {
                    // Unlike the first method, a missing personality here returns false without
                    // sending an error.
                    return false;
                }

                var zoneItemQuickPersonality = record.GetReferPerosnalityOfZoneItem();

                // The parent-set check catches a personality record that resolves but lives
                // outside ConventionalPersonality.
                if ((zoneItemQuickPersonality == null) || (zoneItemQuickPersonality.Parent.Name != ConDef.RPT_Template.ConventionalPersonality))
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidReferQuickPersonality);
                    return false;
                }

                var perType = zoneItemQuickPersonality.GetField(ConDef.ConventionalPersonality.CP_PERSTYPE) as IListField;
                // A personality with the DMR3TRUNKING type cannot be referred to from a scan list.
                if ((perType.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.DMR3TrunkingQuickPersonalityReferredForScanList);
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
