/*
 * Static helpers for product families and set names: they parse a comma-separated family list into
 * flags, test a family against a document's product line and recognize the two root set names.
 */
using System;
using System.Globalization;
using BL.Compile.Core.Definitions;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Definitions
{
    public static class CompileHelper
    {
        public static ProductFamily ParseProductFamily(string strProductFamily)
        {
            ProductFamily pf = 0;
            if (!string.IsNullOrEmpty(strProductFamily))
            {
                // Each piece must parse as a ProductFamily member; names are case-sensitive and
                // numeric strings are also accepted. The results are ORed, so two names give both
                // flags. A null or empty string gives 0, and any bad name throws
                // InvalidCastException.
                foreach (string item in strProductFamily.Split(',').TrimSpaceForStringArray())
                {
                    ProductFamily family;
                    if (!Enum.TryParse(item, out family))
                    {
                        throw new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "invalid format for ProductFamily {0}", item));
                    }
                    pf |= family;
                }
            }

            return pf;
        }
        /// <summary>
        /// 判断该文档是否适用于指定的产品类型
        /// </summary>
        /// <param name="pf">产品类型</param>
        /// <param name="doc">BL文档</param>
        public static bool IsProductFamilyCompatibleWithDoc(ProductFamily pf, IBLDocument doc)
        {
            // True when the two share at least one flag, so a zero family is never compatible.
            return (pf & doc.ProductLine) != 0;
        }

        /// <summary>
        /// 当要Sync/pull Radios Configs集合时 不增加该集合的根目录
        /// </summary>
        public static bool IsNotRootSet(string name)
        {
            // The comparison is exact and case-sensitive.
            return !(name == "Radios" || name == "Configs");
        }
    }
}
