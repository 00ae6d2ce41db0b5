/*
 * Builds the CP value for DMR3SYS_BASE_IP_ADDRESS from the cmss_ip_base string of the first
 * TCNetwork record, adding one to its last dotted part. Packing goes one way only, and UnPack
 * throws.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    using System;
    using System.Globalization;
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Convert DMR3SYS_BASE_IP_ADDRESS Value.
    /// </summary>
    [BLValueConverter("DMR3Systems", "DMR3SYS_BASE_IP_ADDRESS",
        ProductFamily.P25Trunking | ProductFamily.DMR3Trunking, "")]
    public class BaseIpConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// CPValue = cmss_ip_base + 1
        /// </summary>
        /// <param name="dlField">INode dlField</param>
        public override void Pack(IField dlField)
        {
            IStrField dmr3SysBaseIpAddressField = dlField.Cast<IStrField>();

            // Only the first record of the top-level TCNetwork set is read.
            var tcNetworkRecord = dlField.GetRecSetOfTopLevel("TCNetwork")[0];
            string systemIp = tcNetworkRecord.GetFieldNotNull<IStrField>("cmss_ip_base").Value;
            string[] ipTemp = systemIp.Split('.');
            ipTemp[3] = (int.Parse(ipTemp[3], NumberFormatInfo.InvariantInfo) + 1).ToString(NumberFormatInfo.InvariantInfo);
            dmr3SysBaseIpAddressField.CPValue = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", ipTemp[0], ipTemp[1], ipTemp[2], ipTemp[3]);
        }

        /// <summary>
        /// Should not be used to convert back from CPValue to GUIValue.
        /// </summary>
        /// <param name="dlField">INode field</param>
        public override void UnPack(IField dlField)
        {
            throw new NotSupportedException();
        }

    }
}
