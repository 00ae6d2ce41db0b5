/*
 * Finds, for each product family in a mask, the lowest original version among a recordset's fields
 * and nested refsets. It also checks such versions against each family's max supported version. A
 * BLAttrService is kept in static state and rebuilt when the PAC changes. GetRecsetOriginalVerion
 * must set it up before the private per-family search runs, because that search reads it directly.
 * Field versions come from field attributes, and refset children are searched recursively with the
 * same family.
 */
namespace BL.Constructor.Service
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using BL.Constructor.Attribute;
    using BL.Constructor.ModelTiering;
    using BL.Utility;

    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// Original version utility class
    /// </summary>
    public static class OriginalVersionUtility
    {
        /// <summary>
        /// Current PAC
        /// </summary>
        private static PACType _currentPac;

        /// <summary>
        /// BL Attribute Service Instance
        /// </summary>
        private static BLAttrService _blAttrService;

        /// <summary>
        /// Get lowest recset original version for every product family
        /// </summary>
        /// <param name="curPac">Current PAC type</param>
        /// <param name="productFamily">Product family</param>
        /// <param name="recsetName">Recordset name</param>
        /// <returns>Lowest recset original version for every product family</returns>
        public static Dictionary<ProductFamily, string> GetRecsetOriginalVerion(
            PACType curPac,
            ProductFamily productFamily,
            string recsetName)
        {
            // Only families that yield a non-empty version are added, so a family with no
            // versioned field is simply absent from the result.
            Dictionary<ProductFamily, string> result = new Dictionary<ProductFamily, string>();
            IReadOnlyList<ProductFamily> productFamilyList = productFamily.ConvertProductFamilyMassToList();

            // The service is created on the first call and again whenever the PAC differs from the
            // cached one; all calls share this single cached instance.
            if (_blAttrService == null || _currentPac != curPac)
            {
                _currentPac = curPac;
                _blAttrService = new BLAttrService(_currentPac);
            }

            foreach (ProductFamily per in productFamilyList)
            {
                // An empty string here means no field or nested refset had a version for this
                // family.
                string perResult = GetRecsetOriginalVerionPerProductFamily(curPac, per, recsetName);
                if (!string.IsNullOrEmpty(perResult))
                {
                    result.Add(per, perResult);
                }
            }

            return result;
        }

        /// <summary>
        /// Searcher Recset Original Verion Per Product Family
        /// </summary>
        /// <param name="curPac">Current PAC type</param>
        /// <param name="productFamily">Product family</param>
        /// <param name="recsetName">Recordset name</param>
        /// <returns>Lowest recset original version per one product family</returns>
        private static string GetRecsetOriginalVerionPerProductFamily(PACType curPac, ProductFamily productFamily, string recsetName)
        {
            // An empty string stands for "no version found yet"; the first non-empty version
            // becomes the result and later ones can only lower it.
            string result = string.Empty;

            DBNode recsetStructure = StructureCache.GetStructureWithChildNode(recsetName, curPac);
            // Fields are read from the first child of the set structure, the same list that
            // AppendCommonProperty extends with common fields.
            var childNodes = recsetStructure.ChildNodesList[0].ChildNodesList;
            foreach (var childNode in childNodes)
            {
                string original = string.Empty;

                if (childNode is DBField || childNode is DBRefField)
                {
                    CPField attr = _blAttrService.GetFieldAttribute(recsetName, childNode.Name);

                    // Common fields are skipped before the null check, so a missing attribute for
                    // a common field does not throw.
                    if (childNode.Name.IsCommonField())
                    {
                        continue;
                    }

                    if (attr == null)
                    {
                        throw new ArgumentNullException("recsetName", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Field attribute missing: {0}", childNode.Name));
                    }

                    // Takes the first version whose family shares any bit with the given family,
                    // e.g. a version for families 0b0110 matches family 0b0100.
                    OriginalVersion orgVersion = attr.OriginalVersions.FirstOrDefault(t => (t.ProductFamily & productFamily) > 0);

                    // A field with no version for this family adds nothing and does not clear a
                    // version already found.
                    if (orgVersion == null || string.IsNullOrEmpty(orgVersion.Version))
                    {
                        continue;
                    }

                    original = orgVersion.Version;
                }

                if (childNode is RefSet)
                {
                    // A nested refset's own lowest version competes with the fields at this level
                    // on equal terms.
                    original = GetRecsetOriginalVerionPerProductFamily(curPac, productFamily, childNode.Name);
                }

                if (!string.IsNullOrEmpty(original))
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        result = original;
                    }
                    else
                    {
                        // Versions are compared as version numbers, so "9.0" sorts before "10.0";
                        // the lowest version wins.
                        if (!(new BLVersion(result).Trim() <= new BLVersion(original).Trim()))
                        {
                            result = original;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Check Recset If Supportted
        /// </summary>
        /// <param name="productFamily">Product Family</param>
        /// <param name="recsetOriginalVer">Recset Original Version</param>
        /// <returns>ReturnValue</returns>
        public static bool CheckRecsetIfSupportted(ProductFamily productFamily, Dictionary<ProductFamily, string> recsetOriginalVer)
        {
            // Returns true as soon as any family's original version is at or below that family's
            // max supported version. An empty dictionary returns false.
            foreach (KeyValuePair<ProductFamily, string> item in recsetOriginalVer)
            {
                BLVersion maxSupporttedVersion = SupporttedVersionCache.GetMaxSupporttedVer(item.Key).Trim();
                BLVersion originalVersion = new BLVersion(item.Value).Trim();
                // For example, {A: "9.0"} with a max of "10.0" for A returns true.
                if (originalVersion <= maxSupporttedVersion)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get Field Original Version
        /// </summary>
        /// <param name="productFamily">Product Family</param>
        /// <param name="fieldAttribute">Field Attribute</param>
        /// <returns>ReturnValue</returns>
        public static Dictionary<ProductFamily, OriginalVersion> GetFieldOriginalVersion(ProductFamily productFamily, CPField fieldAttribute)
        {
            // A null attribute gives null rather than an empty dictionary, so callers must handle
            // both.
            if (fieldAttribute == null)
            {
                return null;
            }

            Dictionary<ProductFamily, OriginalVersion> result = new Dictionary<ProductFamily, OriginalVersion>();
            foreach (ProductFamily item in productFamily.ConvertProductFamilyMassToList())
            {
                // Here every bit of the family must be present in the version's family, which is
                // stricter than the any-bit match in the per-family search. For example, a version
                // for 0b0110 matches family 0b0100 but not 0b1100.
                OriginalVersion version = fieldAttribute.OriginalVersions.FirstOrDefault(t => (t.ProductFamily & item) == item);
                if (version != null)
                {
                    result.Add(item, version);
                }
            }

            return result;
        }
    }
}
