using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Utility
{
    /// <summary>
    /// Conversions between product families and PAC types. A family belongs to the PAC type that
    /// its member names with [DefinedPACType].
    /// </summary>
    public static class Extension
    {
        /// <summary>
        /// The PAC type of a product family; a family without [DefinedPACType] has none and throws.
        /// </summary>
        public static PACType Convert(this ProductFamily productFamily)
        {
            DefinedPACTypeAttribute attribute = GetDefinedPACType(productFamily);
            if (attribute == null)
            {
                throw new LegacyCommonException(CommonErrorCode.SYS_INVALID_FANDOM_VALUE,
                    string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid productFamily {0}", productFamily));
            }

            return attribute.PacType;
        }

        /// <summary>
        /// The product families of a PAC type, in the order of their values.
        /// </summary>
        public static List<ProductFamily> GetProductFamilies(this PACType pacType)
        {
            return Enum.GetValues(typeof(ProductFamily)).Cast<ProductFamily>().Distinct()
                .Where(family => GetDefinedPACType(family)?.PacType == pacType).ToList();
        }

        /// <summary>
        /// The product families of a PAC type combined into one mask.
        /// </summary>
        public static ProductFamily GetProductFamiliesEnum(this PACType pacType)
        {
            ProductFamily result = ProductFamily.None;
            foreach (ProductFamily family in GetProductFamilies(pacType))
            {
                result |= family;
            }

            return result;
        }

        /// <summary>
        /// The single-bit families in a mask, in the order of their values; None gives an empty
        /// list. A family whose number is no single bit (see ProductFamily) splits like any mask.
        /// </summary>
        public static List<ProductFamily> ConvertProductFamilyMassToList(this ProductFamily productFamily)
        {
            return Enum.GetValues(typeof(ProductFamily)).Cast<ProductFamily>().Distinct()
                .Where(family => IsSingleBit(family) && (productFamily & family) == family).ToList();
        }

        private static bool IsSingleBit(ProductFamily family)
        {
            int value = (int)family;
            return value > 0 && (value & (value - 1)) == 0;
        }

        private static DefinedPACTypeAttribute GetDefinedPACType(ProductFamily productFamily)
        {
            FieldInfo field = typeof(ProductFamily).GetField(productFamily.ToString());
            return field?.GetCustomAttribute<DefinedPACTypeAttribute>(false);
        }
    }
}
