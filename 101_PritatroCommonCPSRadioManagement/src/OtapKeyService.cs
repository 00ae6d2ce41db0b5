/*
 * Manages OTAP authentication keys by passing adds, lists and edits to the server accessor
 * inherited from KeyService, after checking each edit with the PCR validation service. An update
 * turns the edited field names into KeyFieldType values, validates only the fields that changed,
 * and saves through EditMatrixKey only when every check passes. GetDefaultKey reads the full OTAP
 * key list, sorts it by ID, picks the smallest free ID, and builds an alias from a resource prefix
 * plus that ID, adding a "(n)" suffix when other keys already use that alias.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Class of OTAP authentication key operation
    /// </summary>
    internal class OtapKeyService : KeyService, IOtapKeyService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OtapKeyService"/> class.
        /// </summary>
        /// <param name="serverAccessor">The server accessor.</param>
        /// <param name="pcrValidationService">The PCR validation service.</param>
        public OtapKeyService(IServerAccessor serverAccessor, IPcrValidationService pcrValidationService)
            : base(serverAccessor, pcrValidationService)
        {
        }

        /// <summary>
        /// Adds the otap key.
        /// </summary>
        /// <param name="temp">The temporary key</param>
        /// <returns>The matrix key</returns>
        public override MatrixKey AddMatrixKey(MatrixKey temp)
        {
            return this.ServerAccessor.AddMatrixKey(temp);
        }

        /// <summary>
        /// Lists the Otap keys.
        /// </summary>
        /// <param name="keyType">Type of the key.</param>
        /// <returns>List of Matrix Key</returns>
        public override IList<MatrixKey> ListMatrixKeys(MatrixKeyType keyType)
        {
            // Passes the fixed arguments 0, 65535 and false to the accessor; GetDefaultKey relies
            // on this list to find free IDs.
            return this.ServerAccessor.ListMatrixKeys(keyType, 0, 65535, false);
        }

        /// <summary>
        /// Updates the Otap key.
        /// </summary>
        /// <param name="oldKey">The old key.</param>
        /// <param name="newKey">The new key.</param>
        /// <param name="editedFieldNames">The edited field names.</param>
        /// <param name="error">The validate error information</param>
        /// <returns>Updated Matrix Key</returns>
        public override MatrixKey UpdateMatrixKey(
            MatrixKey oldKey,
            MatrixKey newKey,
            List<string> editedFieldNames,
            out CommonException error)
        {
            // Built from the new key's Uuid and Timestamp, this set goes to EditMatrixKey only if
            // every validation passes.
            var validateSet = new ValidateEntitySet
            {
                RelatedObject = newKey.Uuid,
                Type = ValidateFieldType.OtapAuthKey,
                ValidateEntityList = new List<ValidatedField>()
                    {
                        new ValidatedField()
                        {
                            Uuid = newKey.Uuid,
                            Type = ValidateFieldType.OtapAuthKey,
                            Timestamp = newKey.Timestamp
                        }
                    }
            };

            var originalKey = oldKey as MatrixOTAPKey;
            // Both outputs start as null, so a caller gets a null key and a null error when newKey
            // is not a MatrixOTAPKey.
            error = null;
            MatrixKey returnKey = null;
            var validateService = this.ValidationService as IPcrValidationService;

            if (newKey is MatrixOTAPKey updatedKey)
            {
                var editedFields = new List<KeyFieldType>();

                // Unknown field names are ignored; an unrecognized name alone leaves editedFields
                // empty, and the edit is still sent with no fields marked.
                foreach (var fieldname in editedFieldNames)
                {
                    switch (fieldname)
                    {
                        case "KeyID":
                            editedFields.Add(KeyFieldType.KeyID);
                            break;
                        case "Alias":
                            editedFields.Add(KeyFieldType.Alias);
                            break;
                        case "KeyValue":
                            editedFields.Add(KeyFieldType.KeyValue);
                            break;
                        case "Comments":
                            editedFields.Add(KeyFieldType.Comments);
                            break;
                    }
                }

                // The error and the result are passed by reference; on a validation failure the
                // error is set and returnKey stays null.
                this.UpdateMatrixKeyKeyValues(ref error, validateSet, originalKey, ref returnKey, validateService, updatedKey, editedFields);
            }

            return returnKey;
        }

        /// <summary>
        /// Updates the matrix key key values.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="validateSet">The validate set.</param>
        /// <param name="oldOtapKey">The old otap key.</param>
        /// <param name="returnKey">The return key.</param>
        /// <param name="validateService">The validate service.</param>
        /// <param name="newOtapKey">The new otap key.</param>
        /// <param name="editedFields">The edited fields.</param>
        private void UpdateMatrixKeyKeyValues(ref CommonException error, ValidateEntitySet validateSet, MatrixOTAPKey oldOtapKey, ref MatrixKey returnKey, IPcrValidationService validateService, MatrixOTAPKey newOtapKey, List<KeyFieldType> editedFields)
        {
            // validate key ID
            if (editedFields.Contains(KeyFieldType.KeyID))
            {
                // The ID is checked only when it differs from the stored one, so saving an
                // unchanged ID skips the validity check.
                if (oldOtapKey.Id != newOtapKey.Id && !validateService.IsOtapAuthenticationKeyIDValid(newOtapKey.Id))
                {
                    error = new LegacyCommonException(CommonErrorCode.InvalidOTAPId);
                    return;
                }
            }

            // validate alias
            if (editedFields.Contains(KeyFieldType.Alias))
            {
                // The alias is normalized before the comparison, and the normalized value is what
                // gets saved.
                newOtapKey.Alias = Utility.GetActualValue(newOtapKey.Alias);
                if (oldOtapKey.Alias != newOtapKey.Alias)
                {
                    // The validator fills in the error itself through its out parameter, so none
                    // is built here.
                    if (!validateService.ValidateOTAPAuthorizationKeyAlias(newOtapKey.Alias, out error))
                    {
                        return;
                    }
                }
            }

            if (editedFields.Contains(KeyFieldType.KeyValue))
            {
                if (oldOtapKey.Value != newOtapKey.Value)
                {
                    // The nullable value is formatted as uppercase hexadecimal without padding,
                    // for example 255 becomes "FF", using the invariant culture.
                    if (!validateService.IsOTAPAuthorizationKeyValueValid(newOtapKey.Value.Value.ToString("X", CultureInfo.InvariantCulture)))
                    {
                        error = new LegacyCommonException(CommonErrorCode.InvalidOTAPKey);
                        return;
                    }
                }
            }

            if (editedFields.Contains(KeyFieldType.Comments))
            {
                // Comments are normalized but not validated.
                newOtapKey.Comment = Utility.GetActualValue(newOtapKey.Comment);
            }

            // Checks run in the order ID, alias, value, and the first failure returns early, so
            // this save runs only when all of them pass.
            returnKey = this.ServerAccessor.EditMatrixKey(newOtapKey.Uuid, MatrixKeyType.OTAP, newOtapKey, editedFields, validateSet);
        }

        /// <summary>
        /// Gets the default key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The default key</returns>
        /// <exception cref="System.ArgumentException"></exception>
        public override KeyBase GetDefaultKey(KeyBase key)
        {
            var otapKey = key as OTAPKey;

            if (otapKey == null)
            {
                throw new System.ArgumentException();
            }

            // The list must be sorted by ascending ID, because GetSmallestUnusedKeyID compares
            // each position with its expected ID.
            var keyList = this.ListMatrixKeys(MatrixKeyType.OTAP)
                .Select(k => k as MatrixOTAPKey)
                .OrderBy(k => k.Id)
                .ToList();

            var smallestUnusedKeyID = GetSmallestUnusedKeyID(keyList);
            // A result of 65535 means no free ID was found below the cap, so the alias is cleared
            // and KeyID is left unchanged.
            if (smallestUnusedKeyID == 65535)
            {
                otapKey.Alias = string.Empty;
                return otapKey;
            }

            otapKey.KeyID = smallestUnusedKeyID;
            // For example, ID 3 gives the resource prefix followed by "3".
            var defaultAlias = Resources.OTAP_Authentication_Key_Prefix + smallestUnusedKeyID.ToString();
            // StartsWith also matches longer aliases, so with ID 3 an alias ending in "30" counts
            // as a conflict.
            var conflictKeys = keyList.Where(k => k.Alias.StartsWith(defaultAlias));
            if (conflictKeys.Count() > 0)
            {
                var newAlias = GenerateNonConflictingAlias(defaultAlias, conflictKeys);
                otapKey.Alias = newAlias;

                return otapKey;
            }
            else
            {
                otapKey.Alias = defaultAlias;
                return key;
            }
        }

        /// <summary>
        /// Tries suffixes "(1)", "(2)" and so on until none of the conflicting keys has exactly
        /// that alias. For example, if the prefix is "K" and "K3" and "K3(1)" exist, the result is
        /// "K3(2)". If only "K30" exists, the result is "K3(1)".
        /// </summary>
        private static string GenerateNonConflictingAlias(string alias, IEnumerable<MatrixOTAPKey> conflictingKeys)
        {
            var index = 1;
            var condition = "(" + index.ToString() + ")";
            var newAlias = alias + condition;
            while (conflictingKeys.Any(k => k.Alias == newAlias))
            {
                index++;
                condition = "(" + index.ToString() + ")";
                newAlias = alias + condition;
            }
            return newAlias;
        }

        private static int GetSmallestUnusedKeyID(List<MatrixOTAPKey> keys)
        {
            var index = 1;
            // Walks the sorted list until the key at position index-1 does not carry ID index. For
            // example, IDs 1, 2, 4 give 3, and IDs 1, 2, 3 give 4. An empty list gives 1, and the
            // loop stops at 65535.
            while (index < 65535 && index <= keys.Count)
            {
                var key = keys[index - 1];
                if (key.Id != index)
                {
                    break;
                }

                index++;
            }

            return index;
        }
    }
}
