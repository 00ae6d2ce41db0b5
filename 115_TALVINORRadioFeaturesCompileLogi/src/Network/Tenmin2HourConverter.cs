/*
 * Converts the two MOTORTRBO RTC refresh intervals between stored values and GUI values at six
 * stored units per GUI unit. Display values are held to the range 1 to 24.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    [BLValueConverter("Network", "NCSB_RTC_REFRESH_INTERVAL1", ProductFamily.MOTORTRBO)]
    [BLValueConverter("Network", "NCSB_RTC_REFRESH_INTERVAL2", ProductFamily.MOTORTRBO)]
    public class Tenmin2HourConverter : ExpressionConverter
    {
        public Tenmin2HourConverter()
        {
            CP2GUI = new ConvertInteger(delegate (int value)
            {
                // Rounds up before clamping. For example, 13 gives 13/6 = 2.17, which becomes 3;
                // 200 gives 34, which is clamped to 24; and 0 or any negative value becomes 1.
                int dataConfigValue = Convert.ToInt32(Math.Ceiling(value / 6.0));
                int viewConfigValue = 1;
                if (dataConfigValue < 1)
                {
                    viewConfigValue = 1;
                }
                else if (dataConfigValue > 24)
                {
                    viewConfigValue = 24;
                }
                else
                {
                    viewConfigValue = dataConfigValue;
                }
                return viewConfigValue;
            });
            GUI2CP = new ConvertInteger(delegate (int value)
            {
                // No clamping happens on this side. GUI 3 stores 18, so a stored 13 comes back as
                // 18 after a round trip.
                return value * 6;
            });
        }
    }
}
