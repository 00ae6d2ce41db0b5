/*
 * Unpacks a privacy alias reference, forcing the NONE choice outside analog conventional and
 * digital phase 1 and 2 channels.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
	public class PrivacyaliasConverter : BLRefFieldConverter
	{
		public override void UnPack(IField dlField)
		{
			var istrans = dlField.IsInChannel(ChannelTypes.AnalogConv
				| ChannelTypes.Digitalphase1
				| ChannelTypes.Digitalphase2);
			IRefField target = dlField.Cast<IRefField>();
			ReferenceValue renfValue = target.CPValue as ReferenceValue;
			if (!istrans)
			{
				target.Value = CP_ENHCPRVCYIT_Lov.NONE.Key;
			}
			else
			{
				// Inside such channels, a reference that resolved to an invalid value also falls
				// back to NONE instead of being unpacked.
				if (renfValue.ResolveStatus == ResolvedStatus.InvalidValue)
				{
					target.Value = CP_ENHCPRVCYIT_Lov.NONE.Key;
				}
				else
				{
					base.Unpack(target, target.CPValue);
				}
			}
		}
	}
}
