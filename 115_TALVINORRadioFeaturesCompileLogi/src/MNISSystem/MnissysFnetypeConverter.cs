/*
 * Packs the FNE type for MNISNEXT from 04.00.00 on. It translates the first DMR3 system's
 * DMR3SYS_FNETYPE list value into its CP value through that field's value-choice map; unpacking is
 * not supported.
 */
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    [BLValueConverter("MNISSystem", "MNISSYS_FNETYPE", ProductFamily.MNISNEXT, "04.00.00")]
    public class MnissysFnetypeConverter : AbstractBLValueConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            var dmr3System0 = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            // The default is written first, so the field keeps PCCEMERALD's value whenever element
            // 0 comes back null.
            dlField.CPValue = Consts.DMR3SYS_FNETYPE_Lov.PCCEMERALD.Value;
            if (dmr3System0 != null)
            {
                var dmr3SysFneTypeField = dmr3System0.GetFieldNotNull<IListField>("DMR3SYS_FNETYPE");
                dlField.CPValue = dmr3SysFneTypeField.ValueChoiceMap.FindCPValueByStringValue(dmr3SysFneTypeField.Value);
            }
        }

        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            throw new System.NotSupportedException();
        }
    }
}
