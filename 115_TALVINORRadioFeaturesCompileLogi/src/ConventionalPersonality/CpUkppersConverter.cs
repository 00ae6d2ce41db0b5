/*
 * Packs the CP_UKPPERS reference into a ReferenceValue. When a contact record is selected, the
 * channel type picks a child record set along with its call-type and route-type field names.
 * PackContactType then searches the contact for an entry with an accepted call type, and if no
 * entry qualifies the pack throws. With no selection, the field's string value is resolved through
 * the prepend key list instead. UnPack is inherited from PcrContactsRefConverter.
 */
using System;
using System.Globalization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Contacts;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_UKPPERS",
        ProductFamily._P25_TRBO)]
    public class CpUkppersConverter : Contacts.PcrContactsRefConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField refField = dlField.Cast<IRefField>();
            var referenceValue = new ReferenceValue();

            if (refField.SelRecord != null)
            {
                IRecord ukpRecSel = refField.SelRecord;
                string ukpRecSet = string.Empty;
                string callType = string.Empty;
                string routeType = string.Empty;
                // Only P25_Phase1_Conv and PlusConventional channels set a record-set name. On any
                // other channel type, all three names stay empty.
                if (dlField.IsInChannel(ChannelTypes.P25_Phase1_Conv))
                {
                    ukpRecSet = "DigitalCalls";
                    callType = "DU_CALLTYPE";
                    routeType = "DU_ROUTETYPE";
                }
                else if (dlField.IsInChannel(ChannelTypes.PlusConventional))
                {
                    ukpRecSet = "CapacityPlusCalls";
                    callType = "CAPPLUSUCL_CALLTYPE";
                    routeType = "CAPPLUSUCL_ROUTETYPE";
                }
                bool isDigitalPackingSucceed = false;
                // With an empty set name the search is skipped, isDigitalPackingSucceed stays
                // false, and the pack throws below.
                if (!string.IsNullOrEmpty(ukpRecSet))
                {
                    isDigitalPackingSucceed = PackContactType(referenceValue, ukpRecSel, ukpRecSet, callType, routeType, isDigitalPackingSucceed);
                }                
                if (!isDigitalPackingSucceed)
                {
                    // The error names the field, so a selected contact with no usable call entry
                    // can be traced.
                    throw new ArgumentOutOfRangeException(nameof(dlField),
                        string.Format(CultureInfo.InvariantCulture, "unexpected reference: {0}", dlField?.FullName));
                }
            }
            else
            {
                // A prepend value has no record to refer to, so only its index in
                // PrependKeyValueList is stored.
                referenceValue.IsPrependValue = true;
                referenceValue.ReferenceIndex = refField.PrependKeyValueList.FindCPValueByStringValue(refField.Value);
            }
            // CPValue is assigned only on paths that did not throw, so a failed search leaves it
            // unchanged.
            refField.CPValue = referenceValue;
        }

        /// <summary>
        /// Returns true and sets refValue.ReferRecord on the first acceptable entry. Otherwise it
        /// returns bfind as passed, which the single caller passes as false.
        /// </summary>
        private static bool PackContactType(ReferenceValue refValue, IRecord contact, string contactType,string callType,
            string routeType, bool bfind)
        {
            foreach (var child in contact.Children)
            {
                // Children of another type, another name or with no records are skipped. The
                // TotalNum check keeps the [0] access below off an empty set.
                if (child is IRecSet && child.Name == contactType && (child as IRecSet).TotalNum > 0)
                {
                    // Only the first record of a matching set is tested for its call type.
                    IRecord ukpRec = (child as IRecSet)[0];
                    DigitalOrCapacityPlusCallTypes callTypes
                        = FieldValueRelatedUtil.GetDigitalOrCapacityPlusCallType(ukpRec, callType, routeType);
                    // Accepts the entry only when its call type is non-empty and made up of
                    // Private, Group or all-system call (AllSys); any other flag set rejects it.
                    if (callTypes != DigitalOrCapacityPlusCallTypes.None
                      && (callTypes & (DigitalOrCapacityPlusCallTypes.Private 
                      | DigitalOrCapacityPlusCallTypes.Group | DigitalOrCapacityPlusCallTypes.AllSys))
                      == callTypes)
                    {
                        refValue.ReferRecord = ukpRec;
                        bfind = true;
                        // The break stops at the first match, so later children are not examined.
                        break;
                    }
                }
            }

            return bfind;
        }
    }
}
