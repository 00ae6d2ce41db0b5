/*
 * Packs the one-touch access contact reference, choosing which child call set of the selected
 * contact to point at from the sibling OTC_CALLMODETYPE list. Unpacking is inherited from the
 * contact reference base class.
 */
using System.Linq;

using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Contacts
{
    using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

    [BLValueConverter("OneTouchAccessItems", "OTC_UCLITEM", CommonDBConstants.ProductFamily.ACROPOLIS)]
    public class OtcUclitemMatparConverter : PcrContactsRefConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField refFld = dlField.Cast<IRefField>();

            ReferenceValue refValue = new ReferenceValue();

            string callsName = string.Empty;
            IListField callMode = refFld.GetSiblingNotNull<IListField>("OTC_CALLMODETYPE");
            // DGTLCONV6PT25 and DMR3MODE both map to DigitalCalls, DGTLCONVCAPPLUS maps to
            // CapacityPlusCalls and PHONECALLMODE maps to PhoneCalls. Any other mode leaves
            // callsName empty.
            if (callMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONV6PT25.Key ||
                callMode.Value == OTC_CALLMODETYPE_Lov.DMR3MODE.Key)
            {
                callsName = "DigitalCalls";
            }
            else if (callMode.Value == OTC_CALLMODETYPE_Lov.DGTLCONVCAPPLUS.Key)
            {
                callsName = "CapacityPlusCalls";
            }
            else if (callMode.Value == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key)
            {
                callsName = "PhoneCalls";
            }

            // An unrecognized mode falls into the prepend branch even when a contact is selected,
            // so the field's text is looked up in the prepend list instead.
            if (refFld.SelRecord != null && !string.IsNullOrEmpty(callsName))
            {
                IRecSet calls = refFld.SelRecord.GetChildNotNull<IRecSet>(callsName);
                // An empty call set leaves ReferRecord unassigned, with no prepend fallback.
                if (calls.Any())
                {
                    refValue.ReferRecord = calls[0];
                }
            }
            else
            {
                refValue.IsPrependValue = true;
                refValue.ReferenceIndex = refFld.PrependKeyValueList.FindCPValueByStringValue(refFld.Value);
            }
            refFld.CPValue = refValue;
        }
    }
}
