/*
 * Packs list and string fields as the lower-case invariant form of their culture-insensitive
 * string value, for the MNIS fields named in the attributes. Any other field type is rejected, and
 * unpacking is not supported, so the converter only works in the pack direction.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Common Convertor to make the string value in all lower case.
    /// </summary>
    [BLValueConverter("MNISAppOverrideRules", "MNISAOR_COMPRESSED_UDP_HEADER_FLAG", ProductFamily.Dynamic)]
    [BLValueConverter("MNISAppOverrideRules", "MNISAOR_PORT_TYPE", ProductFamily.Dynamic)]
    [BLValueConverter("MNISSystem", "MNISSYS_SYS_CONFIG", ProductFamily.Andromeda)]
    [BLValueConverter("MNISAdvanced", "MNISADV_IP_UDP_HEADER_COMPRESSION", ProductFamily.Dynamic)]
    [BLValueConverter("MNISForwardingRules", "MNISFWDR_PORT_TYPE", ProductFamily.Dynamic)]
    public class ToLowerCase_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// The code-analysis rule preferring upper-case normalization is suppressed because the
        /// radio value is deliberately lower case, for example "TRUE" is packed as "true".
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase")]
        public override void Pack(IField dlField)
        {
            // The list-field test comes first, so a field that is both a list and a string field
            // takes the list branch.
            if (dlField is IListField)
            {
                (dlField as IListField).CPValue = dlField.StrValueCultureInsensitive.ToLowerInvariant();
            }
            else if (dlField is IStrField)
            {
                (dlField as IStrField).CPValue = dlField.StrValueCultureInsensitive.ToLowerInvariant();
            }
            else
            {
                // Any field that is neither a list nor a string field stops the pack with an
                // ArgumentException naming the field.
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} must be list field", dlField.FullName));
            }
        }

        public override void UnPack(IField dlField)
        {
            // Reading these values back from a radio always throws.
            throw new NotSupportedException();
        }

    }
}
