namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    using Consts = TALVINOR.RadioFeatures.Consts;

    /// <summary>
    ///     Sets the privacy service type to "None" when the "Basic Privacy" and "Enhanced Privacy" flags are disabled.
    /// </summary>
    [BLValueConverter(
        "Security",
        "RC_PRVCYSVCTP",
        (ProductFamily)11958,
        "")]
    public class RcPrvcysvctpConverter : CPListConverter
    {
        #region Public Methods and Operators

        /// <summary>
        ///     Sets the privacy service type.
        /// </summary>
        /// <param name="dlField">
        ///     The BL containing the values.
        /// </param>
        public override void Pack(IField dlField)
        {
            // The privacy type is read against the flags in the first Radios record.
            IListField privacyServiceType = dlField.Cast<IListField>();
            IRecSet radioRecordSet = privacyServiceType.GetRecSetOfTopLevel("Radios");

            IBoolField basicPrivacyFlag = radioRecordSet[0].GetChildNotNull<IBoolField>("FD_PRVCPB");
            IBoolField enhancedPrivacyFlag = radioRecordSet[0].GetChildNotNull<IBoolField>("FD_ENHPRVCPB");

            // A privacy type whose feature flag is off is stored as NONE. For example, BASICPRVCY
            // with FD_PRVCPB false packs as NONE, while the GUI value is left unchanged.
            if ((!basicPrivacyFlag.Value && privacyServiceType.Value == Consts.RC_PRVCYSVCTP_Lov.BASICPRVCY.Key)
                || (!enhancedPrivacyFlag.Value
                    && privacyServiceType.Value == Consts.RC_PRVCYSVCTP_Lov.ENHPRVCY.Key))
            {
                // The CP value for NONE is looked up through the choice map, not hard coded.
                privacyServiceType.CPValue = privacyServiceType.ValueChoiceMap.FindCPValueByStringValue(
                    Consts.RC_PRVCYSVCTP_Lov.NONE.Key);
                return;
            }

            // When the selected type is allowed, the normal list mapping applies.
            base.Pack(dlField);
        }

        #endregion
    }
}
