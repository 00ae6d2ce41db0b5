/*
 * A pack-only converter for the XPR_D4550 family that sets this field's CPValue from the boolean
 * RC_KPCHIRPENGUI field in the first top-level GENERAL_SETTINGS record.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    [BLValueConverter(DataLayer.NodeNames.RADIOS, DataLayer.NodeNames.RC_KPCHIRPEN,
        ProductFamily.XPR_D4550, "")]
    internal class RcKpchirpenConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            // There is no CPS-mode check, so the copy happens in every context, and an empty
            // GENERAL_SETTINGS set makes First() throw.
            var dlKpchirpenGUI = dlField.GetRecSetOfTopLevel(DataLayer.RecordSetNames.GENERAL_SETTINGS).First()
                    .GetFieldNotNull<IBoolField>(DataLayer.FieldNames.RC_KPCHIRPENGUI);

            dlField.CPValue = dlKpchirpenGUI.Value;
        }
    }
}
