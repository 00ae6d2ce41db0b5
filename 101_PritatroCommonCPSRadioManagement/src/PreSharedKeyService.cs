/*
 * Manages pre-shared keys through the server accessor. It adds keys, lists keys, updates a key
 * after validating the changed fields, and proposes a free default alias. UpdateMatrixKey turns
 * edited field names into KeyFieldType values. UpdateMatrixKeyKeyValues then validates and
 * normalizes the new values before sending the edit. When validation fails, the caller gets the
 * old key back with the error set. GetDefaultKey uses ListMatrixKeys to find which aliases are
 * already taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class PreSharedKeyService : KeyService, IPreSharedKeyService
    {
        public PreSharedKeyService(IServerAccessor serverAccessor, IPcrValidationService pcrValidationService) : base(serverAccessor, pcrValidationService)
        {

        }

        public override MatrixKey AddMatrixKey(MatrixKey temp)
        {
            return ServerAccessor.AddMatrixKey(temp);
        }

        public override IList<MatrixKey> ListMatrixKeys(MatrixKeyType keyType)
        {
            // GetDefaultKey sees only the keys returned for these fixed arguments when it checks
            // which aliases are taken.
            return ServerAccessor.ListMatrixKeys(keyType, 0, 100, false);
        }

        public override MatrixKey UpdateMatrixKey(MatrixKey oldKey, MatrixKey newKey, List<string> editedFieldNames, out CommonException error)
        {
            var validateSet = new ValidateEntitySet
            {
                RelatedObject = newKey.Uuid,
                Type = ValidateFieldType.PreSharedKey,
                ValidateEntityList = new List<ValidatedField>
                {
                    new ValidatedField
                    {
                        Uuid = newKey.Uuid,
                        Type = ValidateFieldType.PreSharedKey,
                        Timestamp = newKey.Timestamp
                    }
                }
            };

            var oldPreSharedKey = oldKey as MatrixPreSharedKey;
            error = null;
            // The result starts as the old key, so a failed validation returns the unchanged old
            // key along with the error. The result is null only when oldKey is not a
            // MatrixPreSharedKey or when the server edit returns null, and both cases get
            // FailUpdateKeyToServer.
            MatrixKey returnKey = oldPreSharedKey;

            var pcrValidationService = ValidationService as IPcrValidationService;

            if (newKey is MatrixPreSharedKey newPreSharedKey)
            {
                var editedFields = new List<KeyFieldType>();
                // Names other than Alias, KeyValue and Comments are ignored. A name listed twice
                // adds its field type twice.
                foreach (string fieldName in editedFieldNames)
                {
                    switch (fieldName)
                    {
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
                UpdateMatrixKeyKeyValues(ref error, validateSet, oldPreSharedKey, ref returnKey, pcrValidationService, newPreSharedKey, editedFields);

            }

            if (returnKey == null)
            {
                error = new LegacyCommonException(CommonErrorCode.FailUpdateKeyToServer);
            }

            return returnKey;
        }

        private void UpdateMatrixKeyKeyValues(ref CommonException error, ValidateEntitySet validateSet, MatrixPreSharedKey oldPreSharedKey,
            ref MatrixKey returnKey, IPcrValidationService validateService, MatrixPreSharedKey newPreSharedKey, List<KeyFieldType> editedFields)
        {
            if (editedFields.Contains(KeyFieldType.Alias))
            {
                newPreSharedKey.Alias = Utility.Utility.GetActualValue(newPreSharedKey.Alias);
                // Alias checks run only when the alias actually changed. The alias is accepted if
                // either validator passes. When both fail, error holds the result of the
                // empty-alias check, because it ran last and overwrote the first.
                if (oldPreSharedKey.Alias != newPreSharedKey.Alias
                    && !validateService.ValidatePreSharedKeyAlias(newPreSharedKey.Alias, out error)
                    && !validateService.ValidatePreSharedKeyEmptyAlias(newPreSharedKey.Alias, out error))
                {
                    return;
                }
            }

            // The key value is validated only when it was edited and differs from the old value.
            if (editedFields.Contains(KeyFieldType.KeyValue) && oldPreSharedKey.Value != newPreSharedKey.Value
                && !validateService.ValidatePreSharedKeyValue(newPreSharedKey.Value, out error))
            {
                return;
            }

            if (editedFields.Contains(KeyFieldType.Comments))
            {
                newPreSharedKey.Comment = Utility.Utility.GetActualValue(newPreSharedKey.Comment);
            }
            // This point is reached only when every validation passed. The edit is sent together
            // with the validation set built by the caller.
            returnKey = ServerAccessor.EditMatrixKey(newPreSharedKey.Uuid, MatrixKeyType.PreSharedKey, newPreSharedKey, editedFields, validateSet);
        }

        public override KeyBase GetDefaultKey(KeyBase key)
        {
            // Only PreSharedKey instances are accepted; any other key type throws.
            if (!(key is PreSharedKey preSharedKey))
            {
                throw new ArgumentException();
            }
            
            IList<MatrixKey> keyList = ListMatrixKeys(MatrixKeyType.PreSharedKey);
            var regex = "PSK\\d+";
            // Regex.IsMatch is not anchored, so any alias containing "PSK" followed by digits
            // counts, for example "MyPSK12x".
            List<MatrixKey> convConvKeyList = keyList.Where(k => Regex.IsMatch(k.Alias, regex)).ToList();

            // This loop returns the first candidate from prefix+1 to prefix+100 that no filtered
            // alias already uses. For example, if prefix+1 and prefix+2 are taken, the alias
            // becomes prefix+3.
            for (int i = 1;
                i <= 100; i++)
            {
                var newAlias = ResourceRepository.Resources.PreShared_Key_Prefix + i;
                if (convConvKeyList.Any(x => x.Alias == newAlias))
                {
                    continue;
                }

                preSharedKey.Alias = newAlias;
                return preSharedKey;
            }

            // When all 100 candidates are taken, the alias is set to an empty string.
            preSharedKey.Alias = string.Empty;
            return preSharedKey;
        }
    }
}
