/*
 * Manages matrix privacy keys. Adding and listing pass straight to the server accessor, and
 * listing fetches at most 256 rows. An update first maps the edited field names to key field
 * types. It then checks each changed field, stops at the first failed check, and sends the edit to
 * the server with a validation set that carries the new key's Uuid and timestamp. A default key is
 * built from the listed keys: it takes the smallest unused ID and an alias made from a resource
 * prefix plus that ID, with a "(n)" suffix added on a clash.
 */
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LegacyCommonErrorCode = Pritatro.Common.LegacyCustomException.CommonErrorCode;


namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class PrivacyKeyService : KeyService, IPrivacyKeyService
    {
        #region Constructor
        public PrivacyKeyService(IServerAccessor serverAccessor, IPcrValidationService pcrValidationService)
            : base(serverAccessor, pcrValidationService)
        { }
        #endregion

        public override MatrixKey AddMatrixKey(MatrixKey temp)
        {
            return this.ServerAccessor.AddMatrixKey(temp);
        }

        public override IList<MatrixKey> ListMatrixKeys(MatrixKeyType keyType)
        {
            // Asks for rows from offset 0, up to 256 of them, so any key after the first 256 is
            // missing from callers such as GetDefaultKey.
            return this.ServerAccessor.ListMatrixKeys(keyType, 0, 256, false);
        }

        public override MatrixKey UpdateMatrixKey(MatrixKey oldKey, MatrixKey newKey, List<string> editedFieldNames, out CommonException error)
        {

            // This set ties the edit to the new key's Uuid and Timestamp and is passed to
            // EditMatrixKey.
            var validateSet = new ValidateEntitySet()
            {
                RelatedObject = newKey.Uuid,
                Type = ValidateFieldType.MatrixM1EncryptionKey,
                ValidateEntityList = new List<ValidatedField>
                {
                    new ValidatedField()
                    {
                        Uuid = newKey.Uuid,
                        Type = ValidateFieldType.MatrixM1EncryptionKey,
                        Timestamp = newKey.Timestamp
                    }
                }
            };

            MatrixPrivacyKey originalKey = oldKey as MatrixPrivacyKey;

            error = null;
            MatrixKey returnKey = null;
            var lValidationService = ValidationService as IPcrValidationService;

            // When newKey is not a MatrixPrivacyKey, nothing is edited and the method returns null
            // while error stays null.
            if (newKey is MatrixPrivacyKey editedKey)
            {
                List<KeyFieldType> propertyFields = new List<KeyFieldType>();

                // Names outside these four cases are dropped, so those fields never reach the
                // server edit.
                foreach (string field in editedFieldNames)
                {
                    switch (field)
                    {
                        case "KeyID":
                            propertyFields.Add(KeyFieldType.MatrixKey_KeyID);
                            break;
                        case "Alias":
                            propertyFields.Add(KeyFieldType.MatrixKey_Alias);
                            break;
                        case "KeyValue":
                            propertyFields.Add(KeyFieldType.MatrixKey_KeyValue);
                            break;
                        case "Comments":
                            propertyFields.Add(KeyFieldType.MatrixKey_Comments);
                            break;
                        default:
                            break;
                    }
                }
                // The helper gets error and returnKey by ref so it can set either one. On a failed
                // check it sets error and leaves returnKey null.
                this.UpdateMatrixKeyKeyValues(ref error, validateSet, originalKey, ref returnKey, lValidationService, editedKey, propertyFields);
            }

            return returnKey;
        }

        /// <summary>
        /// Update key values which need to be updated
        /// </summary>
        /// <param name="error">Error of the validation, or null if no error</param>
        /// <param name="validateSet">Validate entity set</param>
        /// <param name="oldPrivacyKey">Old privacy key</param>
        /// <param name="returnKey">Return key out paramter</param>
        /// <param name="validateService">Validate service instance</param>
        /// <param name="newPrivacyKey">New privacy key</param>
        /// <param name="editedFields">Edited field list</param>
        private void UpdateMatrixKeyKeyValues(ref CommonException error, ValidateEntitySet validateSet, MatrixPrivacyKey oldPrivacyKey, ref MatrixKey returnKey, IPcrValidationService validateService, MatrixPrivacyKey newPrivacyKey, List<KeyFieldType> editedFields)
        {
            // The key ID is checked only when it is listed as edited and also differs from the old
            // ID.
            if ((editedFields.Contains(KeyFieldType.MatrixKey_KeyID)) && (oldPrivacyKey.Id != newPrivacyKey.Id))
            {
                if (!validateService.IsPrivacyKeyIDValid(newPrivacyKey.Id))
                {
                    error = new LegacyCommonException(LegacyCommonErrorCode.PrivacyKeyInvalidKeyIDErrorId);
                    return;
                }
            }

            if (editedFields.Contains(KeyFieldType.MatrixKey_Alias))
            {
                // The alias is normalized first, so both the comparison with the old alias and the
                // check use the normalized value. An unchanged alias skips the check and leaves
                // error null.
                newPrivacyKey.Alias = Utility.GetActualValue(newPrivacyKey.Alias);
                bool tempResult = (oldPrivacyKey.Alias != newPrivacyKey.Alias) && !validateService.ValidatePrivacyKeyAlias(newPrivacyKey.Alias, out error);
                if (tempResult == true)
                {
                    return;
                }
            }

            if (editedFields.Contains(KeyFieldType.MatrixKey_KeyValue))
            {
                if (oldPrivacyKey.Value != newPrivacyKey.Value)
                {
                    // The key value is formatted as uppercase hex with no prefix before the check,
                    // for example 255 becomes "FF".
                    if (!validateService.IsPrivacyKeyValueValid(newPrivacyKey.Value.Value.ToString("X", CultureInfo.InvariantCulture), false))
                    {
                        error = new LegacyCommonException(LegacyCommonErrorCode.PrivacyKeyInvalidKeyValueErrorId);
                        return;
                    }
                }
            }

            if (editedFields.Contains(KeyFieldType.MatrixKey_Comments))
            {
                newPrivacyKey.Comment = Utility.GetActualValue(newPrivacyKey.Comment);
            }
            // This point is reached only after every check on an edited field has passed. The
            // edited field list goes along with the key.
            returnKey = this.ServerAccessor.EditMatrixKey(newPrivacyKey.Uuid, MatrixKeyType.MatrixPrivacyKey, newPrivacyKey, editedFields, validateSet);
        }

        public override KeyBase GetDefaultKey(KeyBase key)
        {
            if (!(key is PrivacyKey privacyKey))
            {
                throw new ArgumentException();
            }

            // The keys are sorted by Id so that GetSmallestUnusedKeyID can compare each position
            // with the ID expected there.
            var existingKeys = ListMatrixKeys(MatrixKeyType.MatrixPrivacyKey).Select(k => k as MatrixPrivacyKey).OrderBy(k => k.Id).ToList();

            var newKeyId = GetSmallestUnusedKeyID(existingKeys);

            // 255 is the cap from GetSmallestUnusedKeyID. In that case KeyID is left unchanged and
            // the alias is cleared.
            if (newKeyId == 255)
            {
                privacyKey.Alias = string.Empty;
                return privacyKey;
            }
            else
            {
                privacyKey.KeyID = newKeyId;
                string unspacedDefaultAlias = Resources.General_PrivacyKey_Prefix + newKeyId;
                // StartsWith also matches longer aliases. With ID 1, an alias built for ID 12
                // counts as a clash, and the suffixed form is used.
                var aliasConflicts = existingKeys.Where(k => k.Alias.StartsWith(unspacedDefaultAlias));
                if (aliasConflicts.Count() > 0)
                {
                    string nonConflictingAlias = GenerateNonConflictingAlias(unspacedDefaultAlias, aliasConflicts);
                    privacyKey.Alias = nonConflictingAlias;
                }
                else
                {
                    privacyKey.Alias = unspacedDefaultAlias;
                }
            }

            return key;
        }

        private static string GenerateNonConflictingAlias(string unspacedDefaultAlias, IEnumerable<MatrixPrivacyKey> conflictingKeys)
        {
            // Tries the suffixes (1), (2) and so on until none of the clashing keys has exactly
            // that alias. For example, if "…3(1)" exists, the result is "…3(2)".
            int aliasConflicts = 1;
            string aliasConflictsString = "(" + aliasConflicts + ")";
            string newAlias = unspacedDefaultAlias + aliasConflictsString;
            while (conflictingKeys.Any(k => k.Alias == newAlias))
            {
                aliasConflicts++;
                aliasConflictsString = "(" + aliasConflicts + ")";
                newAlias = unspacedDefaultAlias + aliasConflictsString;
            }
            return newAlias;
        }

        private static int GetSmallestUnusedKeyID(List<MatrixPrivacyKey> keys)
        {
            // In the sorted list, position n-1 should hold ID n, and the first mismatch is a gap.
            // IDs [1,2,4] return 3, IDs [1,2,3] return 4, and an empty list returns 1. The result
            // never goes above 255.
            int newKeyId = 1;
            while (newKeyId < 255 && newKeyId <= keys.Count)
            {
                if (keys[newKeyId - 1].Id != newKeyId)
                {
                    break;
                }
                newKeyId++;
            }
            return newKeyId;
        }
    }
}
