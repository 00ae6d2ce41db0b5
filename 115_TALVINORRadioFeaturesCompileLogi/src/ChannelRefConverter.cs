/*
 * Translates channel references between the editing model and the device. In the model a field
 * selects a record that points at a channel through its ZP_PERSIT field; on the device the value
 * refers to that channel. Pack follows the selected record to its channel. UnPack goes the other
 * way for references left unresolved, scanning every zone's items for the first one whose
 * ZP_PERSIT matches the referred channel. UnPack also rewrites one scan field to a special value
 * for vote-scan lists. The attribute list binds this single class to every field it serves, keyed
 * by set name, field name and product family.
 */
using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    // Each attribute registers the converter for one set and field on the given product families.
    // A field name can appear more than once for different families, as MBPTTCHANSELECTION_ITEM1
    // to ITEM7 and RC_HOMECHANNELIT do.
    [BLValueConverter("ScanListItems", "SP_CNVPERCOMP", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_Conv)]
    [BLValueConverter("GeneralSettings", "RC_DSGPWRUPCHANITEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000)]
    [BLValueConverter("Accessories", "ACCY_DATARVTCHNL", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_Conv)]
    [BLValueConverter("SignalingSystems", "RC_EMERGENCYREVERTCHAN", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000)]
    [BLValueConverter("Telegrams", "RC_POWERUPAUTOTELGRAMREVERTCHAN", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000)]
    [BLValueConverter("Telegrams", "RC_POWERDOWNAUTOTELGRAMREVERTCHAN", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000)]
    [BLValueConverter("MDCCalls", "AU_RVRTPERS", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_Conv)]
    [BLValueConverter("QuikCallIICalls", "QU_RVRTPERS", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_Conv)]
    [BLValueConverter("OneTouchAccessItems", "OTC_HMREVTITEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_Conv)]
    [BLValueConverter("ConventionalPersonality", "CP_GPSRVRTPERSIT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_MDC)]
    [BLValueConverter("AutoAcknowledges", "S5AUTOACK_RVTCHNLITEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000)]
    [BLValueConverter("MDCMessageListItems", "MDCMSGLST_RVTPERITEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000)]
    [BLValueConverter("MDCStatusListItems", "MDCSTSLST_RVTPERITEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_DMR | Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000)]
    [BLValueConverter("TelemetryListItems", "TEL_OTTRPIT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_Conv)]
    [BLValueConverter("ScanItems", "SP_DSGTXMEM", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DM4600)]
    [BLValueConverter("RoamListItems", "SSP_CNVPERCOMP", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_Conv)]
    [BLValueConverter("CapacityPlusDataListItems", "DATAREVERT_PERSIT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_Conv)]
    [BLValueConverter("CapacityPlusVoiceListItems", "TP_PERSIT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DP4xxxE_Conv)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM1", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM2", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM3", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM4", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM5", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM6", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM7", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DR3000, "07.07.00")]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM1", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR3300e_and_XPR3500e)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM2", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR3300e_and_XPR3500e)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM3", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR3300e_and_XPR3500e)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM4", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR3300e_and_XPR3500e)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM5", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR3300e_and_XPR3500e)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM6", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR3300e_and_XPR3500e)]
    [BLValueConverter("Accessories", "MBPTTCHANSELECTION_ITEM7", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR3300e_and_XPR3500e)]
    [BLValueConverter("Accessories", "BR_WLRVRTCI", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR3500e)]
    [BLValueConverter("GeneralSettings", "RC_HOMECHANNELIT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.DM5600, "08.04.00")]
    [BLValueConverter("GeneralSettings", "RC_HOMECHANNELIT", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.XPR3300e_and_XPR3500e)]
    public class ChannelRefConverter : BLRefFieldConverter
    {
        // Pack stores the channel behind the selected record, not the record itself. If a zone
        // item Z is selected and its ZP_PERSIT selects channel C, the device reference points to
        // C; UnPackUnResolved later maps C back to a zone item.
        public override void Pack(IField dlField)
        {
            var refField = dlField.Cast<IRefField>();
            if (refField.SelRecord != null)
            {
                var refVal = new ReferenceValue();
                var chanField = refField.SelRecord.GetFieldNotNull<IRefField>("ZP_PERSIT");
                refVal.ReferRecord = chanField.SelRecord;
                refField.CPValue = refVal;
            }
            else
            {
                // With nothing selected, the base reference converter decides the device value.
                base.Pack(dlField);
            }
        }

        // UnPack first applies the SP_DSGTXMEM special case, then resolves any reference still
        // marked UnResolved; each step changes the field only when its condition holds.
        public override void UnPack(IField dlField)
        {
            var refFld = dlField.Cast<IRefField>();
            // refValue is null when the device value is not a ReferenceValue, and both later
            // checks then do nothing.
            var refValue = refFld.CPValue as ReferenceValue;
            if (dlField.Name == "SP_DSGTXMEM")
            {
                // A null reference yields a null type, which never equals the LASTACTIVECH value,
                // so the branch is skipped.
                var type = refValue == null ? (int?)null : refValue.IshItemName.Type;
                if (type == SP_DSGTXMEM_CustomRangeLov.LASTACTIVECH.Value)
                {
                    var scanType = refFld.GetSibling<IListField>("SP_SCLSTTYPE");
                    // A missing SP_SCLSTTYPE sibling gives null here; otherwise its device integer
                    // is mapped back to the list's string key.
                    var scanTypeValue = scanType == null ? null : scanType.ValueChoiceMap.FindStringValueByCPValue((int)scanType.CPValue);
                    // Only when the scan list type is CONVVOTESCAN is the last-active-channel
                    // choice shown as last-voted-channel.
                    if (scanTypeValue != null && scanTypeValue == SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
                    {
                        refFld.Value = SP_DSGTXMEM_CustomRangeLov.LASTVOTEDCHANNEL.Key;
                    }
                }
            }

            // This check runs for every field this converter serves, SP_DSGTXMEM included, after
            // the special case above.
            if (refValue != null && refValue.ResolveStatus == ResolvedStatus.UnResolved)
            {
                UnPackUnResolved(dlField, refFld, refValue);
            }
        }

        // Walks zones in top-level order and their items in set order, so when several zone items
        // point at the same channel the first one found becomes the selection. For example, if
        // zones A and B both hold channel C, the field resolves to A's item.
        static void UnPackUnResolved(IField dlField, IRefField refFld, ReferenceValue refValue)
        {
            var root = dlField.Document.Root;
            foreach (var zone in root.GetRecSetOfTopLevel("Zone"))
            {
                var chnSet = zone.GetRecSetFromSelf("ZoneItems");
                foreach (var channel in chnSet)
                {
                    var chnRef = channel.GetFieldNotNull<IRefField>("ZP_PERSIT");
                    // Compares the zone item's stored ZP_PERSIT value with the UUID of the channel
                    // the device value refers to, reversing what Pack did.
                    if (chnRef.Value == refValue.ReferRecord.UUID)
                    {
                        // Returning at the first match stops later zones from replacing it.
                        CompileUtility.SetupBLReference(refFld, channel);
                        return;
                    }
                }
            }

            // Reached only when no item in any zone refers to the channel; the message carries the
            // field's full name.
            throw new ArgumentOutOfRangeException("dlField",
                $"cannot find referring channel: {refFld?.FullName}");
        }

    }
}
