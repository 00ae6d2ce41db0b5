/*
 * Scales DSS_TICHRFMONTIME between GUI and CP units by a factor of 5: pack divides the GUI value
 * by 5, and unpack multiplies the CP value by 5.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.SignalingSystems
{
    [BLValueConverter("SignalingSystems",
                      "DSS_TICHRFMONTIME",
                      (ProductFamily)16,
                      "")]
    public class DssTichrfmontimeConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField intField = dlField.Cast<IIntegerField>();
            // Integer division truncates, so a GUI value of 23 packs as 4 and unpacks as 20. Only
            // multiples of 5 survive a round trip unchanged.
            intField.CPValue = intField.Value / 5;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField intField = dlField.Cast<IIntegerField>();
            intField.Value = (Convert.ToInt32(intField.CPValue, NumberFormatInfo.InvariantInfo) *5);
        }
    }
}
