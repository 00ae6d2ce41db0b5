using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface.Converters;
    using System;
    using BL.Core.Interface;

    [BLValueConverter("GeneralSettings", "RC_NOISESUPPRESSOR",
        ProductFamily.Mxx, "09.00.00")]
    [BLValueConverter("GeneralSettings", "RC_NOISESUPPRESSOR",
        ProductFamily.PremierRs)]
    internal class RcNoisesuppressorConverter : AbstractBLValueConverter
    {
        public RcNoisesuppressorConverter()
        {
            // Unpack is built only from the sibling flags, not from this field's own CP value.
            this.checkCPValueForUnpack = false;
        }

        public override void Pack(IField dlField)
        {
            //do nothing
        }

        /// <summary>
        /// Unpack the CPValue to GuiValue
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            // Noise suppressor CP=0 DVSIN CP=0 SINCPLUS CP=0 convert to GUI =0 (Disable)
            // Noise suppressor CP=1 DVSIN CP=1 SINCPLUS CP=0 convert to GUI =1 (Basic)
            // Noise suppressor CP=1 DVSIN CP=0 SINCPLUS CP=1 convert to GUI =2 (Enhanced)
            int cpValue = System.Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("RC_DVSINSEN").CPValue) ? 1 : 0;
            int sincPlusVal = System.Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("RC_NOISESUPPRESSORSINCPLUS").CPValue) ? 1 : 0;
            // Disabled is 0, Basic is 1 and Enhanced is 2; both flags true gives 3, which this
            // comment table does not list.
            var sincValue = cpValue + sincPlusVal * 2;
            var rcNoisesuppressor = dlField.Cast<IListField>();
            rcNoisesuppressor.Value = rcNoisesuppressor.ValueChoiceMap.FindStringValueByCPValue(sincValue);
        }
    }
}
