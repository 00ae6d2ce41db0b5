using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using System;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// Converter for NETSET_ACCESUBMASK.
    /// </summary>
    [BLValueConverter(BLConstants.RADIOS_BL_COLLECTION,
                      "NETSET_ACCESUBMASK",
                      ProductFamily.DORA)]
    public class NETSET_ACCESUBMASK_Pho_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Packs specified CPS data value to specified DL value
        /// </summary>
        /// <param name="dlField">the specified DL field</param>
        public override void Pack(IField dlField)
        {
            // The mask string is read from the same field's Value and written back to its CPValue,
            // so no sibling field is involved.
            IStrField cpsSubNetMask = ConvertTo<IStrField>(dlField);
            // Turns the dotted mask string into one number through IpAddressRelatedUtil. Unpack
            // reverses the step with Value2IP.
            dlField.CPValue = IpAddressRelatedUtil.IP2Value(0, cpsSubNetMask.Value);
        }

        /// <summary>
        /// Unpacks specified DL data value to specified CPS value
        /// </summary>
        /// <param name="dlField">the specified DL field</param>
        public override void UnPack(IField dlField)
        {
            IStrField cpsSubNetMask = ConvertTo<IStrField>(dlField);
            // The compiled value is parsed with invariant culture, so the current locale cannot
            // change the parse. It must fit an unsigned 32-bit range, or Convert throws.
            cpsSubNetMask.Value = IpAddressRelatedUtil.Value2IP(Convert.ToUInt32(cpsSubNetMask.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo));
        }
    }
}
