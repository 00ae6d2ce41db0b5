/*
 * Packs contact reference fields as ReferenceValue objects. If the field has a selected contact
 * record, the first record of one of the contact's child call sets (DigitalCalls,
 * CapacityPlusCalls, PhoneCalls or AnalogCalls) becomes the reference. If no record is selected,
 * the field's string value is looked up in the prepend list, and that index is stored with
 * IsPrependValue set. Two converters fix the call set; the one-touch and telemetry converters pick
 * it from a sibling mode list field. Unpacking is inherited from PCRContactsRefConverter, which
 * climbs two parents from the packed call record to the contact.
 */
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using ConverterUtil = TALVINOR.RadioFeatures.Utility.ConverterUtil;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Value converter for contact references that use the contact's digital call.
    /// </summary>
    [BLValueConverter("DigitalRXGroupListItems", "RXTG_DGUCLCOMP", ProductFamily.MOTOTRBO)]
    [BLValueConverter("DigitalEmergencySystems", "DESS_EMERGENCYGROUPIT", ProductFamily.PROSPR, "08.04.00")]
    public class DigitalCalls_Converter : PCRContactsRefConverter
    {
        /// <summary>
        /// Get the BL record's guid and save to CP value.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // Packing stores a ReferenceValue rather than a plain value, and the base UnPack reads
            // it back in that form.
            var field = ConvertTo<IRefField>(dlField);
            ReferenceValue rv = new ReferenceValue();
            // With no selected record the field holds a prepend choice, so the reference becomes
            // an index into the prepend list, found by the field's display string.
            if (field.SelRecord == null)
            {
                rv.IsPrependValue = true;
                rv.ReferenceIndex = field.PrependKeyValueList.FindCPValueByStringValue(field.Value);
            }
            else
            {
                // Only the contact's DigitalCalls set is used; if it is empty, ReferRecord stays
                // unset and the ReferenceValue is stored with neither a record nor the prepend
                // flag.
                IRecSet conArray = field.SelRecord.GetChild("DigitalCalls") as IRecSet;
                if (conArray.Count() > 0)//just use the first one
                {
                    rv.ReferRecord = conArray[0];
                }
            }
            dlField.CPValue = rv;
        }

        /// <summary>
        /// Resolves the packed call record back to its owning contact through the base converter.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
    }

    /// <summary>
    /// Registered for three record set and field pairs; it works like DigitalCalls_Converter except
    /// that the first CapacityPlusCalls record is referenced.
    /// </summary>
    [BLValueConverter("FlexibleCapacityPlusRXGroupListItems", "FLEXIBLECAPPLUSRXTGDLL_LEDITEM", ProductFamily.VERTEX)]
    [BLValueConverter("CapacityPlusRXGroupListItems", "CAPPLUS_RXTG_UCLCOMP", ProductFamily.MOTOTRBO)]
    [BLValueConverter("CapacityPlusEmergencySystems", "CAPPLUSESS_CAPPLUSECALLIDITEM", ProductFamily.MOTOTRBO)]
    public class CapplusCalls_Converter : PCRContactsRefConverter
    {
        /// <summary>
        /// Get the BL record's guid and save it to CP value.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            var field = ConvertTo<IRefField>(dlField);
            ReferenceValue rv = new ReferenceValue();
            if (field.SelRecord == null)
            {
                rv.IsPrependValue = true;
                rv.ReferenceIndex = field.PrependKeyValueList.FindCPValueByStringValue(field.Value);
            }
            else
            {
                IRecSet conArray = field.SelRecord.GetChild("CapacityPlusCalls") as IRecSet;
                if (conArray.Count() > 0)//just use the first one
                {
                    rv.ReferRecord = conArray[0];
                }

            }
            dlField.CPValue = rv;
        }

        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
    }



	/// <summary>
	/// Converts contact index to contact UUID
	/// </summary>
	[BLValueConverter("OneTouchAccessItems", "OTC_UCLITEM", ProductFamily.MOTOTRBO)]
    public class OTC_UCLITEM_MatPar_Converter : PCRContactsRefConverter
    {
        /// <summary>
        /// The sibling OTC_CALLMODETYPE picks the call set: both digital conventional modes map to
        /// DigitalCalls, the capacity plus mode maps to CapacityPlusCalls and the phone mode maps
        /// to PhoneCalls.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var field = ConvertTo<IRefField>(dlField);
            ReferenceValue rv = new ReferenceValue();

            string utily = string.Empty;
            var refModeType = field.GetSibling("OTC_CALLMODETYPE") as IListField;
            if (refModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key
                || refModeType.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                utily = "DigitalCalls";
            }
            else if (refModeType.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                utily = "CapacityPlusCalls";
            }
            else if (refModeType.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key)
            {
                utily = "PhoneCalls";
            }

            // Any other mode leaves utily empty, and then the prepend lookup runs even when a
            // record is selected; a null SelRecord with a known mode also takes the prepend path.
            if (field.SelRecord != null && utily != string.Empty)
            {
                IRecSet conArray = field.SelRecord.GetChild(utily) as IRecSet;
                if (conArray.Count() > 0)//just use the first one
                {
                    rv.ReferRecord = conArray[0];
                }
            }
            else
            {
                rv.IsPrependValue = true;
                rv.ReferenceIndex = field.PrependKeyValueList.FindCPValueByStringValue(field.Value);
            }
            dlField.CPValue = rv;

        }
        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
    }

    [BLValueConverter("OneTouchAccessItems", "OTC_UCLITEM", ProductFamily.MTS2000)]
    public class OTC_UCLITEM_Pho_Converter : PCRContactsRefConverter
    {
        /// <summary>
        /// Uses the same scheme keyed on the sibling OTC_CALLTYPE: PHONE uses PhoneCalls, CALLALRT
        /// and PRICALL both use AnalogCalls, and other call types fall to the prepend lookup.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var field = ConvertTo<IRefField>(dlField);
            ReferenceValue rv = new ReferenceValue();

            string utily = string.Empty;
            var refModeType = field.GetSibling("OTC_CALLTYPE") as IListField;
            if (refModeType.Value == OTC_CALLTYPE_Lov.PHONE.Key)
            {
                utily = "PhoneCalls";
            }
            else if (refModeType.Value == OTC_CALLTYPE_Lov.CALLALRT.Key
                || refModeType.Value == OTC_CALLTYPE_Lov.PRICALL.Key)
            {
                utily = "AnalogCalls";
            }

            if (field.SelRecord != null && utily != string.Empty)
            {
                IRecSet conArray = field.SelRecord.GetChild(utily) as IRecSet;
                if (conArray.Count() > 0)//just use the first one
                {
                    rv.ReferRecord = conArray[0];
                }
            }
            else
            {
                rv.IsPrependValue = true;
                rv.ReferenceIndex = field.PrependKeyValueList.FindCPValueByStringValue(field.Value);
            }
            dlField.CPValue = rv;

        }
        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
    }

	/// <summary>
	/// Converts contact index to contact UUID
    /// Get the BL record's guid and save to CP value.
	/// </summary>
	[BLValueConverter("TelemetryListItems", "TEL_DUCLITEM", ProductFamily.MOTOTRBO)]
    public class TEL_DUCLITEM_Converter : PCRContactsRefConverter
    {
        /// <summary>
        /// DGTLCONV6PT25 mode always picks DigitalCalls, DGTLCONVCAPPLUS chooses between
        /// DigitalCalls and CapacityPlusCalls below, and any other mode leaves utily empty and
        /// takes the prepend path.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var field = ConvertTo<IRefField>(dlField);
            ReferenceValue rv = new ReferenceValue();

            string utily = string.Empty;
            var refModeType = field.GetSibling("TEL_MODETYPE") as IListField;
            if (refModeType.Value == TEL_MODETYPE_Lov.DGTLCONV6PT25.Key)
            {
                utily = "DigitalCalls";
            }
            else if (refModeType.Value == TEL_MODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                var refHeader = field.GetSibling("TEL_HEADER") as IListField;
                var zoneItemRefField = field.GetSibling("TEL_OTTRPIT") as IRefField;
                bool zoneDigital = false;
                IRecord itemRecord = null;
                // A prepend zone item has no record to inspect, so zoneDigital stays false for it.
                if (!zoneItemRefField.IsValuePrepend)
                {
                    itemRecord = zoneItemRefField.SelRecord;
                    IRecord zoneRecord = null;
                    if (itemRecord != null)
                    {
                        // CP_PERSTYPE is read from the personality record that
                        // FieldValueRelatedUtil returns for the zone item's record.
                        zoneRecord = FieldValueRelatedUtil.GetReferPerosnalityOfZoneItem(itemRecord);
                    }

                    // If itemRecord is null, zoneRecord is null too and zoneDigital stays false.
                    zoneDigital = zoneRecord != null && ((zoneRecord.GetField("CP_PERSTYPE") as IListField).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key);
                }

                bool capplusEmergency = false;
                // Only the three telemetry button headers count as the emergency case.
                if (refHeader.Value == TEL_HEADER_Lov.TLMTRYBUTTON1.Key ||
                    refHeader.Value == TEL_HEADER_Lov.TLMTRYBUTTON2.Key ||
                    refHeader.Value == TEL_HEADER_Lov.TLMTRYBUTTON3.Key)
                {
                    capplusEmergency = true;
                }

                // DigitalCalls needs all three conditions. For example, header TLMTRYBUTTON2 with
                // a zone item whose personality is DGTLCONV6PT25 gives DigitalCalls; the same zone
                // with any other header, or a prepend zone item, gives CapacityPlusCalls.
                if (!zoneItemRefField.IsValuePrepend && zoneDigital && capplusEmergency)
                {
                    utily = "DigitalCalls";
                }
                else
                {
                    utily = "CapacityPlusCalls";
                }
            }

            if (field.SelRecord != null && utily != string.Empty)
            {
                IRecSet conArray = field.SelRecord.GetChild(utily) as IRecSet;
                if (conArray.Count() > 0)//just use the first one
                {
                    rv.ReferRecord = conArray[0];
                }
            }
            else
            {
                rv.IsPrependValue = true;
                rv.ReferenceIndex = field.PrependKeyValueList.FindCPValueByStringValue(field.Value);
            }
            dlField.CPValue = rv;
        }
        public override void UnPack(IField dlField)
        {
            base.UnPack(dlField);
        }
    }
}//end namespace
