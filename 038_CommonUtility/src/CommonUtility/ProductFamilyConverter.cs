/*
 * Translates between three product-family forms: the database ProductFamily enum, the PACType
 * attached to its members through DefinedPACTypeAttribute, and the ProductFamily enum of the
 * Communication.CommonUtil namespace. The PACType table is built once by reflection when the
 * single Instance is created, and it is only read afterwards. The two static methods need no
 * instance and pair the two enums by matching names, apart from the FM, FM2 and MOTOTRBO_1_SITE
 * cases. Lookup and conversion failures throw LegacyCommonException with SYS_INVALID_FANDOM_VALUE.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;

namespace CommonUtility
{
    /// <summary>
    /// Converter for ProductFamily in DB and ProductFamily type of CCC  
    /// </summary>
    public class ProductFamilyConverter
    {
        /// <summary>
        /// Holds only the database families whose enum member carries DefinedPACTypeAttribute. It
        /// is filled in the constructor and not written anywhere else.
        /// </summary>
        private readonly Dictionary<ProductFamily, PACType> map = new Dictionary<ProductFamily, PACType>();

        private ProductFamilyConverter()
        {
            Type type = typeof(ProductFamily);
            var fieldInfos = type.GetFields();

            // Enum.GetValues yields one entry per enum name, so two names that share a number
            // appear twice. ToString resolves both to the same member name, and if that member has
            // the attribute, the duplicate check below throws.
            foreach (ProductFamily productFamily in Enum.GetValues(type))
            {
                MemberInfo[] memInfo = type.GetMember(productFamily.ToString());  
                // GetMember looks up the enum member by the name ToString returns; an empty result
                // throws.
                if (memInfo.Length == 0)                  
                {
                    throw new LegacyCommonException(CommonErrorCode.SYS_INVALID_FANDOM_VALUE, string.Format("Invalid productFamily {0}", productFamily));
                }

                // Only the first attribute on the member is used. Members without one are skipped,
                // and ToPacType then throws for them.
                DefinedPACTypeAttribute[] attributes = (DefinedPACTypeAttribute[])memInfo[0].GetCustomAttributes(typeof(DefinedPACTypeAttribute), false);
                if (attributes == null || attributes.Length < 1)   
                {
                    continue;
                }

                // Any exception thrown here escapes the static Instance initializer, so the first
                // use of ProductFamilyConverter fails with a TypeInitializationException wrapping
                // it.
                if (map.ContainsKey(productFamily))
                {
                    throw new LegacyCommonException(CommonErrorCode.SYS_MISS_CONFIGURATION, string.Format("Duplicated product family {0}", productFamily));
                }                
                map[productFamily] = attributes[0].PacType;
            }
        }

        /// <summary>
        /// Created during static initialization of the class, so every caller shares one table.
        /// </summary>
        public static ProductFamilyConverter  Instance
        {
            get;
        } = new ProductFamilyConverter();

        public PACType ToPacType(ProductFamily productFamily)
        {
            // A family whose member carries the attribute returns that attribute's PacType. A
            // family without it throws, as does a number that matches no enum name.
            if (map.ContainsKey(productFamily))
            {
                return map[productFamily];
            }

            throw new LegacyCommonException(CommonErrorCode.SYS_INVALID_FANDOM_VALUE, string.Format("Invalid productFamily {0}", productFamily));
        }

        /// <summary>
        /// FM is ambiguous on its own: the second argument picks FMR2 when it equals FM2, and
        /// otherwise FM is used, including when the argument is null. MOTOTRBO_1_SITE, a MOTOTRBO
        /// radio, gives MOTOTRBO. Unlisted values throw.
        /// </summary>
        public static ProductFamily FromCCCProductFamily(Pritatro.Common.Communication.CommonUtil.ProductFamily productFamily, int? prodFamilyFromRMC = (int)Pritatro.Common.Communication.CommonUtil.ProductFamily.FM)
        {
            if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.FM)
            {
                if (prodFamilyFromRMC == (int)Pritatro.Common.Communication.CommonUtil.ProductFamily.FM2)
                {
                    return ProductFamily.FMR2;
                }
                else
                {
                    return ProductFamily.FM;
                }
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.FM2)
            {
                // FM2 always gives FMR2; the second argument is read only in the FM branch.
                return ProductFamily.FMR2;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.MTX)
            {
                return ProductFamily.MTX;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.APX)
            {
                return ProductFamily.APX;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.APXT)
            {
                return ProductFamily.APXT;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.VM)
            {
                return ProductFamily.VM;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.MOTOTRBO || productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.MOTOTRBO_1_SITE)
            {
                return ProductFamily.MOTOTRBO;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.PCR)
            {
                return ProductFamily.PCR;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.CP)
            {
                return ProductFamily.CP;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.DP)
            {
                return ProductFamily.DP;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.PCR_R5)
            {
                return ProductFamily.PCR_R5;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.R5AP)
            {
                return ProductFamily.R5AP;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.WAVE)
            {
                return ProductFamily.WAVE;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.EMBEDDED)
            {
                return ProductFamily.EMBEDDED;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.VHF)
            {
                return ProductFamily.VHF;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.UHF)
            {
                return ProductFamily.UHF;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.DUALBAND)
            {
                return ProductFamily.DUALBAND;
            }
            else if (productFamily == Pritatro.Common.Communication.CommonUtil.ProductFamily.BLUETOOTHMANAGER)
            {
                return ProductFamily.BLUETOOTHMANAGER;
            }
            else
            {
                // Any value not listed above throws, including numbers cast to the enum that match
                // no name.
                throw new LegacyCommonException(CommonErrorCode.SYS_INVALID_FANDOM_VALUE, string.Format("Invalid productFamily {0}", productFamily));
            }
        }
        /// <summary>
        /// This inverts FromCCCProductFamily for every name listed here: FMR2 goes back to FM2, and
        /// MOTOTRBO goes to MOTOTRBO, never MOTOTRBO_1_SITE. So
        /// FromCCCProductFamily(ToCCCProduectFamily(x)) returns x for each listed x, while the
        /// other round trip turns MOTOTRBO_1_SITE into MOTOTRBO.
        /// </summary>
        public static Pritatro.Common.Communication.CommonUtil.ProductFamily ToCCCProduectFamily(ProductFamily productFamily)
        {
            if (productFamily == ProductFamily.FM)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.FM;
            }
            else if (productFamily == ProductFamily.FMR2)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.FM2;
            }
            else if (productFamily == ProductFamily.MTX)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.MTX;
            }
            else if (productFamily == ProductFamily.APX)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.APX;
            }
            else if (productFamily == ProductFamily.APXT)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.APXT;
            }
            else if (productFamily == ProductFamily.VM)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.VM;
            }
            else if (productFamily == ProductFamily.MOTOTRBO)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.MOTOTRBO;
            }
            else if (productFamily == ProductFamily.PCR)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.PCR;
            }
            else if (productFamily == ProductFamily.CP)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.CP;
            }
            else if (productFamily == ProductFamily.DP)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.DP;
            }
            else if (productFamily == ProductFamily.PCR_R5)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.PCR_R5;
            }
            else if (productFamily == ProductFamily.R5AP)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.R5AP;
            }
            else if (productFamily == ProductFamily.WAVE)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.WAVE;
            }
            else if (productFamily == ProductFamily.EMBEDDED)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.EMBEDDED;
            }
            else if (productFamily == ProductFamily.VHF)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.VHF;
            }
            else if (productFamily == ProductFamily.UHF)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.UHF;
            }
            else if (productFamily == ProductFamily.DUALBAND)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.DUALBAND;
            }
            else if (productFamily == ProductFamily.BLUETOOTHMANAGER)
            {
                return Pritatro.Common.Communication.CommonUtil.ProductFamily.BLUETOOTHMANAGER;
            }
            else
            {
                // Database values outside the listed names throw the same exception as the forward
                // direction.
                throw new LegacyCommonException(CommonErrorCode.SYS_INVALID_FANDOM_VALUE, string.Format("Invalid productFamily {0}", productFamily));
            }
        }
    }
}
