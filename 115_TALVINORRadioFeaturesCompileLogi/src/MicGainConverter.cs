/*
 * Maps signed gain and volume values to and from a single unsigned byte using two's-complement
 * wrapping, for the many field and family pairs in the attributes. The public Pack and UnPack cast
 * the field to an integer field and delegate to the protected helpers Pack(IField, int) and
 * UnpackCPValue. Subclasses such as MinSpeakerVolumeLevel_dB reuse those helpers after
 * substituting their own value.
 */
using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// This converter is responsible to convert a "negative value" from -128 - -1 to an unsigned byte value (128 – 255).
    /// </summary>   
    [BLValueConverter("GeneralSettings", "RC_MINVOL", ProductFamily.Aruba)]
    [BLValueConverter("GeneralSettings", "RC_INTANLGFX", ProductFamily.Zirconium)]
    [BLValueConverter("GeneralSettings", "RC_IXTDIGFX", ProductFamily.Zirconium)]
    [BLValueConverter("GeneralSettings", "RC_INTANLGFX", ProductFamily.Tahiti)]
    [BLValueConverter("GeneralSettings", "RC_IXTDIGFX", ProductFamily.Tahiti)]
    [BLValueConverter("GeneralSettings", "RP_INTSECFXGAIN", ProductFamily.Aruba)]
    [BLValueConverter("GeneralSettings", "RC_EXTANLGFXDEF", ProductFamily.Bahamas)]
    [BLValueConverter("GeneralSettings", "RP_EXTSECFXGAIN", ProductFamily.Aruba)]
    [BLValueConverter("GeneralSettings", "RC_ALRTONEVOLOFF", ProductFamily.Andromeda | ProductFamily.Bahamas | ProductFamily.Zirconium)]
    [BLValueConverter("Accessories", "RC_EXTDIGFX", ProductFamily.Zirconium)]
    [BLValueConverter("Accessories", "RC_EXTANLGFX", ProductFamily.Zirconium)]
    [BLValueConverter("Accessories", "RC_EXTDIGFX", ProductFamily.Tahiti)]
    [BLValueConverter("Accessories", "RC_EXTANLGFX", ProductFamily.Tahiti)]
    [BLValueConverter("Accessories", "RC_BTANAMICGAIN", ProductFamily.Tahiti)]
    [BLValueConverter("Accessories", "RC_BTDIGMICGAIN", ProductFamily.Tahiti)]
    [BLValueConverter("Radios", "RC_MINVOLLVL", ProductFamily.Tahiti)]
    [BLValueConverter("Radios", "RC_MAXVOLLVL", ProductFamily.Tahiti)]
	[BLValueConverter("GeneralSettings", "RC_BTANALOGSPKFXGAIN", ProductFamily.Tahiti)]
    [BLValueConverter("Radios", "RC_INTDGTLFXDEF", ProductFamily.Bahamas)]
    [BLValueConverter("GeneralSettings", "RC_EXTDGTLFXDEF", ProductFamily.Bahamas)]
    [BLValueConverter("GeneralSettings", "RC_INTANLGFXDEF", ProductFamily.Bahamas)]
    [BLValueConverter("Radios", "RC_BTSPKFXGAIN", ProductFamily.Tahiti)]
    [BLValueConverter("GeneralSettings", "RC_FLTRXADCDCGAIN", ProductFamily.Tahiti)]
    public class MicGainConverter : AbstractBLValueConverter
    {
        // Reads the user value and hands it to the shared encoder, so subclasses can encode a
        // different number through the same path.
        public override void Pack(IField dlField)
        {
            IIntegerField dlIntegerFiled = ConvertTo<IIntegerField>(dlField);
            Pack(dlField, dlIntegerFiled.Value);
        }

        // Encodes one signed value into CPValue. Values are not clamped, so anything outside
        // -128..127 produces a CPValue outside 0..255.
        protected void Pack(IField dlField, int value)
        {
            if (value < 0)
            {
                // Adding 256 wraps negatives into the upper half of the byte: -1 becomes 255, -56
                // becomes 200 and -128 becomes 128.
                dlField.CPValue = value + 256;
            }
            else
            {
                dlField.CPValue = value;
            }

        }

        // Decodes the stored radio value back into the signed integer value of the same field.
        public override void UnPack(IField dlField)
        {
            IIntegerField dlIntegerField = ConvertTo<IIntegerField>(dlField);
            dlIntegerField.Value = UnpackCPValue(dlIntegerField.CPValue);
        }

        // Accepts the raw CPValue object and parses it with invariant culture, so callers can pass
        // another field's CPValue, as MinSpeakerVolumeLevel_dB does.
        protected int UnpackCPValue(object cpValue)
        {
            int cpV = Convert.ToInt32(cpValue, NumberFormatInfo.InvariantInfo);
            // Values 128..255 are treated as negative: 200 - 256 = -56 and 128 - 256 = -128, while
            // 0..127 are returned unchanged.
            if (cpV > 127)
            {
                cpV = cpV - 256;
            }
            return cpV;
        }

    }
}
