/*
 * Packs a contact reference for the receive group list and emergency system fields named in the
 * attributes. It replaces the base Pack and keeps the inherited UnPack, which resolves references
 * back to contacts. With a contact selected, the first record of its CapacityPlusCalls child set
 * becomes the target. With none selected, the field's text is turned into an index in its prepend
 * key/value list.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Contacts
{
    [BLValueConverter("FlexibleCapacityPlusRXGroupListItems",            "FLEXIBLECAPPLUSRXTGDLL_LEDITEM",  ProductFamily.ACROPOLIS)]
    [BLValueConverter("CapacityPlusRXGroupListItems",                    "CAPPLUS_RXTG_UCLCOMP",            ProductFamily.ACROPOLIS)]
    [BLValueConverter("CapacityPlusEmergencySystems",                    "CAPPLUSESS_CAPPLUSECALLIDITEM",   ProductFamily.ACROPOLIS)]
    public class CappluscallsConverter : PcrContactsRefConverter
    {
        public override void Pack(IField dlField)
        {
            IRefField refFld = dlField.Cast<IRefField>();

            ReferenceValue refValue = new ReferenceValue();
            if (refFld.SelRecord != null)
            {
                IRecSet cplscalls = refFld.SelRecord.GetChildNotNull<IRecSet>("CapacityPlusCalls");
                // An empty CapacityPlusCalls set leaves ReferRecord unassigned, and no prepend
                // lookup is tried in that case.
                if (cplscalls.Any())
                {
                    refValue.ReferRecord = cplscalls[0];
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
