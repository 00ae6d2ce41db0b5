/*
 * Packs each of the three call monitor application IP fields from the string field of the same
 * name on the first DMR3 system. The one class is registered for all three names through repeated
 * attributes, and unpacking is not supported.
 */
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    [BLValueConverter("MNISSystem", "MNISSYS_CALL_MONITOR_APPLICATION1_IP", ProductFamily.MNIS | ProductFamily.MNISNEXT)]
    [BLValueConverter("MNISSystem", "MNISSYS_CALL_MONITOR_APPLICATION2_IP", ProductFamily.MNIS | ProductFamily.MNISNEXT)]
    [BLValueConverter("MNISSystem", "MNISSYS_CALL_MONITOR_APPLICATION3_IP", ProductFamily.MNIS | ProductFamily.MNISNEXT)]
    public class MnissysCallMonitorApplicationIpConverter : AbstractBLValueConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            // Drops everything up to and including the first underscore, so
            // MNISSYS_CALL_MONITOR_APPLICATION2_IP becomes CALL_MONITOR_APPLICATION2_IP, which is
            // the name looked up on the system record.
            var fieldName = dlField.Name.Substring(dlField.Name.IndexOf('_') + 1);
            var dmr3System = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            dlField.CPValue = dmr3System.GetFieldNotNull<IStrField>(fieldName).Value;
        }

        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            throw new System.NotSupportedException();
        }
    }
}
