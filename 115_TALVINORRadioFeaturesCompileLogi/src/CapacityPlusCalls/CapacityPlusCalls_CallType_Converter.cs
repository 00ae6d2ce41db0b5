/*
 * Converts the CapacityPlus call-type list to and from its CP value. A private call over Bluetooth
 * is packed as the extra CP value held in PCBT_CPValue (6) instead of going through the list's own
 * mapping. On unpack, that value is turned back into the private-call entry. The connection-type
 * converter has no pack step: it derives Bluetooth or USB on unpack from the call type's stored
 * value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.CapacityPlusCalls
{
	[BLValueConverter("CapacityPlusCalls", "CAPPLUSUCL_CALLTYPE", ProductFamily.AllDigital)]
	public class CapacityPlusCalls_CallType_Converter : CPListConverter
	{
		/// <summary>
		/// Shared with the connection-type converter below, which compares the call type's stored
		/// value against this same field.
		/// </summary>
		public static int PCBT_CPValue = 6;

		public override void Pack(IField dlField)
		{
			IListField GUIDLFieldIn1Node = dlField as IListField;

			if (GUIDLFieldIn1Node.Value == CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPC.Key)
			{
				var type = dlField.GetSibling("CAPPLUSUCL_CONNECTTYPE") as IListField;
				// Only a private call reads the connection type; for any other call type the
				// connection setting has no effect on the packed value.
				if (type.Value == CAPPLUSUCL_CONNECTTYPE_Lov.BLUETOOTH.Key)
				{
					GUIDLFieldIn1Node.CPValue = PCBT_CPValue; // override with the Fake CP Value for PCBT;
				}
				else base.Pack(dlField);
			}
			else
			{
				base.Pack(dlField);
			}
		}

		public override void UnPack(IField dlField)
		{
			int callType = Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo);

			// The value 6 is tested before the base lookup, so a stored 6 unpacks as CAPPLUSPC.
			if (PCBT_CPValue == callType)
			{
				(dlField as IListField).Value = CAPPLUSUCL_CALLTYPE_Lov.CAPPLUSPC.Key;
			}
			else base.UnPack(dlField);
		}
	}

	[BLValueConverter("CapacityPlusCalls", "CAPPLUSUCL_CONNECTTYPE", ProductFamily.AllDigital)]
	public class CapacityPlusCalls_ConnectionType_Converter : UnpackOnlyConverter
	{
		public override void UnPack(IField dlField)
		{
			var callType = dlField.GetSibling("CAPPLUSUCL_CALLTYPE") as IListField;
			var connType = dlField as IListField;

			// Example: a call-type CP value of 6 yields BLUETOOTH; every other value yields USB.
			if (Convert.ToInt32(callType.CPValue, NumberFormatInfo.InvariantInfo) == CapacityPlusCalls_CallType_Converter.PCBT_CPValue)
			{
				connType.Value = CAPPLUSUCL_CONNECTTYPE_Lov.BLUETOOTH.Key;
			}
			else
			{
				connType.Value = CAPPLUSUCL_CONNECTTYPE_Lov.USB.Key;
			}
		}
	}
}
