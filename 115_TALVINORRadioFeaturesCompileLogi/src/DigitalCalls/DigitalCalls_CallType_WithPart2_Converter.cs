/*
 * Packs the digital-call type as two stored parts: DU_CALLTYPE holds the low three bits of the
 * list's CP value, and DU_CALLTYPEPART2 holds the bits above them. A private call over Bluetooth
 * is stored instead as the marker value 6, and a non-Bluetooth private call goes through the plain
 * list mapping. On unpack the two parts are joined again to find the list entry. The connection
 * type is derived from the call type's stored value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DigitalCalls
{
	[BLValueConverter("DigitalCalls", "DU_CALLTYPE", ProductFamily.AllDigital, "10.00.00")]
	public class DigitalCalls_CallType_WithPart2_Converter : CPListConverter
	{
		public static int PCBT_CPValue = 6;

		public override void Pack(IField dlField)
		{
			IListField GUIDLFieldIn1Node = dlField as IListField;
			int part2 = 0;

			if (GUIDLFieldIn1Node.Value == DU_CALLTYPE_Lov.PC.Key)
			{
				IListField type = dlField.GetSibling("DU_CONNECTTYPE") as IListField;
				if (type.Value == DU_CONNECTTYPE_Lov.BLUETOOTH.Key)
				{
					GUIDLFieldIn1Node.CPValue = PCBT_CPValue; // override with the Fake CP Value for PCBT;
					return;
				}
				else base.Pack(dlField);
			}
			else
			{
				var part2Field = dlField.GetSibling("DU_CALLTYPEPART2") as IIntegerField;
				if (part2Field != null)
				{
					part2 = Convert.ToInt32(part2Field.CPValue, NumberFormatInfo.InvariantInfo);
					// XOR with part2 << 3 clears the upper bits only if DU_CALLTYPEPART2 has
					// already been packed from the same list value.
					GUIDLFieldIn1Node.CPValue = GUIDLFieldIn1Node.ValueChoiceMap.FindCPValueByStringValue(GUIDLFieldIn1Node.Value)
												^ (part2 << 3);
				}
				else base.Pack(dlField);
			}
		}

		public override void UnPack(IField dlField)
		{
			int callType = Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo);
			int part2 = 0;

			// The marker is compared against DigitalCalls_CallType_Converter's constant, not this
			// class's field. On a match, callType is replaced by the number in PC's Value so that
			// the lookup below still resolves to PC.
			if (DigitalCalls_CallType_Converter.PCBT_CPValue == callType)
			{
				(dlField as IListField).Value = DU_CALLTYPE_Lov.PC.Key;
				callType = Convert.ToInt32(DU_CALLTYPE_Lov.PC.Value, NumberFormatInfo.InvariantInfo);
			}

			var part2Field = dlField.GetSibling("DU_CALLTYPEPART2") as IIntegerField;
			if (part2Field != null)
			{
				part2 = Convert.ToInt32(part2Field.CPValue, NumberFormatInfo.InvariantInfo);

				var field = ConvertTo<IListField>(dlField);
				// Example: a map value of 13 packs part2 as 13 >> 3 = 1 and this field as 13 ^ 8 =
				// 5. Unpacking joins them as 5 | 8 = 13.
				if (field != null) field.Value = field.ValueChoiceMap.FindStringValueByCPValue(callType | (part2 << 3));
			}
			else base.UnPack(dlField);
		}
	}

	[BLValueConverter("DigitalCalls", "DU_CALLTYPEPART2", ProductFamily.AllDigital, "10.00.00")]
	public class DigitalCalls_CallTypePart2_Converter : CPListConverter
	{
		public override void Pack(IField dlField)
		{
			var field = dlField as IIntegerField;

			var callTypeField = dlField.GetSibling("DU_CALLTYPE") as IListField;
			// Keeps only bit 3 and up, so a map value of 13 gives 1 and any value below 8 gives 0.
			field.CPValue = callTypeField.ValueChoiceMap.FindCPValueByStringValue(callTypeField.Value) >> 3;
		}

		/// <summary>
		/// Nothing is restored here; the call-type converter reads this field's CP value directly
		/// while it unpacks.
		/// </summary>
		public override void UnPack(IField dlField)
		{
			// PASS
		}
	}

	[BLValueConverter("DigitalCalls", "DU_CONNECTTYPE", ProductFamily.AllDigital)]
	public class DigitalCalls_ConnectionType_Converter : UnpackOnlyConverter
	{
		public override void UnPack(IField dlField)
		{
			var callType = dlField.GetSibling("DU_CALLTYPE") as IListField;
			var connType = dlField as IListField;

			// The result is BLUETOOTH only when the call type's stored value equals the Bluetooth
			// marker; every other value gives USB.
			if (Convert.ToInt32(callType.CPValue, NumberFormatInfo.InvariantInfo) == DigitalCalls_CallType_Converter.PCBT_CPValue)
			{
				connType.Value = DU_CONNECTTYPE_Lov.BLUETOOTH.Key;
			}
			else
			{
				connType.Value = DU_CONNECTTYPE_Lov.USB.Key;
			}
		}
	}
}
