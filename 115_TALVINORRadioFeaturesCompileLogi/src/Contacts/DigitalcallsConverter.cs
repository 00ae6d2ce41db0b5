/*
 * Packs a contact reference for the digital receive group list and emergency system fields named
 * in the attributes, and keeps the inherited UnPack. A selected contact supplies the first record
 * of its DigitalCalls child set as the target. Without a selection, the field's text is mapped to
 * an index through its prepend key/value list.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Contacts
{
    [BLValueConverter("DigitalRXGroupListItems",                    "RXTG_DGUCLCOMP",                  ProductFamily.ACROPOLIS)]
    [BLValueConverter("DigitalEmergencySystems",                    "DESS_EMERGENCYGROUPIT",           ProductFamily.APX_SERIES, "08.04.00")]
    [BLValueConverter("DigitalEmergencySystems",                    "DESS_EMERGENCYGROUPIT",           ProductFamily.TAIGA)]
    public class DigitalcallsConverter : PcrContactsRefConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField refFld = dlField.Cast<IRefField>();

            ReferenceValue refValue = new ReferenceValue();
            if (refFld.SelRecord != null)
            {
                IRecSet digitalCalls = refFld.SelRecord.GetChildNotNull<IRecSet>("DigitalCalls");
                // If the contact has no digital calls, ReferRecord stays unassigned and the
                // prepend list is not consulted.
                if (digitalCalls.Any())
                {
                    refValue.ReferRecord = digitalCalls[0];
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
