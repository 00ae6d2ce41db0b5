/*
 * Holds the shared pack rule for PhoneSystems bool fields whose CP value follows whether a related
 * code string is empty. Subclasses look up their code field and pass it with their own field to
 * ConSetter, which sets the CP value from the product line, the radio model and the code.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.PhoneSystem
{
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;
    using TALVINOR.RadioFeatures.Utility;

    /// <summary>
    /// class PhoneSystemsConverterBase.
    /// </summary>
    public abstract class PhoneSystemsConverterBase : AbstractBLValueConverter
    {
        /// <summary>
        /// ConSetter.
        /// </summary>
        /// <param name="current">DL field.</param>
        /// <param name="code">codeField.</param>
        protected void ConSetter(IField current, BL.Core.Interface.IStrField code)
        {
            var _field = current.Cast<BL.Core.Interface.IBoolField>();
            // Only the first VirtualRadioModel record is consulted, so at least one must exist or
            // the index throws.
            var vrm = _field.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // The model gate is the same in both branches: Bahama or Barbados with a full keypad,
            // or Ana with a display. For any other model neither branch writes CPValue.
            if (string.IsNullOrEmpty(code.Value))
            {
                if ((((_field.Document.ProductLine == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Bahama)
                    || (_field.Document.ProductLine == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Barbados))
                    && DeviceRelatedUtil.HasFullKeypad(vrm))
                    || ((_field.Document.ProductLine == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Ana)
                    && DeviceRelatedUtil.IsDisplay(vrm)))
                {
                    // An empty or null code forces false on matching models, so an Ana radio with
                    // a display and no code packs false.
                    _field.CPValue = false;
                }
            }
            else
            {
                if ((((_field.Document.ProductLine == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Bahama)
                    || (_field.Document.ProductLine == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Barbados))
                    && DeviceRelatedUtil.HasFullKeypad(vrm))
                    || ((_field.Document.ProductLine == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Ana)
                    && DeviceRelatedUtil.IsDisplay(vrm)))
                {
                    // A filled code forces true on matching models, so a Barbados radio with a
                    // full keypad and code "123" packs true.
                    _field.CPValue = true;
                }
            }

            // Example: a Bahama radio without a full keypad skips both writes; if CPValue was
            // still null, the GUI Value is copied into it.
            if (_field.CPValue == null)
            {
                _field.CPValue = _field.Value;
            }
        }
    }
}
