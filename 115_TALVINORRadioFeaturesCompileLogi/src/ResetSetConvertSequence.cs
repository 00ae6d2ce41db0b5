/*
 * Packs the global status and call address string fields as a fixed-length byte sequence built
 * from the field's default value, ignoring the value currently entered. Fields that are not string
 * fields are left unpacked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Sequence;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Converter class for RC_GLOBALSTATUS field
    /// </summary>
    [BLValueConverter("GeneralSettings", "RC_GLOBALSTATUS", ProductFamily.R2_SEC, "")]
    [BLValueConverter("GeneralSettings", "RC_GLOBALCALLADDRESS", ProductFamily.R2_SEC, "")]
    public class ResetSetConvertSequence : SequenceConverter
    {
        /// <summary>
        /// Packs the specified dl field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void Pack(IField dlField)
        {
            if (dlField is IStrField)
            {
                var strField = dlField.Cast<IStrField>();
                // A non-positive MaxLength cannot size the sequence, so it fails with
                // ArgumentOutOfRangeException naming the field and its length.
                if (strField.MaxLength <= 0)
                {
                    throw new ArgumentOutOfRangeException("dlField", string.Format(CultureInfo.InvariantCulture, "The Max Length {1} of Sequence field {0} is invalid.", strField.Name,
                                                                                                                strField.MaxLength));
                }
                // One byte per six characters of MaxLength: 30 gives 5 entries, and 1 to 5 give 0,
                // producing an empty byte array.
                var count = strField.MaxLength / 6;
                List<uint> originalSequence = SequenceDataRelatedUtil.GetCPValue(strField.MaxLength, strField.DefaultOriginal);
                // The default's entries are fitted to exactly count: [1, 2] with count 5 becomes
                // [1, 2, 0xFF, 0xFF, 0xFF], and extra entries are cut off.
                if (originalSequence.Count < count)
                {
                    while (originalSequence.Count < count)
                    {
                        originalSequence.Add(0xFF);
                    }
                }
                else if (originalSequence.Count > count)
                {
                    originalSequence = originalSequence.Take(count).ToList();
                }

                var bv = new ByteArrayValue();
                // Convert.ToByte throws OverflowException for any entry above 255.
                bv.Data = new System.IO.MemoryStream(originalSequence.Select(u => Convert.ToByte(u)).ToArray());
                dlField.CPValue = bv;
            }
        }
    }
}
