/*
 * Derives the PhoneCalls flag TIIUCLELL_ONETCHCLFLG from references instead of user input. Pack
 * writes 1 when a One Touch Access item points at the phone-call record with a call type of
 * CALLALRT or PRICALL, and 0 otherwise. Unpack copies the stored integer back into the field
 * unchanged.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("PhoneCalls", "TIIUCLELL_ONETCHCLFLG", ProductFamily.Aruba)]
    public class TIIUCLELL_ONETCHCLFLG_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// The record checked is the field's grandparent record, reached through the field's parent
        /// and then the record set that holds it. Its referring fields come from
        /// ListAllReferFields.
        /// </summary>
        protected bool IsUsedInOTC(IField dlField)
        {
            // list all fields that refer to the owning record
            var referringFields = ((dlField.Parent.Parent as IRecSet).Parent as IRecord).ListAllReferFields();
            if (referringFields != null && referringFields.Count > 0)
            {
                foreach (var referringField in referringFields)
                {
                    var referringRecord = referringField.Parent as IRecord;
                    // Only referrers living in the OneTouchAccessItems record set count, and only
                    // when that record's OTC_CALLTYPE is one of the two listed keys. The first
                    // match returns true immediately.
                    if ((referringRecord.Parent as IRecSet).Name.Equals("OneTouchAccessItems")
                        && ((referringRecord.GetField("OTC_CALLTYPE") as IListField).Value == OTC_CALLTYPE_Lov.CALLALRT.Key ||
                        (referringRecord.GetField("OTC_CALLTYPE") as IListField).Value == OTC_CALLTYPE_Lov.PRICALL.Key))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override void Pack(IField dlField)
        {
            var integerField = ConvertTo<IIntegerField>(dlField);

            // The field's current value is ignored, and the radio value depends only on whether a
            // qualifying reference exists.
            if (IsUsedInOTC(dlField))
            {
                integerField.CPValue = 1;
            }
            else
            {
                integerField.CPValue = 0;
            }
        }

        public override void UnPack(IField dlField)
        {
            var integerField = ConvertTo<IIntegerField>(dlField);
            // No reverse lookup is done: whatever integer the radio holds becomes the value.
            integerField.Value = Convert.ToInt32(integerField.CPValue, NumberFormatInfo.InvariantInfo);
        }
    }
}
