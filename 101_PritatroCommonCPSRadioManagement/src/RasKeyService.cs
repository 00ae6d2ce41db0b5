/*
 * Adds, lists, proposes default aliases for and updates RAS keys through the server accessor. An
 * update starts in UpdateMatrixKey, which builds a validation set for the new key and maps the
 * edited field names to key field types. It then hands over to UpdateMatrixKeyKeyValues, which
 * checks changed aliases and values with the PCR validation service and calls EditMatrixKey only
 * if they pass. A failure comes back through the out error, and the returned key is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.CustomException;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    using EntityModel = Pritatro.CommonCPS.Server.EntityModel;
    /// <summary>
    /// RAS-specific key service; the base class supplies ServerAccessor and ValidationService.
    /// </summary>
    class RasKeyService : KeyService, IRasKeyService
    {
        public RasKeyService(IServerAccessor serverAccessor, IPcrValidationService pcrValidationService)
            : base(serverAccessor, pcrValidationService)
        {
        }

        public override Pritatro.CommonCPS.Server.EntityModel.MatrixKey AddMatrixKey(Pritatro.CommonCPS.Server.EntityModel.MatrixKey temp)
        {
            // Hands the key to the server accessor with no local checks.
            return ServerAccessor.AddMatrixKey(temp);
        }

        public override IList<EntityModel.MatrixKey> ListMatrixKeys(CommonDBConstants.MatrixKeyType keyType)
        {
            // Passes the requested key type together with the fixed arguments 0, 100 and false.
            return ServerAccessor.ListMatrixKeys(keyType, 0, 100, false);
        }

        /// <summary>
        /// Finds the lowest number from 1 to 100 whose prefixed alias is not taken and writes it
        /// into the same RASKey instance it returns. For example, if the prefix with 1 and 2 are in
        /// use, the alias becomes the prefix with 3.
        /// </summary>
        public override Pritatro.CommonCPS.RadioManagement.UIModels.KeyBase GetDefaultKey(Pritatro.CommonCPS.RadioManagement.UIModels.KeyBase key)
        {
            var rasKey = key as UIModels.RASKey;
            if (rasKey == null)
            {
                // Null or any key that is not a RASKey is rejected here.
                throw new ArgumentException();
            }
            IList<EntityModel.MatrixKey> keyList = ListMatrixKeys(CommonDBConstants.MatrixKeyType.RasKey);
            // Get a list of aliases from matrix server, which contain "RAS" followed by digits
            string checkAliasPattern = @"RAS\d+";
            // The regex only narrows the list; the loop below compares each candidate by exact
            // string equality.
            var aliasList = (from k in keyList
                             where Regex.IsMatch(k.Alias, checkAliasPattern)
                             select k).ToList();

            // The bound of 101 limits the search to 100 candidate aliases.
            for (int i = 1; i < 101; i++)
            {
                // Generate a new alias
                string newAlias = Resources.RAS_Key_Prefix + i.ToString();

                // if the alias is not in alias list, then the alias is unique
                if (aliasList.Any(x => x.Alias == newAlias))
                    continue;

                rasKey.Alias = newAlias;
                return rasKey;
            }
            // there is no unique alias, give an empty string to user
            rasKey.Alias = String.Empty;
            return rasKey;
        }

        public override Pritatro.CommonCPS.Server.EntityModel.MatrixKey UpdateMatrixKey(Pritatro.CommonCPS.Server.EntityModel.MatrixKey oldKey,
                                                        Pritatro.CommonCPS.Server.EntityModel.MatrixKey newKey,
                                                        List<string> editedFieldNames,
                                                        out CommonException error)
        {
            // Carries the new key's Uuid and Timestamp, and is passed unchanged to EditMatrixKey.
            var validateSet = new EntityModel.ValidateEntitySet()
            {
                RelatedObject = newKey.Uuid,
                Type = CommonDBConstants.ValidateFieldType.RASKEY,
                ValidateEntityList = new List<EntityModel.ValidatedField>()
                {
                    new EntityModel.ValidatedField()
                    {
                        Uuid = newKey.Uuid,
                        Type = CommonDBConstants.ValidateFieldType.RASKEY,
                        Timestamp = newKey.Timestamp
                    }
                }
            };

            EntityModel.MatrixRASKey oldRASKey = oldKey as EntityModel.MatrixRASKey;

            // If newKey is not a MatrixRASKey, both defaults stand: the method returns null with a
            // null error and sends nothing to the server.
            error = null;
            EntityModel.MatrixKey returnKey = null;
            var validateService = ValidationService as IPcrValidationService;

            var newRASKey = newKey as EntityModel.MatrixRASKey;
            if (newRASKey != null)
            {
                List<CommonDBConstants.KeyFieldType> editedFields = new List<CommonDBConstants.KeyFieldType>();
                // Names outside the four cases are ignored, and a repeated name adds its field
                // type again.
                foreach (var fieldName in editedFieldNames)
                {
                    switch (fieldName)
                    {
                        case "KeyID":
                            editedFields.Add(CommonDBConstants.KeyFieldType.Id);
                            break;
                        case "Alias":
                            editedFields.Add(CommonDBConstants.KeyFieldType.Alias);
                            break;
                        case "KeyValue":
                            editedFields.Add(CommonDBConstants.KeyFieldType.KeyValue);
                            break;
                        case "Comments":
                            editedFields.Add(CommonDBConstants.KeyFieldType.Comment);
                            break;
                        default:
                           break;
                    }
                }
                // Error and returnKey are passed by ref so the helper can set them.
                UpdateMatrixKeyKeyValues(ref error, validateSet, oldRASKey, ref returnKey, validateService, newRASKey, editedFields);
            }
            return returnKey;
        }

        /// <summary>
        /// Runs its checks in order, alias first and then value. The first failed check returns
        /// early, which leaves returnKey null and the error set by the validator. Comments are
        /// normalised but never validated.
        /// </summary>
        void UpdateMatrixKeyKeyValues(ref CommonException error, EntityModel.ValidateEntitySet validateSet, EntityModel.MatrixRASKey oldRASKey, ref EntityModel.MatrixKey returnKey,
            IPcrValidationService validateService, EntityModel.MatrixRASKey newRASKey, List<CommonDBConstants.KeyFieldType> editedFields)
        {
            if (editedFields.Contains(CommonDBConstants.KeyFieldType.Alias))
            {
                // Normalising first means the comparison and the validator both see the adjusted
                // alias; an unchanged alias skips validation.
                newRASKey.Alias = CommonBase.Utility.Utility.GetActualValue(newRASKey.Alias);
                if (oldRASKey.Alias != newRASKey.Alias)
                {
                    if (!validateService.ValidateRASKeyAlias(newRASKey.Alias, out error))
                    {
                        return;
                    }
                }
            }
            if (editedFields.Contains(CommonDBConstants.KeyFieldType.KeyValue))
            {
                // The value is compared as given, with no normalisation, and is validated only if
                // it differs from the old one.
                if (oldRASKey.Value != newRASKey.Value)
                {
                    if (!validateService.ValidateRASKeyValue(newRASKey.Value, out error))
                    {
                        return;
                    }
                }
            }
            if (editedFields.Contains(CommonDBConstants.KeyFieldType.Comment))
            {
                newRASKey.Comment = CommonBase.Utility.Utility.GetActualValue(newRASKey.Comment);
            }
            // Reached only after every check has passed; editedFields tells the server which
            // fields to change.
            returnKey = ServerAccessor.EditMatrixKey(newRASKey.Uuid, CommonDBConstants.MatrixKeyType.RasKey, newRASKey, editedFields, validateSet);
        }
    }
}
