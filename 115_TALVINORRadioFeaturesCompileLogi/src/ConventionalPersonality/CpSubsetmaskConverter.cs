/*
 * Registers the CP_EMERALDSUBNETMASK converter, which gives its base class the '.' separator and
 * the four CP_SUBSETMASK0 to CP_SUBSETMASK3 integer fields.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverter(
        BLModuleConst.MODULE_NAME_CONVENTIONAL_PERSONALITY,
        "CP_EMERALDSUBNETMASK",
        ProductFamily.RS_MCD5000)]
    public class CpSubsetmaskConverter 
        : ConcatwithUnpackonlyconverter<IIntegerField>
    {
        /// <summary>
        /// The field order 0 to 3 matches the indexes that the per-part converters use when they
        /// fall back to this field.
        /// </summary>
        public CpSubsetmaskConverter()
             : base('.', new string[] { "CP_SUBSETMASK0", "CP_SUBSETMASK1",
               "CP_SUBSETMASK2", "CP_SUBSETMASK3" })
        {}
    }
}
