/*
 * Exposes key validation, loading, merging and configuration updates as static calls, each
 * forwarding to one shared IKeyCommonUtility. That instance is created lazily as a
 * KeyCommonUtility and can be swapped through the Utility setter, after which every forwarding
 * method uses the new one. Only GetValidationMessage and TrimLeadingZeros have their own logic:
 * the first maps a key type to an error resource string, and the second strips leading zeros from
 * a key value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace CommonUtility
{
    public static class PcrKeyCommonUtil
    {
        /// <summary>
        /// Guards both the lazy creation and the setter, so a replacement and a first-time creation
        /// cannot interleave.
        /// </summary>
        private static readonly object _lockObj = new object();
        private static IKeyCommonUtility _utility;

        /// <summary>
        /// Reads take no lock once an instance exists; writes always take the lock.
        /// </summary>
        public static IKeyCommonUtility Utility
        {
            get
            {
                // Double-checked creation: the outer test skips locking once an instance exists,
                // and the inner test stops two threads that both saw null from each creating one.
                if (_utility == null)
                {
                    lock (_lockObj)
                    {
                        if (_utility == null)
                        {
                            _utility = new KeyCommonUtility();
                        }
                    }
                }
                return _utility;
            }
            set
            {
                // Assigning null is allowed; the next read then creates a fresh KeyCommonUtility.
                lock (_lockObj)
                {
                    _utility = value;
                }
            }
        }

        /// <summary>
        /// From here to IsKeyApplicable, each method passes its arguments through unchanged,
        /// defaults included, so its rules and its handling of null come from the current Utility.
        /// </summary>
        public static bool IsPCRKeySet(string setType)
        {
            return Utility.IsPCRKeySet(setType);
        }

        public static bool IsVirtualAlias(string name)
        {
            return Utility.IsVirtualAlias(name);
        }

        public static bool IsKeysCached(PCRKeyData existedCache, PCRKeyData newIDs)
        {
            return Utility.IsKeysCached(existedCache, newIDs);
        }

        public static bool IsOtapAuthenticationKeyValid(int? id, string alias, string value, bool allowFullFValue)
        {
            return Utility.IsOtapAuthenticationKeyValid(id, alias, value, allowFullFValue);
        }

        public static bool IsOtapAuthenticationKeyIDValid(int? otapAuthenticationKeyID)
        {
            return Utility.IsOtapAuthenticationKeyIDValid(otapAuthenticationKeyID);
        }

        /// <summary>
        /// The optional flag defaults to false here, as do the flags of LoadData and
        /// LoadDataFromSyncRecords below.
        /// </summary>
        public static bool IsOTAPAuthorizationKeyValueValid(string otapValue, bool shouldPackMaxOTAP = false)
        {
            return Utility.IsOTAPAuthorizationKeyValueValid(otapValue, shouldPackMaxOTAP);
        }

        public static bool IsOTAPAuthorizationKeyAliasValid(string keyAlias)
        {
            return Utility.IsOTAPAuthorizationKeyAliasValid(keyAlias);
        }

        public static bool IsPrivacyKeyValid(int? id, string alias, string value, bool isBlankValueValid = false)
        {
            return Utility.IsPrivacyKeyValid(id, alias, value, isBlankValueValid);
        }

        public static bool IsPrivacyKeyIDValid(int? privacyKeyID)
        {
            return Utility.IsPrivacyKeyIDValid(privacyKeyID);
        }

        public static bool IsPrivacyKeyValueValid(string privacyKeyValue, bool isBlankValueValid = false)
        {
            return Utility.IsPrivacyKeyValueValid(privacyKeyValue, isBlankValueValid);
        }

        public static bool IsPrivacyKeyAliasValid(string keyAlias)
        {
            return Utility.IsPrivacyKeyAliasValid(keyAlias);
        }

        public static bool IsRASKeyValid(string alias, string value, bool rasDisabled = false)
        {
            return Utility.IsRASKeyValid(alias, value, rasDisabled);
        }

        public static bool IsRASKeyValueValid(string rasKeyValue, bool rasDisabled = false)
        {
            return Utility.IsRASKeyValueValid(rasKeyValue, rasDisabled);
        }

        public static bool IsRASKeyAliasValid(string keyAlias)
        {
            return Utility.IsRASKeyAliasValid(keyAlias);
        }

        public static bool IsSymmetricKeyValid(int? id, string alias, string value)
        {
            return Utility.IsSymmetricKeyValid(id, alias, value);
        }

        public static bool IsSymmetricKeyIDValid(int? symmetricKeyID)
        {
            return Utility.IsSymmetricKeyIDValid(symmetricKeyID);
        }

        public static bool IsSymmetricKeyAliasValid(string keyAlias)
        {
            return Utility.IsSymmetricKeyAliasValid(keyAlias);
        }
        
        public static bool IsSymmetricKeyValueValid(string symmetricKeyValue)
        {
            return Utility.IsSymmetricKeyValueValid(symmetricKeyValue);
        }

        public static bool IsPreSharedKeyValid(string alias, string value)
        {
            return Utility.IsPreSharedKeyValid(alias, value);
        }

        public static bool IsPreSharedKeyValueValid(string psKeyValue)
        {
            return Utility.IsPreSharedKeyValueValid(psKeyValue);
        }

        public static bool IsPreSharedKeyAliasValid(string keyAlias)
        {
            return Utility.IsPreSharedKeyAliasValid(keyAlias);
        }

        public static bool IsPreSharedKeyAliasNotEmpty(string keyAlias)
        {
            return Utility.IsPreSharedKeyAliasNotEmpty(keyAlias);
        }

        public static void Update(PCRKeyData source, Configuration configuration, bool keepEmptyOtap = false)
        {
            Utility.Update(source, configuration, keepEmptyOtap);
        }

        public static void Update(PCRKeyData source, ConfigurationExtention target)
        {
            Utility.Update(source, target);
        }

        public static PCRKeyData LoadData(Configuration configuration, bool shouldPackMaxOTAP = false)
        {
            return Utility.LoadData(configuration, shouldPackMaxOTAP);
        }

        public static PCRKeyData LoadDataFromSyncRecords(ConfigurationExtention cfgExt, bool areKeyValuesProtected = false)
        {
            return Utility.LoadDataFromSyncRecords(cfgExt, areKeyValuesProtected);
        }

        /// <summary>
        /// The five Merge methods are extension methods on their key lists. This one always passes
        /// false as the last argument of the underlying merge.
        /// </summary>
        public static void MergeMatrixOTAPKey(this List<MatrixOTAPKey> keys, int id, string alias, string value)
        {
            Utility.MergeMatrixOTAPKey(keys, id, alias, value, false);
        }

        public static void MergeMatrixPrivacyKey(this List<MatrixPrivacyKey> keys, int id, string alias, string value)
        {
            Utility.MergeMatrixPrivacyKey(keys, id, alias, value);
        }

        public static void MergeMatrixRASKey(this List<MatrixRASKey> keys, string alias, string value)
        {
            Utility.MergeMatrixRASKey(keys, alias, value);
        }

        public static void MergeMatrixSymmetricKey(this List<MatrixSymmetricKey> keys, int id, string alias, string value)
        {
            Utility.MergeMatrixSymmetricKey(keys, id, alias, value);
        }

        public static void MergeMatrixPreSharedKey(this List<MatrixPreSharedKey> keys, string alias, string value)
        {
            Utility.MergeMatrixPreSharedKey(keys, alias, value);
        }

        public static bool IsKeyApplicable(MatrixKeyType type, ProductFamily productFamily)
        {
            return Utility.IsKeyApplicable(type, productFamily);
        }

        public static string GetValidationMessage(MatrixKeyType type)
        {
            // RAS, Symmetric, PSK, OTAP and Privacy each get their own resource message. Any other
            // key type returns null, so callers must handle a missing message.
            switch (type)
            {
                case MatrixKeyType.RAS:
                    return Resources.Error_InvalidRASKeyValue;
                case MatrixKeyType.Symmetric:
                    return Resources.Error_InvalidSymmetricKeyValue;
                case MatrixKeyType.PSK:
                    return Resources.Error_InvalidPreSharedKeyValue;
                case MatrixKeyType.OTAP:
                    return Resources.Invalid_OtapAuthenticationKeyValue;
                case MatrixKeyType.Privacy:
                    return Resources.Error_InvalidPrivacyKeyValue;
            }
            return null;
        }
        public static string TrimLeadingZeros(string keyValue)
        {
            // Strips every leading '0' when the value starts with '0' or contains '∅'. Only
            // leading zeros are ever removed, so "00A1" gives "A1", "000" gives an empty string,
            // and null comes back as null.
            if (keyValue != null && (keyValue.StartsWith("0") || keyValue.Contains("∅")))
            {
                keyValue = keyValue.TrimStart('0');
            }
            
            return keyValue;
        }
    }
}
