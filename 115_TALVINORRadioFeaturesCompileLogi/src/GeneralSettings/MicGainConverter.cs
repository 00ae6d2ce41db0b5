/*
 * Converts signed integer GUI levels to their unsigned 8-bit CP form and back, in two's
 * complement. It is registered for many gain and volume fields across several sections and
 * families. The protected Pack(IField, int) and UnpackCPValue let subclasses pass their own values
 * or read another field's CP value, as MinSpeakerVolumeLevelDbConverter does.
 */
using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    [BLValueConverter("GeneralSettings", "RC_INTANLGFX", ProductFamily.MOTOTRBO, "")]
    [BLValueConverter("GeneralSettings", "RC_IXTDIGFX", ProductFamily.MOTOTRBO, "")]
    [BLValueConverter("GeneralSettings", "RC_INTANLGFX", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("GeneralSettings", "RC_IXTDIGFX", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("GeneralSettings", "RC_EXTANLGFXDEF", ProductFamily.XPR_7000_SPECIAL, "")]
    [BLValueConverter("GeneralSettings", "RC_ALRTONEVOLOFF", ProductFamily.APEXNEXT, "")]
    [BLValueConverter("Accessories", "RC_EXTDIGFX", ProductFamily.MOTOTRBO, "")]
    [BLValueConverter("Accessories", "RC_EXTANLGFX", ProductFamily.MOTOTRBO, "")]
    [BLValueConverter("Accessories", "RC_EXTDIGFX", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("Accessories", "RC_EXTANLGFX", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("Accessories", "RC_BTANAMICGAIN", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("Accessories", "RC_BTDIGMICGAIN", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("Radios", "RC_MINVOLLVL", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("Radios", "RC_MAXVOLLVL", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("GeneralSettings", "RC_BTANALOGSPKFXGAIN", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("Radios", "RC_INTDGTLFXDEF", ProductFamily.XPR_7000_SPECIAL, "")]
    [BLValueConverter("GeneralSettings", "RC_EXTDGTLFXDEF", ProductFamily.XPR_7000_SPECIAL, "")]
    [BLValueConverter("GeneralSettings", "RC_INTANLGFXDEF", ProductFamily.XPR_7000_SPECIAL, "")]
    [BLValueConverter("Radios", "RC_BTSPKFXGAIN", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("GeneralSettings", "RC_FLTRXADCDCGAIN", ProductFamily.APEX_NXN, "")]
    [BLValueConverter("Accessories", "RC_MAXEXTRALOUDACCY", ProductFamily.APEX, "")]
    [BLValueConverter("GeneralSettings", "RC_REMOTEAUDIODUCKLEVEL", ProductFamily.APEX_NXN_SPECIAL, "")]
    [BLValueConverter("GeneralSettings", "RC_BTKODIAKMICGAIN", ProductFamily.APEX, "25.22.00")]
    public class MicGainConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField iValue = dlField.Cast<IIntegerField>();
            // This reads the GUI integer and hands it to the shared encoder, so subclasses can
            // substitute a value before encoding.
            Pack(dlField, iValue.Value);
        }

        // Negative values get 256 added and non-negative values pass through. For example, -3
        // becomes 253 and 5 stays 5. Values from -128 to 127 round-trip exactly with
        // UnpackCPValue.
        protected void Pack(IField dlField, int value)
        {
            if (value < 0)
            {
                dlField.CPValue = value + 256;
            }
            else
            {
                dlField.CPValue = value;
            }          
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField iValue = dlField.Cast<IIntegerField>();
            // This decodes the field's own CP value and stores the signed result as the GUI value.
            iValue.Value = UnpackCPValue(iValue.CPValue);
        }

        // It takes an object so that it accepts the CP value of any field, boxed number or string,
        // converted with the invariant format.
        protected int UnpackCPValue(Object cpValue)
        {
            int intValue = Convert.ToInt32(cpValue, NumberFormatInfo.InvariantInfo);
            // Values above 127 are read as negative. For example, 253 gives -3 and 128 gives -128,
            // while 127 stays 127.
            if (intValue > 127)
            {
                intValue -= 256;
            }
            return intValue;
        }
    }
}
