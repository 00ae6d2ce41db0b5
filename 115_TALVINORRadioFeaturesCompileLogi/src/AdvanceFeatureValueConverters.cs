/*
 * Converters that translate field values between their displayed form and their packed CP form,
 * each registered by attribute for a record set, a field name and product families. The two hex
 * converters pad a short entry with F digits on pack and strip trailing F digits on unpack, so
 * shorter entries round-trip. The status variant fixes the width at four digits. The reference
 * converter swaps a dangling reference for an empty one before the base unpack, the 0-to-9
 * converter swaps 9 and 0, and the key converters scramble keys one way only.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    using System;
    using System.Globalization;
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using TALVINOR.RadioFeatures.Consts;

    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE1MIN", ProductFamily.MN | ProductFamily.Legacy)]
    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE1MAX", ProductFamily.MN | ProductFamily.Legacy)]
    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE2MIN", ProductFamily.MN | ProductFamily.Legacy)]
    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE2MAX", ProductFamily.MN | ProductFamily.Legacy)]
    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE3MIN", ProductFamily.MN | ProductFamily.Legacy)]
    [BLValueConverter("Encoder", "RC_ADDRESSMANUALDIALRANGE3MAX", ProductFamily.MN | ProductFamily.Legacy)]
    public class BCDSL_MULBYTE_Converter : AbstractBLValueConverter
    {
        #region TurboDataITemConverter Members

        /// <summary>
        /// Packs the specified DL field.
        /// </summary>
        /// <param name="dlField">The dl field.</param>
        public override void Pack(IField dlField)
        {
            IStrField field = ConvertTo<IStrField>(dlField);
            string val = field.Value;
            // Right-padding with F up to MaxLength marks the unused trailing digits: "123" with
            // MaxLength 8 becomes "123FFFFF", packed as 0x123FFFFF.
            while (val.Length < field.MaxLength)
                val += "F";

            // Convert.ToUInt32 in base 16 throws FormatException on non-hex characters and
            // OverflowException on more than eight digits.
            field.CPValue = Convert.ToUInt32(val, 16);
            }

        public override void UnPack(IField dlField)
        {
            IStrField field = ConvertTo<IStrField>(dlField);
            string val = Convert.ToString(Convert.ToUInt32(field.CPValue, NumberFormatInfo.InvariantInfo), 16).ToUpperInvariant();
          
            // Left-padding with zeros restores the full width, so 0x123 reads "00000123" for
            // MaxLength 8 before trimming.
            while (val.Length < field.MaxLength)
                val = "0" + val;
            // Removing the trailing F padding recovers the entered digits: "123FFFFF" becomes
            // "123".
            val = val.TrimEnd(new char[] { 'F' });

            // A CP value made only of F digits trims to an empty string, which is shown as "0".
            if (val == string.Empty)
                val = "0";
            field.Value = val;
        }

        #endregion
    }


    /// <summary>
    /// Uses the same pad-and-trim scheme as its base, but with a fixed width of four hex digits in
    /// 16 bits instead of MaxLength.
    /// </summary>
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE1MIN", ProductFamily.MN | ProductFamily.Legacy)]
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE1MAX", ProductFamily.MN | ProductFamily.Legacy)]
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE2MIN", ProductFamily.MN | ProductFamily.Legacy)]
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE2MAX", ProductFamily.MN | ProductFamily.Legacy)]
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE3MIN", ProductFamily.MN | ProductFamily.Legacy)]
    [BLValueConverter("Encoder", "RC_STATUSMANUALDIALRANGE3MAX", ProductFamily.MN | ProductFamily.Legacy)]
    public class BCDSL_MULBYTE_Status_Converter : BCDSL_MULBYTE_Converter
    {
        #region TurboDataITemConverter Members


        /// <summary>
        /// Packs the specified DL field.
        /// </summary>
        /// <param name="dlField">The dl field.</param>
        public override void Pack(IField dlField)
        {
            IStrField field = ConvertTo<IStrField>(dlField);

            string val = field.Value;
            // For example "12" becomes "12FF" and packs to 0x12FF (4863); Convert.ToUInt16 throws
            // on more than four digits.
            while (val.Length < 4)
                val += "F";

            field.CPValue = Convert.ToUInt16(val, 16);
        }

        public override void UnPack(IField dlField)
        {
            var f = ConvertTo<IStrField>(dlField);

            // Unpack reverses it: 0x12FF formats as "12FF" and trims to "12", while 0xFFFF trims
            // to empty and is shown as "0".
            string val = Convert.ToString(Convert.ToUInt16(f.CPValue, NumberFormatInfo.InvariantInfo), 16).ToUpperInvariant();

            while (val.Length < 4)
                val = "0" + val;
            val = val.TrimEnd(new char[] { 'F' });


            if (val == string.Empty)
                val = "0";

            f.Value = val;
        }
        #endregion
    }

    [BLValueConverter("ConventionalPersonality", 
        "CP_RASDATAITEM", 
        ProductFamily.MN | ProductFamily.Legacy | ProductFamily.SU)]
    public class RASAliasRefConverter : BLRefFieldConverter
    {
        public RASAliasRefConverter()
        {
            this.checkCPValueForUnpack = false;
        }
        public override void UnPack(IField dlField)
        {
            var refField = ConvertTo<IRefField>(dlField);
            var refValue = refField.CPValue as ReferenceValue;
            // Matches a reference that claims a target, because its status is not NoReference, and
            // whose field exists in CP, but whose referred record is null.
            if (refValue != null
                && refValue.ResolveStatus != ResolvedStatus.NoReference
                && !refValue.FieldNotExistInCP &&
                refValue.ReferRecord == null)
            {
                // Such a value is replaced by an explicit no-reference value with item name 0, so
                // the base unpack sees an empty reference instead of an unresolved one.
                dlField.CPValue =
                    new ReferenceValue { IshItemName = new IshItemName(0), ResolveStatus = ResolvedStatus.NoReference };
            }
            base.UnPack(dlField);
        }

    }

    [BLValueConverter("MandownProfiles", 
        "MDP_MANDOWNDISABLEDALERTREPEATPERIOD", 
        ProductFamily.MN)]
    public class CVT_0_TO_9: ExpressionConverter
    {
        public CVT_0_TO_9()
        {
            // Display value 9 is stored as 0, and every other value passes through unchanged, e.g.
            // 5 stays 5.
            this.GUI2CP = new ConvertInteger(value =>
            {
                
                if (value == 9)
                {
                    value = 0;
                }

                return value;
            });

            // The reverse mapping turns a stored 0 back into 9, so a 9 round-trips.
            this.CP2GUI = new ConvertInteger(value =>
            {

                if (value == 0)
                {
                    value = 9;
                }
                return value;
            });
        }
    }

    /// <summary>
    /// Base for write-only key fields: Pack scrambles the string value to the length the subclass
    /// supplies, and UnPack always throws NotSupportedException, so a stored key is never read
    /// back.
    /// </summary>
    public abstract class KeyEncryption_Converter : AbstractBLValueConverter
    {
        protected abstract uint Length
        {
            get;
        }
        public override void Pack(IField dlField)
        {
            IStrField dlRec = ConvertTo<IStrField>(dlField);
             
            dlField.CPValue = ScramblingUtilities.ConfigurationScrambler.Scramble(dlRec.Value, Length);
        }

        public override void UnPack(IField dlField)
        {
            throw new NotSupportedException();
        }
    }

    [BLValueConverter("MNISSymmetricKeys",
    "MNISSYM_PKEY",
    ProductFamily.MNIS | ProductFamily.DDMS)]
    public class AESKeyEncryption_Converter : KeyEncryption_Converter
    {
        protected override uint Length
        {
            get
            {
                return 32;
            }
        }
    }

    /// <summary>
    /// Encode Enhanced Privacy Keys
    /// </summary>
    [BLValueConverter("MNISEnhancedPrivacyKeys",
      "MNISENHPRI_PKEY",
      ProductFamily.MNIS | ProductFamily.DDMS)]
    public class EnhancedPrivacyKeyEncryption_Converter : KeyEncryption_Converter
    {
        protected override uint Length
        {
            get
            {
                return 5;
            }
        }
    }
}
