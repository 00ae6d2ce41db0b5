/*
 * Decides what is stored for the pre-shared key string. Pack throws when the PSKDATA_PSKDATA
 * sibling is missing. Otherwise, when the Security record's TLS PSK flag is SECURE, it copies the
 * plain text for the Tetra product line or encrypts it with the subscriber ID for any other line;
 * in all other cases it clears the CP value. UnPack replaces the shown key with the ∅ marker
 * whenever the record has a PSK id.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    using Autofac;

    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    using Consts = TALVINOR.RadioFeatures.Consts;

    /// <summary>
    ///     Symmetrically encrypt PSKDATA_PSKKEY.
    /// </summary>
    [BLValueConverter("PreSharedKeys", "PSKDATA_PSKDATA", (ProductFamily)8228, "")]
    [BLValueConverter("PreSharedKeys", "PSKDATA_PSKDATA", (ProductFamily)16, "22.02.00")]

    public class PskdataPskkeyConverter : AbstractBLValueConverter
    {
        #region Public Methods and Operators

        /// <summary>
        ///     Encrypt PSKDATA_PSKKEY.
        /// </summary>
        /// <param name="dlField">
        ///     The BL containing the values.
        /// </param>
        public override void Pack(IField dlField)
        {
            // The flag is read from the first Security record, not from this field's record. If it
            // comes back null, the check below treats it the same as not secure.
            IListField pskdataTlspskFlag = dlField.GetRecSetOfTopLevel("Security")[0]
                .GetFieldNotNull<IListField>("PSKDATA_TLSPSK_FLAG");
            IStrField pskdataPskkeyStrField = dlField.GetSibling<IStrField>("PSKDATA_PSKDATA");

            // Without the key field there is nothing to write, so Pack stops with a
            // LegacyCommonException before the flag is examined.
            if(pskdataPskkeyStrField == null)
            {
                throw new LegacyCommonException(CommonErrorCode.UnsupportedError, "Secret key needs to be specified");
            }

            // Only the SECURE choice keeps a key; any other flag value, or a null flag, clears the
            // CP value in the else branch.
            if (pskdataTlspskFlag != null
                && pskdataTlspskFlag.Value
                    == Consts.PSKDATA_TLSPSK_FLAG_Lov.SECURE.Key)
            {
                // For the Tetra product line the key text is copied to CPValue as is. Every other
                // product line goes through EncryptData.
                if (dlField.Document.ProductLine
                    == ProductFamily.Tetra)
                {
                    pskdataPskkeyStrField.CPValue = pskdataPskkeyStrField.Value;
                }
                else
                {
                    // The subscriber ID used as the device identifier comes from the first
                    // GeneralSettings record in CPS mode, and from the first Radios record
                    // otherwise.
                    IIntegerField integerField =
                        BllContext.DefaultContext.IsCpsMode()
                        ? dlField.GetRecSetOfTopLevel("GeneralSettings")[0].GetChildNotNull
                        <IIntegerField>("RC_SUBSCRIBERID_CPS")
                        : dlField.GetRecSetOfTopLevel("Radios")[0].GetChildNotNull<IIntegerField>("RC_SUBSCRIBERID");

                    EncryptData(pskdataPskkeyStrField, integerField);
                }
            }
            else
            {
                // Clearing the CP value means no key text is stored when the flag is not SECURE.
                pskdataPskkeyStrField.CPValue = string.Empty;
            }
        }

        /// <summary>
        ///     Encrypt PSKDATA_PSKKEY.
        /// </summary>
        /// <param name="secretKey">Data key.</param>
        /// <param name="deviceId">Device Id.</param>
        private static void EncryptData(IStrField secretKey, IIntegerField deviceId)
        {
            // The helper repeats the null check from Pack, so it also throws LegacyCommonException
            // if it is ever called with no key.
            if(secretKey != null)
            {
                // The encryptor is resolved from the Autofac container on each call, so the
                // encryption used depends on whatever implementation is registered there.
                Utility.IEncryptor encryptor = EltazoContainer.Container.Resolve<Utility.IEncryptor>();

                // The device ID is passed as the text of its integer Value, or as null when no ID
                // field is given.
                secretKey.CPValue = encryptor.EncryptKey(
                     secretKey.Value,
                     deviceId != null ? deviceId.Value.ToString() : null);
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.UnsupportedError, "Secret key needs to be specified");
            }
        }
        /// <summary>
        ///     Decrypt PSKDATA_PSKKEY.
        /// </summary>
        /// <param name="dlField">
        ///     The BL containing the values.
        /// </param>
        public override void UnPack(IField dlField)
        {
            IStrField pskIdField = dlField.GetSiblingNotNull<IStrField>("PSKDATA_PSKID");
            IStrField secdrmaskKeyField = dlField.Cast < IStrField>();

            // if the psk_id is not empty (we used a preshared key) then do not provide the value of psk_key to the client, but display an empty sign
            if(!string.IsNullOrEmpty(pskIdField.Value))
            {
                // With a PSK id present, the GUI value becomes the ∅ marker; with an empty or null
                // id, Value is left as it was.
                secdrmaskKeyField.Value = "∅";
            }
        }
        #endregion
    }
}
