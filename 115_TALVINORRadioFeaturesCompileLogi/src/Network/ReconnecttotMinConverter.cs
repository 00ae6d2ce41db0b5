/*
 * Maps RC_BTRCONNTO between its stored and displayed values. A stored 255 shows as 31, and a 31
 * from the GUI is stored as 255; every other integer passes through unchanged.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "RC_BTRCONNTO", ProductFamily.TETRA)]
    public class ReconnecttotMinConverter : ExpressionConverter
    {
        public ReconnecttotMinConverter()
        {
            CP2GUI = new ConvertInteger(delegate (int value)
            {
                return value == 255 ? 31 : value;
            });
            GUI2CP = new ConvertInteger(delegate (int value)
            {
                // A stored 31 also displays as 31, so saving it back writes 255.
                return value == 31 ? 255 : value;
            });
        }
    }
}
