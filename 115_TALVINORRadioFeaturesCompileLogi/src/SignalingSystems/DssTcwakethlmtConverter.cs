/*
 * Shifts DSS_TCWAKETHLMT by one between the stored value and CPValue, so the stored range starts
 * one below the packed range.
 */
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.SignalingSystems
{
    [BLValueConverter("SignalingSystems", "DSS_TCWAKETHLMT",
        ProductFamily.MOTOTRBO_WR220, "")]
    public class DssTcwakethlmtConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField fieldThis = dlField.Cast<IIntegerField>();
            // A stored 0 packs to 1; UnPack subtracts the same 1, so a CPValue of 1 reads back as
            // 0.
            fieldThis.CPValue = fieldThis.Value + 1;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField fieldThis = dlField.Cast<IIntegerField>();
            fieldThis.Value = System.Convert.ToInt32(fieldThis.CPValue, NumberFormatInfo.InvariantInfo) - 1;
        }
    }
}
