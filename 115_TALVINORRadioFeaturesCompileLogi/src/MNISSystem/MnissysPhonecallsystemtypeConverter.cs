using TALVINOR.RadioFeatures.Consts;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    /* [CMI_LVL_IMPL_VALUECONV]
     * [STORY_ID]733111
     * [CMP_ID]731452
     * *************************************
     * If no DMR3System is defined, pack MNISSYS_PHONECALLSYSTEMTYPE with value DIALING_DIGITS_ON_PAYLOAD_CHANNEL.
     */
    [BLValueConverter("MNISSystem", "MNISSYS_PHONECALLSYSTEMTYPE", (ProductFamily.XPR7000|ProductFamily.Limitation), "04.00.00")]
    public class MnissysPhonecallsystemtypeConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack this field from DL level to CP level
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // HardCoded DMR3System, always use 1st DMR3System (It requires there must be one DMR3System)
            IRecord dmr3system = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            // This default is written first so that a null first record still leaves a defined
            // value in the codeplug.
            dlField.CPValue = DMR3SYS_PHONECALLSYSTEMTYPE_Lov.DIALING_DIGITS_ON_PAYLOAD_CHANNEL.Value;
            // The default is kept only when the indexer returns null; a record set with no entries
            // fails at the index above before reaching this check.
            if (dmr3system != null)
            {
                // The list field's string value is mapped through its choice map, so the packed
                // number is whatever CP value that map assigns to the selected entry.
                IListField source = dmr3system.GetFieldNotNull<IListField>("DMR3SYS_PHONECALLSYSTEMTYPE");
                dlField.CPValue = source.ValueChoiceMap.FindCPValueByStringValue(source.Value);
            }
        }

        /// <summary>
        /// Unpack throws, so this field is pack-only.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // Do this mapping from PCO to Codeplug only
            throw new System.NotImplementedException();
        }
    }
}
