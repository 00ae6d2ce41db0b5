using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.DMR3Systems
{
    /// <summary>
    /// Converter to Pack DMR3SYS_INACTIVITYCHECKTIMER 
    /// GUI value * 4 -> CP value
    /// </summary>
    [BLValueConverter("DMR3Systems", EntityFields.DMR3SYS_INACTIVITYCHECKTIMER, ProductFamily.DMR3Trunking, "")]
    public class InactivityCheckTimerConverter : AbstractBLValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// GUI Value to CP Value
        /// </summary>
        public override void Pack(IField dlField)
        {
            var decimalField = dlField.Cast<IDecimalField>();
            // One GUI unit is four CP units, e.g. 2.5 packs as 10.
            decimalField.CPValue = decimalField.Value * 4;
        }

        /// <summary>
        /// Should not be used to convert back from CPValue to GUIValue.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // This field is pack-only, so unpacking is not supported.
            throw new NotSupportedException();
        }

        #endregion
    }
}
