/*
 * Manages symmetric matrix keys through the server accessor. It adds and lists keys, edits them,
 * and proposes defaults for new keys. An update maps edited field names to field types and checks
 * each changed field in turn through the PCR validation service. The server edit runs only if
 * every check passes; otherwise the error comes back through the out parameter and the result is
 * null. A default key takes the smallest unused ID below 255 from the ID-sorted key list, plus a
 * prefix-and-ID alias that gets a "(n)" suffix when it conflicts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    class SymmetricKeyService : KeyService, ISymmetricKeyService
    {
        public SymmetricKeyService(IServerAccessor serverAccessor, IPcrValidationService pcrValidationService)
            : base(serverAccessor, pcrValidationService)
        {
        }

        public override MatrixKey AddMatrixKey(MatrixKey temp)
        {
            return ServerAccessor.AddMatrixKey(temp);
        }

        public override IList<MatrixKey> ListMatrixKeys(MatrixKeyType keyType)
        {
            return ServerAccessor.ListMatrixKeys(keyType, 0, 256, false);
        }

        public override MatrixKey UpdateMatrixKey(MatrixKey oldKey, MatrixKey newKey,
             List<string> editedFieldNames, out Pritatro.Common.CustomException.CommonException error)
        {
            // Ties the edit to the new key's Uuid and Timestamp; this set is passed unchanged to
            // EditMatrixKey at the end.
            var validateSet = new ValidateEntitySet
            {
                RelatedObject = newKey.Uuid,
                Type = ValidateFieldType.MatrixKeyValidate,
                ValidateEntityList = new List<ValidatedField>()
                {
                    new ValidatedField()
                    {
                        Uuid = newKey.Uuid,
                        Type = ValidateFieldType.MatrixKeyValidate,
                        Timestamp = newKey.Timestamp
                    }
                }
            };

            var oldSymKey = oldKey as MatrixSymmetricKey;

            error = null;
            MatrixKey returnKey = null;
            var pcrSvc = ValidationService as IPcrValidationService;
            var newSymKey = newKey as MatrixSymmetricKey;

            // If newKey is not a MatrixSymmetricKey, nothing is edited, error stays null and null
            // is returned.
            if (newSymKey != null)
            {
                List<KeyFieldType> editedFields = new List<KeyFieldType>();
                // Unrecognised field names are ignored, and "Comments" maps to
                // KeyFieldType.Comment; only the mapped types reach the server edit.
                foreach (string fieldName in editedFieldNames)
                {
                    switch (fieldName)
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
                            editedFields.Add(KeyFieldType.Comment);
                            break;
                    }
                }
                UpdateMatrixKeyKeyValues(ref error, validateSet, oldSymKey, ref returnKey, pcrSvc, newSymKey, editedFields);
            }

            return returnKey;
        }

        private void UpdateMatrixKeyKeyValues(ref Pritatro.Common.CustomException.CommonException error, ValidateEntitySet validateSet, 
            MatrixSymmetricKey oldSymKey, ref MatrixKey returnKey, IPcrValidationService validateService, 
            MatrixSymmetricKey newSymKey, List<KeyFieldType> editedFields)
        {
            // The ID is validated only when it was edited and actually differs from the old one.
            // On failure the method returns with error set and returnKey left null.
            if (editedFields.Contains(KeyFieldType.KeyID) && oldSymKey.Id != newSymKey.Id
                && !validateService.IsSymmetricKeyIDValid(newSymKey.Id))
            {
                error = new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ERR_SYM_KEY_ID_INVALID);
                return;
            }

            if (editedFields.Contains(KeyFieldType.Alias))
            {
                // The alias is normalised before the comparison with the old alias, so the change
                // check and the validation both see the normalised value.
                newSymKey.Alias = Utility.GetActualValue(newSymKey.Alias);
                // The validator fills error itself through its out parameter, so returning here is
                // enough to report the failure.
                if (oldSymKey.Alias != newSymKey.Alias && !validateService.ValidateSymmetricKeyAlias(newSymKey.Alias, out error))
                {
                    return;
                }
            }

            // As with the alias, a key value is validated only when it was edited and has changed;
            // the error comes from the validator.
            if (editedFields.Contains(KeyFieldType.KeyValue) && oldSymKey.Value != newSymKey.Value && !validateService.ValidateSymmetricKeyValue(newSymKey.Value, out error))
            {
                return;
            }

            if (editedFields.Contains(KeyFieldType.Comment))
            {
                // Comments are normalised but never validated.
                newSymKey.Comment = Utility.GetActualValue(newSymKey.Comment);
            }

            // Reached only after every check has passed. Only the edited field types are sent, so
            // unedited fields are left as they are on the server.
            returnKey = ServerAccessor.EditMatrixKey(newSymKey.Uuid, MatrixKeyType.SymmetricType, newSymKey, editedFields, validateSet);
        }
        public override KeyBase GetDefaultKey(KeyBase key)
        {
            var symmetricKey = key as SymmetricKey;
            // Only SymmetricKey inputs are supported; any other KeyBase, including null, throws.
            if (symmetricKey == null)
            {
                throw new ArgumentException();
            }

            // Sorting by ID is required, because GetSmallestUnusedKeyID compares each list
            // position with the ID stored there.
            var keys = ListMatrixKeys(MatrixKeyType.SymmetricType).Select(k => k as MatrixSymmetricKey).OrderBy(k => k.Id).ToList();
            int id = GetSmallestUnusedKeyID(keys);
            // GetSmallestUnusedKeyID returns 255 when no ID is free, so the key is returned with
            // an empty alias and no KeyID assigned.
            if (id == 255)
            {
                //If no key ID left, don't fill alias, let VM treat alias empty as an error
                // DO NOT add exception throw here, we need just take it as empty and let front end tell operator the reason
                // Otherwise keys created in DB side (For example through Factory tool) will not appear on VM.
                symmetricKey.Alias = string.Empty;
                return symmetricKey;
            }

            // Example: existing IDs 1, 2 and 4 give id 3, and the default alias is the prefix
            // followed by "3".
            symmetricKey.KeyID = id;
            string defaultAlias = Resources.General_SymmetricKey_Prefix + id.ToString();

            //if there's conflict, use "alias(+number)" as default alias
            if (keys.Where(k => k.Alias.StartsWith(defaultAlias)).Count() > 0)
            {
                var alias = GenerateNonConflictingAlias(keys, defaultAlias);
                symmetricKey.Alias = alias;
            }
            else
            {
                symmetricKey.Alias = defaultAlias;
            }

            // key and symmetricKey are the same object, so the assignments above are visible
            // through the returned value.
            return key;
        }

        //Currently we only notify alias in default alias generating
        //See C.3.3.7 Import CPS - XLS document
        private static string GenerateNonConflictingAlias(List<MatrixSymmetricKey> keys, string defaultAlias)
        {
            //Alias(+1)
            int bracketIndex = 1;
            // Tries "(1)", "(2)" and so on. Example: if alias "(1)" and "(2)" versions exist, the
            // result is defaultAlias + "(3)".
            var bracket = "(" + bracketIndex.ToString() + ")";
            var newAlias = defaultAlias + bracket;

            while (keys.Any(k => k.Alias == newAlias))
            {
                bracketIndex++;

                //Alias(+bracketIndex)
                bracket = "(" + bracketIndex.ToString() + ")";
                newAlias = defaultAlias + bracket;
             }

            return newAlias;
        }

        //Currently we only notify key ids in default alias generating
        //See C.3.3.7 Import CPS - XLS document
        private static int GetSmallestUnusedKeyID(List<MatrixSymmetricKey> keys)
        {
            //find the smallest available key id
            int index = 1;

            // Walks positions from 1 upward; while there are no gaps, position index holds the key
            // with ID index.
            while (true)
            {
                //Key ID 255 is to denote no symmetric key in one element (signaling/rp/secure element)
                if (index == 255)
                {
                    // Stops at 255 so that GetDefaultKey can tell from this value that no ID is
                    // available.
                    break;
                }

                // if key id is disjoint in sequence, select the smallest number not in the sequence
                if(index <= keys.Count())
                {
                    // Example: IDs 1, 2, 5 give keys[2].Id == 5 at index 3, so 3 is returned.
                    if (keys[index - 1].Id != index)
                    {
                        break;
                    }
                }
                //if key id sequence not break, take the minimum unused number
                else
                {
                    // Past the end of the list without a gap: IDs 1, 2, 3 give 4, and an empty
                    // list gives 1.
                    break;
                }
                index++;
            }
            return index;
        }
    }
}
