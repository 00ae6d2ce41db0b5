/*
 * Decodes the RC_NOISESUPPRESSOR list choice on unpack from the RC_DVSINSEN flag alone, giving CP
 * key 0 or 1, for the Mxx range and IPXB registrations; packing writes nothing.
 */
using System;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    [BLValueConverter("GeneralSettings", "RC_NOISESUPPRESSOR",
        ProductFamily.Mxx, "02.00.00-08.99.00")]
    [BLValueConverter("GeneralSettings", "RC_NOISESUPPRESSOR",
        ProductFamily.IPXB)]
    internal class RcNoisesuppressorLegacyConverter : AbstractBLValueConverter
    {
        public RcNoisesuppressorLegacyConverter()
        {
            // UnPack reads the sibling flag, never this field's own CP value.
            this.checkCPValueForUnpack = false;
        }

        public override void Pack(IField dlField)
        {
            // do nothing
        }

        public override void UnPack(IField dlField)
        {
            // A set flag gives key 1 and a clear one key 0; no SINC-plus bit is read, so just two
            // choices can result.
            var sincValue = System.Convert.ToBoolean(dlField.GetSiblingNotNull<IBoolField>("RC_DVSINSEN").CPValue) ? 1 : 0;
            var rcNoisesuppressor = dlField.Cast<IListField>();
            rcNoisesuppressor.Value = rcNoisesuppressor.ValueChoiceMap.FindStringValueByCPValue(sincValue);
        }
    }
}
