/*
 * Maps the inter-repeater messaging delay list in both directions between its three choice keys
 * and the CP integers 0, 1 and 2, taking STR_60, STR_90 and STR_150 in that order.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    /// <summary>
    /// Convert DMR3SYS_INTER_REPEATERMESSAGINGDELAY for MCM saate
    /// </summary>
    [BLValueConverter("DMR3Systems", "DMR3SYS_INTER_REPEATERMESSAGINGDELAY", ProductFamily.DMR , "")]
    public class Dmr3SysInterRepeatermessagingdelayConverter : CPIntegerConverter
    {
        /// <summary>
        /// Pack back.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var listField = dlField.Cast<IListField>();
            // A key other than the three tested below matches no branch, so the CP value keeps
            // whatever it held before Pack.
            string guiValue = listField.Value;

            // Set the CP value from LOV mapping.
            if (guiValue == DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_60.Key)
            {
                listField.CPValue = 0;
            }
            else if (guiValue == DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_90.Key)
            {
                listField.CPValue = 1;
            }
            else if (guiValue == DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_150.Key)
            {
                listField.CPValue = 2;
            }
        }

        /// <summary>
        /// Reverses Pack: for example, CP value 2 unpacks to the STR_150 key. A value outside 0 to
        /// 2 matches no branch, and the GUI value is left unchanged.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            var listField = dlField.Cast<IListField>();
            // Convert.ToInt32 returns 0 for a null CP value, so an unset CP value unpacks as
            // STR_60. A non-numeric string throws FormatException.
            int dmr3SysInterrepeatermessaginDelayValue = System.Convert.ToInt32(listField.CPValue, NumberFormatInfo.InvariantInfo);

            // Set the GUI value from LOV mapping.
            if (dmr3SysInterrepeatermessaginDelayValue == 0)
            {
                listField.Value = DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_60.Key;
            }
            else if (dmr3SysInterrepeatermessaginDelayValue == 1)
            {
                listField.Value = DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_90.Key;
            }
            else if (dmr3SysInterrepeatermessaginDelayValue == 2)
            {
                listField.Value = DMR3SYS_INTER_REPEATERMESSAGINGDELAY_Lov.STR_150.Key;
            }
        }
    }
}
