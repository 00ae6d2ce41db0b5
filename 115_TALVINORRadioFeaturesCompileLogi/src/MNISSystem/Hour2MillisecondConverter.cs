/*
 * Packs the automatic deregistration timer. It reads the first DMR3 system's inactivity-check
 * timer, in hours, and multiplies it by 3,600,000 milliseconds per hour; unpacking is not
 * supported.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    [BLValueConverter("MNISSystem", "MNISSYS_AUTOMATIC_DEREGISTRATION_TIMER", ProductFamily.MNIS | ProductFamily.MNISNEXT)]
    public class Hour2MillisecondConverter : AbstractBLValueConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            decimal inactiveTimerHour = dlField.GetRecSetOfTopLevel("DMR3Systems")[0].GetFieldNotNull<IDecimalField>("DMR3SYS_INACTIVITYCHECKTIMER").Value;
            // Decimal arithmetic keeps fractions, so 1.5 hours packs as 5,400,000.
            dlField.CPValue = 3600000 * inactiveTimerHour;
        }

        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            throw new System.NotSupportedException();
        }
    }
}
