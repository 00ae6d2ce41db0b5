/*
 * Packs the site identification for IRIDIUM and GOLD from the site referenced through
 * CP_DMR3Sites, not from the DMR3 system. A selected site supplies its integer SLIST_SITEID;
 * otherwise the field's own culture-insensitive string is packed.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
	[BLValueConverterAttribute("ConventionalPersonality", "ERS_EMERALDSITEIDENTIFICATION", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.IRIDIUM, "")]
	[BLValueConverterAttribute("ConventionalPersonality","ERS_EMERALDSITEIDENTIFICATION", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.GOLD, "")]
	public class ErsEmeraldsiteidentificationConverter : CPIntegerConverter
	{
		public override void Pack(IField dlField)
		{

			//Get DMR3Site, use ref value to improve performance
			IRefField sysRef = dlField.GetSibling<IRefField>("CP_DMR3Sites");
			// A missing reference field and a reference with no selected site both lead to the
			// fallback.
			IRecord sysConRecord = sysRef?.SelRecord;
			if (sysConRecord != null)
			{
				//Site exists, directly use its value 
				IIntegerField sysConField = sysConRecord.GetFieldNotNull<IIntegerField>("SLIST_SITEID");
				dlField.CPValue = sysConField.Value;
			}
			else
			{
				dlField.CPValue = dlField.StrValueCultureInsensitive;
			}
		}
	}
}
