/*
 * Covers five kinds of key: OTAP authentication, privacy, RAS, symmetric and pre-shared. Each kind
 * has a check of the whole key, checks of its parts, and a merge of one key into a list of matrix
 * keys. PCRKeyData is loaded from a Configuration or from a ConfigurationExtention's sync records,
 * and written back to either with Update.
 */
namespace CommonUtility
{
    using System.Collections.Generic;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
    using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;

    /// <summary>
    /// The key checks and key merges behind PcrKeyCommonUtil; KeyCommonUtility implements them.
    /// </summary>
    public interface IKeyCommonUtility
    {
        bool IsPCRKeySet(string setType);

        bool IsVirtualAlias(string name);

        bool IsKeysCached(PCRKeyData existedCache, PCRKeyData newIDs);

        /// <summary>
        /// The whole-key checks of OTAP, privacy and symmetric keys take a nullable ID, while RAS
        /// and pre-shared keys have only an alias and a value.
        /// </summary>
        bool IsOtapAuthenticationKeyValid(int? id, string alias, string value, bool allowFullFValue);

        bool IsOtapAuthenticationKeyIDValid(int? otapAuthenticationKeyID);

        /// <summary>
        /// shouldPackMaxOTAP is optional here and in MergeMatrixOTAPKey but required by LoadData.
        /// </summary>
        bool IsOTAPAuthorizationKeyValueValid(string otapValue, bool shouldPackMaxOTAP = false);

        bool IsOTAPAuthorizationKeyAliasValid(string keyAlias);

        bool IsPrivacyKeyValid(int? id, string alias, string value, bool isBlankValueValid = false);

        bool IsPrivacyKeyIDValid(int? privacyKeyID);

        bool IsPrivacyKeyValueValid(string privacyKeyValue, bool isBlankValueValid = false);

        bool IsPrivacyKeyAliasValid(string keyAlias);

        bool IsRASKeyValid(string alias, string value, bool rasDisabled=false);

        bool IsRASKeyValueValid(string rasKeyValue, bool rasDisabled = false);

        bool IsRASKeyAliasValid(string keyAlias);

        bool IsSymmetricKeyValid(int? id, string alias, string value);

        bool IsSymmetricKeyIDValid(int? symmetricKeyID);

        bool IsSymmetricKeyAliasValid(string keyAlias);

        bool IsSymmetricKeyValueValid(string symmetricKeyValue);

        bool IsPreSharedKeyValid(string alias, string value);

        bool IsPreSharedKeyValueValid(string psKeyValue);

        bool IsPreSharedKeyAliasValid(string keyAlias);

        bool IsPreSharedKeyAliasNotEmpty(string keyAlias);

        /// <summary>
        /// keepEmptyOtap defaults to false; the other overload writes into a
        /// ConfigurationExtention, the type LoadDataFromSyncRecords reads from.
        /// </summary>
        void Update(PCRKeyData source, Configuration configuration, bool keepEmptyOtap = false);

        void Update(PCRKeyData source, ConfigurationExtention target);

        PCRKeyData LoadData(Configuration configuration, bool shouldPackMaxOTAP);

        PCRKeyData LoadDataFromSyncRecords(ConfigurationExtention cfgExt, bool areDefaultKeyValues = false);

        /// <summary>
        /// The merges take an ID that is not nullable, unlike the checks, and the RAS and
        /// pre-shared merges take no ID at all.
        /// </summary>
        void MergeMatrixOTAPKey(List<MatrixOTAPKey> keys, int id, string alias, string value, bool shouldPackMaxOTAP = false);

        void MergeMatrixPrivacyKey(List<MatrixPrivacyKey> keys, int id, string alias, string value);

        void MergeMatrixRASKey(List<MatrixRASKey> keys, string alias, string value);

        void MergeMatrixSymmetricKey(List<MatrixSymmetricKey> keys, int id, string alias, string value);

        void MergeMatrixPreSharedKey(List<MatrixPreSharedKey> keys, string alias, string value);

        /// <summary>
        /// ProductFamily here resolves to the server's constants, not the device enum of the same
        /// name.
        /// </summary>
        bool IsKeyApplicable(MatrixKeyType type, ProductFamily productFamily);
    }
}
