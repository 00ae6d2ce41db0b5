/*
 * Packs the timestamp string for IRIDIUM and GOLD from the selected DMR3 system record, falling
 * back to the inherited string packing.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using SharedUtility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
	[BLValueConverterAttribute("ConventionalPersonality", "ERS_TIMESTAMP",
		Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.IRIDIUM, "")]
	[BLValueConverterAttribute("ConventionalPersonality", "ERS_TIMESTAMP",
		Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.GOLD, "")]
	public class ErsTimestampConverters : CPStringConverter
	{
		public override void Pack(IField dlField)
		{
            IRefField sysRef = dlField.GetSibling<IRefField>("CP_DMR3SYSTEM");
            IRecord sysConRecord = sysRef?.SelRecord;
			if(sysConRecord != null)
			{
				// The record's Timestamp byte array is turned into text by the shared hex helper.
				dlField.CPValue = SharedUtility.Utility.ConvertByteArrayToHexString(sysConRecord.Timestamp);
			}
			else
			{
				base.Pack(dlField);
			}
		}
	}
}
