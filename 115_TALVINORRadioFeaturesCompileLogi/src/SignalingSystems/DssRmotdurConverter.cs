/*
 * Unpack-only: rebuilds the DSS_RMOTDUR value from the raw CPValues of two sibling fields,
 * DSS_RMOTMUL and DSS_RMOTTXTMR, which must both exist.
 */
using System.Globalization;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.SignalingSystems
{
    [BL.Compile.Interface.BLValueConverterAttribute("SignalingSystems", "DSS_RMOTDUR",
        ProductFamily.MOTOTRBO_WR220, "")]
    public class DssRmotdurConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            var fieldThis = dlField.Cast<IIntegerField>();
            var motMul = dlField.GetSiblingNotNull<IIntegerField>("DSS_RMOTMUL");
            var motTxtmr = dlField.GetSiblingNotNull<IIntegerField>("DSS_RMOTTXTMR");
            // Value = MUL × (TXTMR + 1) × 10; for example MUL 2 and TXTMR 4 give 2 × 50 = 100, the
            // inverse of DssRmottxtmrConverter.Pack.
            fieldThis.Value = System.Convert.ToInt32(motMul.CPValue, NumberFormatInfo.InvariantInfo) *
                ((System.Convert.ToInt32(motTxtmr.CPValue, NumberFormatInfo.InvariantInfo) + 1) * 10);
        }
    }
}
