/*
 * Copies two list settings of the first DMR3System record into MNIS system fields on pack: the
 * phone call system type and the FNE type. Each converter first writes a default CP value, then
 * replaces it with the CP value that the DMR3System field's choice map gives for its selected
 * string.
 */
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    [BLValueConverter("MNISSystem", "MNISSYS_PHONECALLSYSTEMTYPE", ProductFamily.MOTOTRBO, "04.00.00")]
    public class MNISSYS_PHONECALLSYSTEMTYPE_Converter : PackOnlyConverter
    {
        /// <summary>
        /// Pack the UI value from DMR3System to IPSC
        /// </summary>
        public override void Pack(IField dlField)
        {
            var dmr3System = (dlField as INodePath).GetRecSetOfTopLevel("DMR3Systems")[0];
            // This default remains only when the first DMR3System record is null.
            dlField.CPValue = DMR3SYS_PHONECALLSYSTEMTYPE_Lov.DIALING_DIGITS_ON_PAYLOAD_CHANNEL.Value;

            if (dmr3System != null)
            {
                var sysValueType = (dmr3System as INodePath).GetField("DMR3SYS_PHONECALLSYSTEMTYPE") as IListField;
                // The choice map turns the selected UI string into its CP value, so the source
                // list's CP values are written.
                dlField.CPValue = sysValueType.ValueChoiceMap.FindCPValueByStringValue(sysValueType.Value);
            }
        }
    }
    [BLValueConverter("MNISSystem", "MNISSYS_FNETYPE", ProductFamily.MOTOTRBO, "04.00.00")]
    public class MNISSYS_FNETYPE_Converter : PackOnlyConverter
    {
        /// <summary>
        /// Pack the UI value from DMR3System to IPSC
        /// </summary>
        public override void Pack(IField dlField)
        {
            var dmr3System = (dlField as INodePath).GetRecSetOfTopLevel("DMR3Systems")[0];
            // Same default-then-override order as above, with PCCEMERALD as the fallback.
            dlField.CPValue = DMR3SYS_FNETYPE_Lov.PCCEMERALD.Value;

            if (dmr3System != null)
            {
                var sysValueType = (dmr3System as INodePath).GetField("DMR3SYS_FNETYPE") as IListField;
                dlField.CPValue = sysValueType.ValueChoiceMap.FindCPValueByStringValue(sysValueType.Value);
            }
        }
    }
}
