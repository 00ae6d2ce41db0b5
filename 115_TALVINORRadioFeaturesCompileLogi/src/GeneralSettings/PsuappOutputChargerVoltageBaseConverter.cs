using System;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.GeneralSettings
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    /// <summary>
    /// Base class for converter converting mV to Vdc, Vdc toc mV
    /// </summary>
    public class PsuappOutputChargerVoltageBaseConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Packs a volt value taken from some other field into this field's CP value as millivolts.
        /// </summary>
        protected void Pack(IField dlField, decimal value)
        {
            dlField.Cast<IDecimalField>().CPValue = (int)(Convert.ToDecimal(value) * 1000m);
        }

        /// <summary>
        ///  Used to convert Vdc to mV
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            var targetField = dlField.Cast<IDecimalField>();
            // The cast to int truncates anything finer than 1 mV; for example 13.8005 V becomes
            // 13800.
            targetField.CPValue = (int)(Convert.ToDecimal(targetField.Value) * 1000m);
        }

        /// <summary>
        /// Used to convert mV to Vdc
        /// </summary>
        /// <param name="dlField"></param>
        public override void UnPack(IField dlField)
        {
            var targetField = dlField.Cast<IDecimalField>();
            // Uses the invariant culture so the stored number reads the same under any locale.
            targetField.Value = Convert.ToDecimal(targetField.CPValue, CultureInfo.InvariantCulture) / 1000m;
        }
    }
}
