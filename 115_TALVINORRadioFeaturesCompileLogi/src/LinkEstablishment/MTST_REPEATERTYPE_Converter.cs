/*
 * Rebuilds the MTST_REPEATERTYPE list value on unpack from the codeplug flags MTST_MTSTSTKEN and
 * MTST_MTSTITRMDRYEN, which their own converters derive from this field on pack; Pack here writes
 * nothing.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.LinkEstablishment
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Globalization;

    [BLValueConverter("LinkEstablishment", "MTST_REPEATERTYPE", ProductFamily.MTK, "")]
    public class MTST_REPEATERTYPE_Converter : AbstractBLValueConverter
    {
        public MTST_REPEATERTYPE_Converter()
        {
            // Cleared so unpack goes ahead without checking this field's own CP value, which Pack
            // never sets.
            this.checkCPValueForUnpack = false;
        }

        public override void Pack(IField dlField)
        {
        }

        public override void UnPack(IField dlField)
        {
            bool MTST_MTSTSTKEN = System.Convert.ToBoolean((dlField.GetSibling("MTST_MTSTSTKEN") as IBoolField).CPValue, NumberFormatInfo.InvariantInfo);
            bool MTST_MTSTITRMDRYEN = System.Convert.ToBoolean((dlField.GetSibling("MTST_MTSTITRMDRYEN") as IBoolField).CPValue, NumberFormatInfo.InvariantInfo);
            int MTST_REPEATERTYPE = 0;

            // Mapping: STKEN false gives CP value 0 whatever the other flag holds; STKEN true with
            // ITRMDRYEN true gives 2; STKEN true alone gives 1.
            if (!MTST_MTSTSTKEN)
            {
                MTST_REPEATERTYPE = 0;
            }
            else if (MTST_MTSTITRMDRYEN)
            {
                MTST_REPEATERTYPE = 2;
            }
            else
            {
                MTST_REPEATERTYPE = 1;
            }

            IListField dst = ConvertTo<IListField>(dlField);
            dst.Value = dst.ValueChoiceMap.FindStringValueByCPValue(MTST_REPEATERTYPE);
        }
    }
}
