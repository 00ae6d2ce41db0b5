/*
 * Derives the MTST_MTSTITRMDRYEN codeplug flag on pack from the sibling repeater type: it is true
 * only when that list value is the MSCONTROLLER key.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    [BLValueConverter("LinkEstablishment", "MTST_MTSTITRMDRYEN", ProductFamily.MTK, "")]
    public class MTST_MTSTITRMDRYEN_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            var src = ConvertTo<IBoolField>(dlField);
            if ((dlField.GetSibling("MTST_REPEATERTYPE") as IListField).Value == TALVINOR.RadioFeatures.Consts.MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                src.CPValue = true;
            }
            else
            {
                src.CPValue = false;
            }
        }

        /// <summary>
        /// UnPack writes nothing; MTST_REPEATERTYPE_Converter reads this flag back and uses it to
        /// choose the repeater type.
        /// </summary>
        public override void UnPack(IField dlField)
        {
        }
    }
}
