namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Convert RASDATA_RASKEY.
    /// </summary>
    [BLValueConverter("RASKeys", "RASDATA_RASKEY", (ProductFamily)11958, "")]
    public class RasdataRaskeyConverter : AbstractBLValueConverter
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="RasdataRaskeyConverter" /> class.
        /// </summary>
        public RasdataRaskeyConverter()
        {
            // UnPack ignores the CP value entirely, so the base class is told not to check it
            // before unpacking.
            this.checkCPValueForUnpack = false;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Convert network data to CP format.
        /// </summary>
        /// <param name="dlField">The BL containing the network data.</param>
        public override void Pack(IField dlField)
        {
            IStrField rasdataRaskeyField = dlField.Cast<IStrField>();

            // "∅" is the placeholder that UnPack shows. Packing it back writes the fixed marker
            // 0x00FFFFFFFFFFFFFF instead of hashing the placeholder text.
            if(rasdataRaskeyField.Value.Equals("∅"))
            {
                rasdataRaskeyField.CPValue = 0x00FFFFFFFFFFFFFFUL;
            }
            else
            {
                // Only a hash of the entered key is stored, so the key cannot be read back. This
                // is why UnPack shows the placeholder.
                rasdataRaskeyField.CPValue = CompileUtility.GetHashValue(rasdataRaskeyField.Value);
            }
        }

        /// <summary>
        ///     Convert CP data to network format.
        /// </summary>
        /// <param name="dlField">The BL containing the CP data.</param>
        public override void UnPack(IField dlField)
        {
            // The GUI always shows "∅" whatever is stored. Saving without editing the field
            // therefore writes the marker value, not the original hash.
            dlField.Cast<IStrField>().Value = "∅";
        }

        #endregion
    }
}
