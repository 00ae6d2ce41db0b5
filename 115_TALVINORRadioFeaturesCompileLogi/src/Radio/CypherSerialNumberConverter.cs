namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Copies the cypher serial number CP value to the RS_DEVICESERIALNUM field in the UnPack method.
    /// </summary>
    [BLValueConverter("Radios", "RS_DEVICESERIALNUM", (ProductFamily)16, "")]
    public class CypherSerialNumberConverter : UnpackOnlyConverter
    {
        #region Public Methods and Operators

        /// <summary>
        ///     Copies the cypher serial number CP value to the RS_DEVICESERIALNUM field.
        /// </summary>
        /// <param name="dlField">The field related to the conversion.</param>
        public override void UnPack(IField dlField)
        {
            // The GUI serial number is taken from the RS_CYPHERSERIALNUM sibling, not from this
            // field's own CP value.
            IStrField serialNumber = dlField.Cast<IStrField>();
            IStrField cypherSerialNumber = dlField.GetSiblingNotNull<IStrField>("RS_CYPHERSERIALNUM");

            // The cast throws if the CP value is not a string. A null CP value gives a null Value.
            serialNumber.Value = (string)cypherSerialNumber.CPValue;
        }

        #endregion
    }
}
