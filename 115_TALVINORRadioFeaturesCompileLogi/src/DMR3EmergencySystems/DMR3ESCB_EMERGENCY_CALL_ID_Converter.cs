/*
 * Packs the DMR3 emergency call-ID reference. When a contact record is selected, it stores a
 * reference to the first record of that contact's DigitalCalls child set. When nothing is
 * selected, it stores a prepend entry, found by matching the field's display value in the prepend
 * list.
 */
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Contacts;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3EmergencySystems
{

	[BLValueConverter("DMR3EmergencySystems", "DMR3ESCB_EMERGENCY_CALL_ID_ITEM", ProductFamily.DM5)]
	public class DMR3ESCB_EMERGENCY_CALL_ID_Converter : PCRContactsRefConverter
	{
		public override void Pack(IField dlField)
		{
			IRefField GUIDLFieldIn1Node = ConvertTo<IRefField>(dlField);
			ReferenceValue crossRefValue = new ReferenceValue();

			if (GUIDLFieldIn1Node.SelRecord != null)
			{
				IRecSet digitalCallsSet = GUIDLFieldIn1Node.SelRecord.GetChild("DigitalCalls") as IRecSet;

				// If the contact has no digital calls, the reference is stored with no record set.
				if (digitalCallsSet.Count() > 0)
				{
					crossRefValue.ReferRecord = digitalCallsSet[0];
				}
			}
			else
			{
				crossRefValue.IsPrependValue = true;
				crossRefValue.ReferenceIndex = GUIDLFieldIn1Node.PrependKeyValueList.FindCPValueByStringValue(GUIDLFieldIn1Node.Value);
			}

			GUIDLFieldIn1Node.CPValue = crossRefValue;
		}
	}
}
