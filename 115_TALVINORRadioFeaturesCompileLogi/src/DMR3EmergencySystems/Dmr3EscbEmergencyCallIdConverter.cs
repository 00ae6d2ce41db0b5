using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Contacts;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3EmergencySystems
{
    /// <summary>
    /// Converter for DMR3ESCB_EMERGENCY_CALL_ID_ITEM.
    /// 0x0244
    /// </summary>
    [BLValueConverter("DMR3EmergencySystems", "DMR3ESCB_EMERGENCY_CALL_ID_ITEM", ProductFamily.DMR3 | ProductFamily.DMR_R4, "")]
    public class Dmr3EscbEmergencyCallIdConverter : PcrContactsRefConverter
    {
        public override void Pack(IField dlField)
        {
            //Unloack Digital call with TorlalioTrbo Subscriber type according request "Digital Calls Tool List Update, Request Id:5624".
            //So customer can only select digital call with the subscriber type.
            var d = dlField.Cast<IRefField>();
            // The reference is either a record or an index into the prepend list, never both.
            var val = new ReferenceValue();
            if (d.SelRecord != null)
            {
                // The first digital call of the selected record is referenced, and only calls
                // under that record can be chosen.
                var dc = d.SelRecord.GetChildNotNull<IRecSet>("DigitalCalls");
                // If the selected record has no digital calls, an empty reference is stored.
                if(dc.Any())
                    val.ReferRecord = dc[0];
            }
            else
            {
                val.IsPrependValue = true;
                // With no record selected, the value must match an entry in the prepend list.
                val.ReferenceIndex = d.PrependKeyValueList.FindCPValueByStringValue(d.Value);
            }

            d.CPValue = val;
        }
    }
}
