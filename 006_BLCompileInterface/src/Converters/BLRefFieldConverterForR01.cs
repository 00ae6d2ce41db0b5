/*
 * Works like the base reference converter, except that unpacking does nothing when the document's
 * codeplug version equals the R01.00.00 constant.
 */
using BL.Core.Interface;

namespace BL.Compile.Interface.Converters
{
	public class BLRefFieldConverterForR01 : BLRefFieldConverter
	{
		private const string Version01 = "R01.00.00";

		public override void UnPack(IField dlField)
		{
			if (dlField.Document.CodeplugVersion != Version01)
			{
				base.UnPack(dlField);
			}
		}
	}
}
