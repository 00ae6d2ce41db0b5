/*
 * Derives menu subscription settings from related menu flags when packing. MENU_MESSAGE is packed
 * true if either the message or the status subscription is on. The write and quick-text
 * subscriptions are packed as 1 or 0 from a message flag: on DM1 always, and on DM5 only when
 * IsTahitiPlus is false for the first VirtualRadioModel record.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Menu
{
	[BLValueConverter("Menu", "MENU_MESSAGE", ProductFamily.STR6R)]
	public class MENU_MESSAGE_Converter : CPBoolConverter
	{
		public override void Pack(IField dlField)
		{
			var msgSubField = dlField.GetSibling("MENU_MSGSUB") as IBoolField;
			var statusSubField = dlField.GetSibling("MENU_STATUSSUB") as IBoolField;
			var msgField = dlField as IBoolField;

			// Both subscriptions off packs false; either one on packs true.
			if (!msgSubField.Value && !statusSubField.Value)
			{
				base.Pack(msgField, false);
			}
			else
			{
				base.Pack(msgField, true);
			}
		}
	}

	/// <summary>
	/// WriteSub/BQText Sub Logic for MPT and CONV
	/// </summary>
	[BLValueConverter("Menu", "MENU_WRITESUB", ProductFamily.DM1)]
	[BLValueConverter("Menu", "MENU_QTEXTSUB", ProductFamily.DM1)]
	public class MENU_WRITESUB_MatrixConverter : CPIntegerConverter
	{
		public override void Pack(IField dlField)
		{
			var thisField = dlField as IIntegerField;

			// DM1 reads MENU_MSG, while the DM5 converter reads MENU_MESSAGE.
			if ((dlField.GetSibling("MENU_MSG") as IBoolField).Value == true)
			{
				base.Pack(thisField, 1);
			}
			else
			{
				base.Pack(thisField, 0);
			}
		}

		public override void UnPack(IField dlField)
		{
			// A null CP value skips unpacking, leaving the field's current value as it is.
			if (dlField.CPValue != null)
            {
                base.UnPack(dlField);
            }
		}
	}

	[BLValueConverter("Menu", "MENU_WRITESUB", ProductFamily.DM5)]
	[BLValueConverter("Menu", "MENU_QTEXTSUB", ProductFamily.DM5)]
	public class MENU_WRITESUB_Converter : CPIntegerConverter
	{
		public override void Pack(IField dlField)
		{
			var thisField = dlField as IIntegerField;
			var recset = dlField.GetRecSetOfTopLevel("VirtualRadioModel");
			// Only the first VirtualRadioModel record is checked. When IsTahitiPlus is true, the
			// field is packed from its own value by the base converter.
			if (recset[0].IsTahitiPlus() == false)
			{
				if ((dlField.GetSibling("MENU_MESSAGE") as IBoolField).Value == true)
				{
					base.Pack(thisField, 1);
					return;
				}
				else
				{
					base.Pack(thisField, 0);
					return;
				}
			}

			base.Pack(dlField);
		}

		public override void UnPack(IField dlField)
		{
			// Same null guard as in the DM1 converter.
			if (dlField.CPValue != null)
            {
                base.UnPack(dlField);
            }
		}
	}
}
