/*
 * Packs RC_AINOISESUPPRESSOR from the GUI choice of the sibling RC_NOISESUPPRESSOR list: the AI
 * clear choice gives 3, the AI aware choice gives 1, anything else 0.
 */
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    [BLValueConverter("GeneralSettings", "RC_AINOISESUPPRESSOR",
        ProductFamily.Mxx, "24.22.00")]
    internal class RcAINoiseSuppressorConverter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            var rcAiNoiseSuppressor = dlField.Cast<INumericField>();
            var rcNoiseSuppressor = dlField.GetSiblingNotNull<IListField>("RC_NOISESUPPRESSOR");
            // RcNoisesuppressorAINSConverter adds 3 to a non-zero level on unpack, so 3 and 1 map
            // back to list CP keys 6 and 4.
            if (rcNoiseSuppressor.Value == RC_NOISESUPPRESSOR_Lov.AI_NOISE_SUPPERSSOR_CLEAR.Key)
            {
                rcAiNoiseSuppressor.CPValue = 3;
            }
            else if (rcNoiseSuppressor.Value == RC_NOISESUPPRESSOR_Lov.AI_NOISE_SUPPERSSOR_AWARE.Key)
            {
                rcAiNoiseSuppressor.CPValue = 1;
            }
            else
            {
                // A level of 0 makes that unpack fall back to the RC_DVSINSEN and
                // RC_NOISESUPPRESSORSINCPLUS flags.
                rcAiNoiseSuppressor.CPValue = 0;
            }
        }
    }
}
