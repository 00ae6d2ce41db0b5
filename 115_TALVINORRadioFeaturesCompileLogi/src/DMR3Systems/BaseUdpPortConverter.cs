namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    using System;
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Convert DMR3SYS_BASE_UDP_PORT Value.
    /// </summary>
    [BLValueConverter("DMR3Systems", "DMR3SYS_BASE_UDP_PORT",
        ProductFamily.P25Trunking | ProductFamily.DMR3Trunking, "")]
    public class BaseUdpPortConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// CPValue = BASEUDPPORT
        /// </summary>
        /// <param name="dlField">INode dlField</param>
        public override void Pack(IField dlField)
        {
            // Uses the first TCNetwork record, so at least one must exist.
            var tcNetworkRecord = dlField.GetRecSetOfTopLevel("TCNetwork")[0];
            // The port is copied as it is from the network's BASEUDPPORT.
            dlField.CPValue = tcNetworkRecord.GetFieldNotNull<IIntegerField>("BASEUDPPORT").Value;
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
