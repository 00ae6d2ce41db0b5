/*
 * Helpers that compare ProductFamily flag values against Phoenix to decide whether attributes,
 * elements or set nodes belong only to Phoenix, and one helper that removes the Phoenix flag from
 * attributes in place. Flags are tested both by exact equality and by bitwise masks, so a combined
 * value that includes Phoenix is not treated as Phoenix alone.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Linq;

namespace BL.Utility
{
    public static class PhoenixTempRemove
    {
        public static bool IsConsForPhoenixOnly(ProductCPVersionAttribute[] productCPVersionAttributes)
        {
            // A null or empty array is treated as a caller error rather than as false.
            if (productCPVersionAttributes == null || productCPVersionAttributes.Length == 0)
            {
                throw new InvalidOperationException("Calling Sequence Error ");
            }

            // Uses exact equality, so an attribute whose Product is Phoenix combined with another
            // flag does not count.
            ProductCPVersionAttribute[] phoenixProductCPVersionAttributes = productCPVersionAttributes.Where(T => T.Product == ProductFamily.Phoenix).ToArray();

            if (phoenixProductCPVersionAttributes.Length == productCPVersionAttributes.Length)
            {
                return true;
            }
            return false;
        }

        public static bool IsElementUsedforPhoenixOnlyUponSetMode(ProductFamily docProductFamily,ProductFamily resideProductFamily)
        {
            // The result depends only on resideProductFamily being exactly Phoenix.
            if (resideProductFamily == ProductFamily.Phoenix)
            {
                return true;
            }
            return false;
        }

        public static bool IsElementUsedPhoenixOnlyUponConfigurationMode(ProductFamily docProductFamily, ProductFamily resideProductFamily)
        {
            if (resideProductFamily == ProductFamily.Phoenix)
            {
                return true;
            }
            if (!resideProductFamily.HasFlag(ProductFamily.Phoenix))
            {
                return false;
            }
            // True when Phoenix is the only flag the residing family shares with the document
            // family plus Phoenix, for example reside Phoenix|A with document B gives Phoenix and
            // true, while document A gives Phoenix|A and false.
            if ((resideProductFamily & (docProductFamily | ProductFamily.Phoenix)) == ProductFamily.Phoenix)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only PritatroRadioMode hides nodes: a node is hidden when its families share no flag with
        /// the mode's families once Phoenix is removed. Every other mode is always visible.
        /// </summary>
        public static bool IsTopSetUIVisbile(PACType pacType,DBNode setNode)
        {
            if (pacType == PACType.PritatroRadioMode)
            {
                // The node's family is a plain int, so it is tested against the enum value cast to
                // int.
                int productFamily = setNode.ProductFamily;
                ProductFamily productFamilyResult = pacType.GetProductFamiliesEnum() & (~ProductFamily.Phoenix);

                if ((productFamily & (int)productFamilyResult) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Changes the given attributes in place; entries whose Product is None are left alone.
        /// </summary>
        public static void RemovePhonix(ProductCPVersionAttribute[] productCPVersionAttributes)
        {
            if (productCPVersionAttributes == null || productCPVersionAttributes.Length == 0)
            {
                throw new InvalidOperationException("Calling Sequence Error ");
            }
            
            foreach (ProductCPVersionAttribute productCPVersionAttribute in productCPVersionAttributes)
            {
                if (productCPVersionAttribute.Product != ProductFamily.None)
                {
                    // An attribute whose only flag is Phoenix throws, and attributes earlier in
                    // the array have already been changed when that happens.
                    if ((productCPVersionAttribute.Product & (~ProductFamily.Phoenix)) == ProductFamily.None)
                    {
                        throw new InvalidOperationException("Unknown scenario");
                    }
                    productCPVersionAttribute.Product = productCPVersionAttribute.Product & (~ProductFamily.Phoenix);
                }
            }
        }
    }
}
