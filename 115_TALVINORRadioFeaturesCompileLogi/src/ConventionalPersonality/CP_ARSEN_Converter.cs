/*
 * Keeps an on/off field and a two-bit list field consistent in both directions. On Pack, CP_ARSEN
 * takes its boolean CP value from the sibling CP_ARSPLUS list, while CP_ARSPLUS packs nothing
 * itself. On UnPack, CP_ARSPLUS rebuilds its list choice from the CP values of CP_ARSEN and
 * CP_RGSTONRMG, and CP_ARSEN leaves its own value alone.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    [BLValueConverterAttribute("ConventionalPersonality", "CP_ARSEN", ProductFamily.Professional, "")]
    public class CP_ARSEN_Converter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IBoolField cpARSEN = ConvertTo<IBoolField>(dlField);
            IListField cpARSPLUS = dlField.GetSibling("CP_ARSPLUS") as IListField;
            // Only the DISABLED choice gives false. Every other CP_ARSPLUS choice gives true.
            if (cpARSPLUS.Value == CP_ARSPLUS_Lov.DISABLED.Key)
            {
                cpARSEN.CPValue = false;
            }
            else
            {
                cpARSEN.CPValue = true;
            }
        }
        /// <summary>
        /// Intentionally empty: the list value is rebuilt by the CP_ARSPLUS converter below.
        /// </summary>
        public override void UnPack(IField dlField)
        {
        }
    }

    [BLValueConverterAttribute("ConventionalPersonality", "CP_ARSPLUS", ProductFamily.Professional, "")]
    public class CP_ARSPLUS_Converter : AbstractBLValueConverter
    {
        public CP_ARSPLUS_Converter()
        {
            this.checkCPValueForUnpack = false;
        }

        public override void Pack(IField dlField)
        {
            //do nothing, CP_ARSEN pack will fill the cpvalue
        }
        public override void UnPack(IField dlField)
        {
            IListField cpARSPLUS = ConvertTo<IListField>(dlField);
            int enableAR = Convert.ToBoolean(((dlField.GetSibling("CP_ARSEN")) as IBoolField).CPValue, NumberFormatInfo.InvariantInfo) ? 1 : 0;   //2^0
            int doesInclude85 = Convert.ToBoolean(((dlField.GetSibling("CP_RGSTONRMG")) as IBoolField).CPValue, NumberFormatInfo.InvariantInfo) ? 1 : 0; //2^1
            // CP_ARSEN is bit 0 and CP_RGSTONRMG is bit 1. For example, true and false give 1,
            // false and true give 2, and both true give 3.
            int value = enableAR + (doesInclude85 * 2);

            // Selects the list choice whose CP value equals the combined number.
            cpARSPLUS.Value = cpARSPLUS.ValueChoiceMap.FindStringValueByCPValue(value);
        }
    }
}
