using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    /* [CMI_LVL_IMPL_VALUECONV]
     * [STORY_ID]699690
     * [CMP_ID]698938
     * *************************************
     * Assumes that there will only be 1 DMR3System defined for all MNIS Systems.
     * */
    [BLValueConverter("MNISSystem", "MNISSYS_INTERMEDIARY_IP_ADDR", (ProductFamily.Tetra|ProductFamily.Limitation), "")]
    public class MnissysIntermediaryIpAddrConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack this field all the way down to the CP level (from the DL level).
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // Fetch 1st DMR3System
            IRecord dmr3system = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];

            // Read the value from DL layer (DMR3SYS_CONTROLLER_IP)
            IStrField source = dmr3system.GetFieldNotNull<IStrField>("DMR3SYS_CONTROLLER_IP");
            // Only the first DMR3Systems record is read, so with several DMR3 systems every MNIS
            // system packs the controller IP of the first; an empty record set fails at the index
            // above.
            dlField.CPValue = source.Value;
        }

        /// <summary>
        /// Unpack throws, so reading this value back from a codeplug must not route through this
        /// converter.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // Do this mapping from PCO to Codeplug only
            throw new System.NotImplementedException();
        }
    }
}
