/*
 * Decodes the RC_NOISESUPPRESSOR list choice on unpack from three stored values: the RC_DVSINSEN
 * and RC_NOISESUPPRESSORSINCPLUS flags and the RC_AINOISESUPPRESSOR level.
 */
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    [BLValueConverter("GeneralSettings", "RC_NOISESUPPRESSOR",
        ProductFamily.Mxx, "24.22.00")]
    internal class RcNoisesuppressorAINSConverter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            // Each flag becomes 0 or 1.
            var rcDvsinsen = System.Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("RC_DVSINSEN").CPValue) ? 1 : 0;
            var noiseSuppressorincplus = System.Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("RC_NOISESUPPRESSORSINCPLUS").CPValue) ? 1 : 0;
            var aiNoiseValue = System.Convert.ToInt32(dlField.GetSiblingNotNull<INumericField>("RC_AINOISESUPPRESSOR").CPValue);
            // Without an AI level the key is dvsinsen + 2 * sincplus, e.g. 1 + 0 = 1 for basic and
            // 0 + 2 = 2 for enhanced.
            var noiseSuppressorValue = rcDvsinsen + noiseSuppressorincplus * 2 + aiNoiseValue;

            // A non-zero AI level overrides both flags: level 3 gives key 6 and level 1 gives key
            // 4, matching what RcAINoiseSuppressorConverter packs.
            if (aiNoiseValue != 0)
            {
                noiseSuppressorValue = aiNoiseValue + 3;
            }

            var targetCP = dlField.Cast<IListField>();
            // The key is looked up in the list's choice map to get the displayed string.
            targetCP.Value = targetCP.ValueChoiceMap.FindStringValueByCPValue(noiseSuppressorValue);
        }
    }
}
