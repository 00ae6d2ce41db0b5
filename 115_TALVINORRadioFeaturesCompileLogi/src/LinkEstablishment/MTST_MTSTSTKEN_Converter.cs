/*
 * Derives the MTST_MTSTSTKEN codeplug flag on pack: false when FieldValueRelatedUtil reports the
 * sibling repeater type as a single-site link type, otherwise true.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    [BLValueConverter("LinkEstablishment", "MTST_MTSTSTKEN", ProductFamily.MTK, "")]
    public class MTST_MTSTSTKEN_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var src = ConvertTo<IBoolField>(dlField);
            if (FieldValueRelatedUtil.IsSingleSiteLinkType(dlField.GetSibling("MTST_REPEATERTYPE") as IListField))
            {
                src.CPValue = false;
            }
            else
            {
                src.CPValue = true;
            }
        }

        /// <summary>
        /// UnPack is empty because MTST_REPEATERTYPE_Converter reads this flag when it rebuilds the
        /// repeater type.
        /// </summary>
        public override void UnPack(IField dlField)
        {
        }
    }
}
