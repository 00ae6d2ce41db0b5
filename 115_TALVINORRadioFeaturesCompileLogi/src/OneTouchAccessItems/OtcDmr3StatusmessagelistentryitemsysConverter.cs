/*
 * On unpack, points the OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS reference at the status-message list
 * that owns the item referenced by its sibling field. It falls back to "NONE" or the first prepend
 * entry in two special cases, and throws if no list owns the item.
 */
using System;
using System.Globalization;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.OneTouchAccessItems
{
    [BLValueConverter("OneTouchAccessItems", "OTC_DMR3STATUSMESSAGELISTENTRYITEMSYS", ProductFamily.MtsProducts | ProductFamily.DM7000)]
    public class OtcDmr3StatusmessagelistentryitemsysConverter : UnpackOnlyConverter
    {
        public OtcDmr3StatusmessagelistentryitemsysConverter()
        {
            // UnPack reads only the sibling's CPValue, never this field's own, so the inherited
            // check is switched off.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IRefField dmr3SM = dlField.Cast<IRefField>();
            IRefField dmr3Item = dmr3SM.GetSiblingNotNull<IRefField>("OTC_DMR3STATUSMESSAGELISTENTRYITEM");
            IRecSet dmr3SMList = dlField.Document.Root.GetRecSetOfTopLevel("DMR3StatusMessageList");

            ReferenceValue dmr3ItemCpValue = dmr3Item.CPValue as ReferenceValue;
            // This test runs before the null test below, so an unresolved reference always yields
            // "NONE" rather than the prepend value.
            if (dmr3ItemCpValue != null && ResolvedStatus.ReferIDNotFound == dmr3ItemCpValue.ResolveStatus)
            {
                dmr3SM.Value = "NONE";
                return;
            }

            // A missing or non-ReferenceValue CPValue, or a prepended reference flagged
            // IsPrependValue, takes the first prepend entry's name. A prepended reference without
            // that flag falls through to the search.
            if (dmr3ItemCpValue == null || (ResolvedStatus.ReferIDPrepended == dmr3ItemCpValue.ResolveStatus && dmr3ItemCpValue.IsPrependValue))
            {
                dmr3SM.Value = dmr3SM.PrependKeyValueList.First().Value.Name;
                return;
            }

            // Scans every item of every list. The first list containing an item with the
            // referenced record's UUID wins.
            foreach (IRecord dmr3SMRow in dmr3SMList)
            {
                foreach (IRecord smRow in dmr3SMRow.GetRecSetFromSelf("DMR3StatusMessageListItems"))
                {
                    if (smRow.UUID == dmr3ItemCpValue.ReferRecord.UUID)
                    {
                        // Links this field to the owning list row, not to the matched item.
                        CompileUtility.SetupBLReference(dmr3SM, dmr3SMRow);
                        return;
                    }
                }
            }

            // Reached only when no list contains the referenced item.
            throw new ArgumentOutOfRangeException("dlField", string.Format(CultureInfo.InvariantCulture, "cannot find referring Status Message list: {0}", dmr3SM == null ? string.Empty : dmr3SM.FullName));
        }
    }
}
