using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    /// <summary>
    /// D-6529
    /// GPS - GPSRDTHOT
    /// CPS: 0-7
    /// TETRA/ACE3600 Cit_II CPS display 0~15;
    /// </summary>
    [BLValueConverter("Radios", "GPS_RDTHOT", ProductFamily.ASTROT_RF_IC_DEVICES, "")] // RF IC devices
    public class GPS_RDTHOT_Converter : ExpressionConverter
    {
        public GPS_RDTHOT_Converter()
        {
            // Raw 0 shows as 1500 and each raw step adds 75; GUI2CP uses integer division, so a
            // display value that is not a multiple of 75 rounds toward zero before the offset is
            // removed.
            CP2GUI = new ConvertInteger((int value) => ((value + 20) * 75));
            GUI2CP = new ConvertInteger((int value) => ((value / 75) - 20));
        }
    }

    /// <summary>
    /// D-6530
    /// GPS - GPS_RHOT
    /// CPS: 0-5
    /// TETRA/ACE3600 Cit_II CPS display 0~15;
    /// </summary>
    [BLValueConverter("Radios", "GPSMSG_RHOT", ProductFamily.ASTROT_RF_IC_DEVICES, "")] // RF IC devices
    public class GPSMSG_RHOT_Converter : ExpressionConverter
    {
        public GPSMSG_RHOT_Converter()
        {
            // Raw 0 shows as 1500 and each raw step adds 50; a display value that is not a
            // multiple of 50 rounds toward zero.
            CP2GUI = new ConvertInteger((int value) => ((value + 30) * 50));
            GUI2CP = new ConvertInteger((int value) => ((value / 50) - 30));
        }
    }
}
