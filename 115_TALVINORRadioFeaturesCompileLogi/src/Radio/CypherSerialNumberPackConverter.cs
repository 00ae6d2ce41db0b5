namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Construct RS_CYPHERSERIALNUM.
    /// </summary>
    [BLValueConverter("Radios", "RS_SERIALNUM", (ProductFamily)16, "")]
    public class CypherSerialNumberPackConverter : PackOnlyConverter
    {
        #region Public Methods and Operators

        /// <summary>
        ///     Convert the input when they are from Pack.
        /// </summary>
        /// <param name="dlField">The field related to the conversion.</param>
        public override void Pack(IField dlField)
        {
            // The serial number is never packed from the GUI.
            IStrField serialNumber = dlField.Cast<IStrField>();

            // Every pack writes the same ten zero digits, whatever the GUI holds.
            serialNumber.CPValue = "0000000000";
        }

        #endregion
    }
}
