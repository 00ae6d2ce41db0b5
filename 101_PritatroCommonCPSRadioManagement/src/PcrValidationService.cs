using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Services;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Common.CommonUtility;
using System.Globalization;
using Pritatro.Common.CustomException;
using Pritatro.Common;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
      /// <summary>
      /// Wraps the PcrKeyCommonUtil checks with error codes and combined error text for each key
      /// type. The rules themselves live in PcrKeyCommonUtil.
      /// </summary>
      public class PcrValidationService : ServiceBase, IPcrValidationService, IKeyValidationService
      {
            public PcrValidationService(IServerAccessor serverAccessor) : base(serverAccessor)
            {
            }

            #region From RMUtility (OTAP)
            /// <summary>
            /// Validates the OTAP Authorization keys from server by keyIds
            /// </summary>
            /// <returns></returns>
            public bool ValidateAllOTAPAuthorizationKeys(out string err)
            {
                  // Fetches partial OTAP keys (ID and alias) for the index range 0 to 65535. Any
                  // element that is not a MatrixOtapKeyPartial makes the foreach cast throw
                  // InvalidCastException.
                  IList<MatrixKey> matrixKeys = ServerAccessor.ListMatrixKeysPartial(MatrixKeyType.Otap, 0, 65535);
                  PCRKeyData pcrKeys = new PCRKeyData();
                  foreach (MatrixOtapKeyPartial key in matrixKeys)
                  {
                        // Only Id and Alias are copied. FillPcrKeyData is then asked to supply the
                        // remaining key data from the server.
                        pcrKeys.OTAPKeys.Add(new MatrixOTAPKey
                        {
                              Id = key.Id,
                              Alias = key.Alias
                        });
                  }
                  // Validation runs on the filled list returned by the server, not on pcrKeys.
                  var keys = ServerAccessor.FillPcrKeyData(pcrKeys).OTAPKeys;
                  return this.ValidateOTAPAuthorizationKeys(keys, out err);
            }

            /// <summary>
            /// This method check if all OTAP Authorization keys are valid
            /// </summary>
            /// <param name="keys">list of OTAP Authorization keys to be validated against the predefined range</param>
            /// <param name="err">returned error message in case at least one key fails the validation</param>
            /// <returns></returns>
            public bool ValidateOTAPAuthorizationKeys(IList<MatrixOTAPKey> keys, out string err)
            {
                  List<string> exceptions = new List<string>();
                  // A null or empty list returns false with an empty error string. The other batch
                  // validators treat an empty input as valid.
                  if (keys != null && keys.Any())
                  {
                        CommonException exception;
                        foreach (MatrixOTAPKey key in keys)
                        {
                              // Null entries are skipped without adding an error.
                              if (key != null)
                              {
                                    exception = null;
                                    // The ID and value are checked independently, so one key can
                                    // add both an ID error and a value error.
                                    if (!ValidateOTAPAuthorizationKeyId(key.Id, out exception))
                                    {
                                          // The message comes from the error ID's resource, not
                                          // from the exception message.
                                          exceptions.Add(exception.ErrorId.GetResourceValue());
                                    }
                                    // A missing value is reported with the value error text
                                    // directly, without calling the value validator.
                                    if (!key.Value.HasValue)
                                    {
                                          exceptions.Add(Resources.Error_InvalidOTAPAuthorizationKeyValue);
                                    }
                                    else if (!ValidateOTAPAuthorizationKeyValue(key.Value.Value.ToString("X", CultureInfo.InvariantCulture), out exception))
                                    {
                                          exceptions.Add(exception.ErrorId.GetResourceValue());
                                    }
                              }
                        }
                        // Many keys failing the same way give one line per distinct message.
                        // Messages are joined with newlines in first-seen order.
                        exceptions = exceptions.Distinct().ToList();
                        err = string.Join(Environment.NewLine, exceptions);
                        // The result is true only when no message was collected, which keeps the
                        // return value consistent with err being empty.
                        if (exceptions.Any())
                        {
                              return false;
                        }
                        return true;
                  }
                  else
                  {
                        err = string.Empty;
                        return false;
                  }
            }

            /// <summary>
            /// This method checks if OTAP Authorization key ID is valid
            /// </summary>
            /// <param name="otapAuthenticationKeyID">OTAP Authentication key ID to be validated</param>
            /// <param name="error">returned error message in case OTAP Authorization key ID fails the validation</param>
            /// <returns>validation result</returns>
            public bool ValidateOTAPAuthorizationKeyId(int? otapAuthenticationKeyID, out CommonException error)
            {
                  error = null;
                  // A null ID is passed to PcrKeyCommonUtil unchanged, so that utility decides
                  // whether null is accepted.
                  var result = IsOtapAuthenticationKeyIDValid(otapAuthenticationKeyID);
                  if (!result)
                  {
                        error = new LegacyCommonException(CommonErrorCode.InvalidOTAPAuthenticationKeyID);
                  }
                  return result;
            }

            /// <summary>
            /// This method checks if OTAP Authorization key ID is valid
            /// </summary>
            /// <param name="otapAuthenticationKeyID">OTAP Authentication key ID to be validated</param>
            /// <returns>validation result</returns>
            public bool IsOtapAuthenticationKeyIDValid(int? otapAuthenticationKeyID)
            {
                  return CommonUtility.PcrKeyCommonUtil.IsOtapAuthenticationKeyIDValid(otapAuthenticationKeyID);
            }

            /// <summary>
            /// Validates the OTAP Authorization key value.
            /// </summary>
            /// <param name="otapValue">The OTAP value.</param>
            /// <param name="err"></param>
            /// <returns>
            ///   <c>true</c> if [is OTAP authorization key value valid] [the specified OTAP value]; otherwise, <c>false</c>.
            /// </returns>
            public bool ValidateOTAPAuthorizationKeyValue(string otapValue, out CommonException err)
            {

                  err = null;
                  if (IsOTAPAuthorizationKeyValueValid(otapValue))
                  {
                        return true;
                  }
                  err = new LegacyCommonException(CommonErrorCode.InvalidOTAPAuthorizationKeyValue);
                  return false;
            }

            /// <summary>
            /// Validates the OTAP Authorization key value.
            /// </summary>
            /// <param name="otapValue">The OTAP value.</param>
            /// <returns>
            ///   <c>true</c> if [is OTAP authorization key value valid] [the specified OTAP value]; otherwise, <c>false</c>.
            /// </returns>
            public bool IsOTAPAuthorizationKeyValueValid(string otapValue)
            {
                  // The false argument is passed through unchanged to the shared utility check.
                  return CommonUtility.PcrKeyCommonUtil.IsOTAPAuthorizationKeyValueValid(otapValue, false);
            }

            /// <summary>
            /// Validates the OTAP Authorization key alias.
            /// </summary>
            /// <param name="keyAlias">The key alias.</param>
            /// <param name="err"></param>
            /// <returns>
            /// </returns>
            public bool ValidateOTAPAuthorizationKeyAlias(string keyAlias, out CommonException err)
            {
                  err = null;
                  var isValid = CommonUtility.PcrKeyCommonUtil.IsOTAPAuthorizationKeyAliasValid(keyAlias);
                  if (!isValid)
                  {
                        // Unlike the other alias checks, this one uses the integer error code
                        // together with explicit resource text.
                        err = new LegacyCommonException(
                              (int)CommonErrorCode.InvalidOTAPAuthorizationKeyAliasErrCode,
                              Resources.Error_InvalidOTAPAuthorizationKeyAlias);
                        return false;
                  }
                  return true;
            }
            #endregion

            #region From RMUtility (Privacy)
            /// <summary>
            /// This method checks if all privacy keys are valid
            /// </summary>
            /// <param name="keys">list of privacy keys</param>
            /// <param name="err">error message</param>
            /// <param name="isBlankValueValid">optional flag to determine if blank key value is valid  or not</param>
            /// <returns>validation result</returns>
            public bool ValidatePrivacyKeys(IList<MatrixPrivacyKey> keys, out string err, bool isBlankValueValid = false)
            {
                  // A null list counts as valid and gives an empty err. A null entry in the list
                  // throws NullReferenceException at key.Id.
                  List<string> exceptions = new List<string>();
                  if (keys != null)
                  {
                        CommonException exception;
                        foreach (MatrixPrivacyKey key in keys)
                        {
                              exception = null;
                              // Each key adds at most one ID message and one value message before
                              // duplicates are removed.
                              if (!ValidatePrivacyKeyID(key.Id, out exception))
                              {
                                    exceptions.Add(exception.ErrorId.GetResourceValue());
                              }
                              // A null value becomes a null string. Whether it passes then depends
                              // on isBlankValueValid. A present value is formatted as uppercase
                              // hex without leading zeros.
                              if (!ValidatePrivacyKeyValue(key.Value?.ToString("X", CultureInfo.InvariantCulture), out exception, isBlankValueValid))
                              {
                                    exceptions.Add(exception.ErrorId.GetResourceValue());
                              }
                        }
                  }
                  exceptions = exceptions.Distinct().ToList();
                  err = string.Join(Environment.NewLine, exceptions);
                  if (exceptions.Any())
                  {
                        return false;
                  }
                  return true;
            }



            /// <summary>
            /// This method checks if privcay key ID is valid
            /// </summary>
            /// <param name="privacyKeyID">Privacy key ID to be validated</param>
            /// <param name="error">required error message</param>
            /// <returns>validation result</returns>
            public bool ValidatePrivacyKeyID(int? privacyKeyID, out CommonException error)
            {
                  error = null;
                  if (!IsPrivacyKeyIDValid(privacyKeyID))
                  {
                        error = new LegacyCommonException(CommonErrorCode.InvalidPrivacyKeyID);
                        return false;
                  }
                  return true;
            }

            /// <summary>
            /// This method checks if privcay key ID is valid
            /// </summary>
            /// <param name="privacyKeyID">Privacy key ID to be validated</param>
            /// <returns>validation result</returns>
            public bool IsPrivacyKeyIDValid(int? privacyKeyID)
            {
                  return CommonUtility.PcrKeyCommonUtil.IsPrivacyKeyIDValid(privacyKeyID);
            }

            /// <summary>
            /// This method checks if privcay key value is valid
            /// </summary>
            /// <param name="keyValue">Privacy key value to be validated</param>
            /// <param name="err">required error message</param>
            /// <param name="isBlankValueValid">optional flag to indicate if the blank privacy key value accepted or not</param>
            /// <returns>validation result</returns>
            public bool ValidatePrivacyKeyValue(string keyValue, out CommonException err, bool isBlankValueValid = false)
            {
                  err = null;
                  // isBlankValueValid is forwarded unchanged, so callers decide whether a blank
                  // privacy key is allowed.
                  if (IsPrivacyKeyValueValid(keyValue, isBlankValueValid))
                  {
                        return true;
                  }
                  err = new LegacyCommonException(CommonErrorCode.InvalidPrivacyKeyValue);
                  return false;
            }

            /// <summary>
            /// This method checks if privcay key value is valid
            /// </summary>
            /// <param name="privacyKeyValue">Privacy key value to be validated</param>
            /// <param name="isBlankValueValid">optional flag to indicate if the blank privacy key value accepted or not</param>
            /// <returns>validation result</returns>
            public bool IsPrivacyKeyValueValid(string privacyKeyValue, bool isBlankValueValid = false)
            {
                  return CommonUtility.PcrKeyCommonUtil.IsPrivacyKeyValueValid(privacyKeyValue, isBlankValueValid);
            }

            /// <summary>
            /// Validates the Privacy key alias.
            /// </summary>
            /// <param name="keyAlias">The key alias.</param>
            /// <param name="err"></param>
            /// <returns>
            /// </returns>
            public bool ValidatePrivacyKeyAlias(string keyAlias, out CommonException err)
            {
                  err = null;
                  var isValid = CommonUtility.PcrKeyCommonUtil.IsPrivacyKeyAliasValid(keyAlias);
                  if (!isValid)
                  {
                        err = new LegacyCommonException(CommonErrorCode.InvalidPrivacyKeyAlias);
                        return false;
                  }
                  return true;
            }
            #endregion

            #region From RMUtility (RAS)
            /// <summary>
            /// This method check if all RAS keys are valid
            /// </summary>
            /// <param name="keys">list of RAS keys to be validated against the predefined range</param>
            /// <param name="err">returned error message in case at least one key fails the validation</param>
            /// <returns></returns>
            public bool ValidateRASKeys(IList<MatrixRASKey> keys, out string err)
            {
                  // A null list counts as valid. A null entry throws NullReferenceException at
                  // key.Value.
                  List<string> exceptions = new List<string>();
                  if (keys != null)
                  {
                        foreach (MatrixRASKey key in keys)
                        {
                              CommonException exception;
                              // For RAS keys only the value is checked, not the ID.
                              if (!ValidateRASKeyValue(key.Value, out exception))
                              {
                                    exceptions.Add(exception.ErrorId.GetResourceValue());
                              }
                        }
                  }
                  exceptions = exceptions.Distinct().ToList();
                  err = string.Join(Environment.NewLine, exceptions);
                  if (exceptions.Any())
                  {
                        return false;
                  }
                  return true;
            }

            /// <summary>
            /// This method checks if RAS key value is valid
            /// </summary>
            /// <param name="keyValue">RAS key value to be validated</param>
            /// <param name="err">required error message</param>
            /// <returns>validation result</returns>
            public bool ValidateRASKeyValue(string keyValue, out CommonException err)
            {
                  err = null;
                  if (IsRASKeyValueValid(keyValue))
                  {
                        return true;
                  }
                  err = new LegacyCommonException(CommonErrorCode.InvalidRASKeyValue);
                  return false;
            }

            /// <summary>
            /// This method checks if RAS key value is valid
            /// </summary>
            /// <param name="rasKeyValue">RAS key value to be validated</param>
            /// <returns>validation result</returns>
            public bool IsRASKeyValueValid(string rasKeyValue)
            {
                  // The false argument is forwarded to the shared RAS value check as it stands.
                  return CommonUtility.PcrKeyCommonUtil.IsRASKeyValueValid(rasKeyValue, false);
            }

            /// <summary>
            /// Validates the RAS key alias.
            /// </summary>
            /// <param name="keyAlias">The key alias.</param>
            /// <param name="err"></param>
            /// <returns>
            /// </returns>
            public bool ValidateRASKeyAlias(string keyAlias, out CommonException err)
            {
                  err = null;
                  var isValid = CommonUtility.PcrKeyCommonUtil.IsRASKeyAliasValid(keyAlias);
                  if (!isValid)
                  {
                        err = new LegacyCommonException(CommonErrorCode.InvalidRASKeyAlias);
                        return false;
                  }
                  return true;
            }
            #endregion

            #region From RMUtility (Symmetric)
            /// <summary>
            /// This method check if all Symmetric keys are valid
            /// </summary>
            /// <param name="keys">list of Symmetric keys to be validated against the predefined range</param>
            /// <param name="err">returned error message in case at least one key fails the validation</param>
            /// <returns></returns>
            public bool ValidateSymmetricKeys(IList<MatrixSymmetricKey> keys, out string err)
            {
                  // A null list counts as valid. A null entry throws at key.Id.
                  List<string> exceptions = new List<string>();
                  if (keys != null)
                  {
                        CommonException exception;
                        foreach (MatrixSymmetricKey key in keys)
                        {
                              exception = null;
                              if (!ValidateSymmetricKeyID(key.Id, out exception))
                              {
                                    exceptions.Add(exception.ErrorId.GetResourceValue());
                              }
                              // A null value is reported with the resource text without calling
                              // ValidateSymmetricKeyValue. The value is passed as a string, with
                              // no hex formatting.
                              if (key.Value == null)
                              {
                                    exceptions.Add(Resources.Error_InvalidSymmetricKeyValue);
                              }
                              else if (!ValidateSymmetricKeyValue(key.Value, out exception))
                              {
                                    exceptions.Add(exception.ErrorId.GetResourceValue());
                              }
                        }
                  }
                  exceptions = exceptions.Distinct().ToList();
                  err = string.Join(Environment.NewLine, exceptions);
                  if (exceptions.Any())
                  {
                        return false;
                  }
                  return true;
            }

            /// <summary>
            /// This method checks if Symmetric key ID is valid
            /// </summary>
            /// <param name="symmetricKeyID">Symmetric key ID to be validated</param>
            /// <param name="err">required error message</param>
            /// <returns>validation result</returns>
            public bool ValidateSymmetricKeyID(int? symmetricKeyID, out CommonException err)
            {
                  err = null;
                  if (!IsSymmetricKeyIDValid(symmetricKeyID))
                  {
                        err = new LegacyCommonException(CommonErrorCode.InvalidSymmetricKeyID);
                        return false;
                  }
                  return true;
            }



            /// <summary>
            /// This method checks if Symmetric key ID is valid
            /// </summary>
            /// <param name="symmetricKeyID">Symmetric key ID to be validated</param>
            /// <returns>validation result</returns>
            public bool IsSymmetricKeyIDValid(int? symmetricKeyID)
            {
                  return CommonUtility.PcrKeyCommonUtil.IsSymmetricKeyIDValid(symmetricKeyID);
            }

            /// <summary>
            /// Validates the Symmetric key alias.
            /// </summary>
            /// <param name="keyAlias">The key alias.</param>
            /// <param name="err"></param>
            /// <returns>
            /// </returns>
            public bool ValidateSymmetricKeyAlias(string keyAlias, out CommonException err)
            {
                  err = null;
                  var isValid = CommonUtility.PcrKeyCommonUtil.IsSymmetricKeyAliasValid(keyAlias);
                  if (!isValid)
                  {
                        err = new LegacyCommonException(CommonErrorCode.InvalidSymmetricKeyAlias);
                        return false;
                  }
                  return true;
            }



            /// <summary>
            /// This method checks if Symmetric key value is valid
            /// </summary>
            /// <param name="keyValue">Symmetric key value to be validated</param>
            /// <param name="err">required error message</param>
            /// <returns>validation result</returns>
            public bool ValidateSymmetricKeyValue(string keyValue, out CommonException err)
            {
                  err = null;
                  if (IsSymmetricKeyValueValid(keyValue))
                  {
                        return true;
                  }
                  err = new LegacyCommonException(CommonErrorCode.InvalidSymmetricKeyValue);
                  return false;
            }

            /// <summary>
            /// This method checks if Symmetric key value is valid
            /// </summary>
            /// <param name="symmetricKeyValue">Symmetric key value to be validated</param>
            /// <returns>validation result</returns>
            public bool IsSymmetricKeyValueValid(string symmetricKeyValue)
            {
                  return CommonUtility.PcrKeyCommonUtil.IsSymmetricKeyValueValid(symmetricKeyValue);
            }
            #endregion

            #region From RMUtility (Pre-shared)
            /// <summary>
            /// This method check if all PSKs are valid
            /// </summary>
            /// <param name="keys">list of PSKs to be validated against the predefined range</param>
            /// <param name="err">returned error message in case at least one key fails the validation</param>
            /// <returns></returns>
            public bool ValidatePreSharedKeys(IList<MatrixPreSharedKey> keys, out string err)
            {
                  List<string> exceptions = new List<string>();
                  if (keys != null)
                  {
                        // For pre-shared keys only the value is checked. A null list counts as
                        // valid, and a null entry throws at key.Value.
                        foreach (MatrixPreSharedKey key in keys)
                        {
                              CommonException exception;
                              if (!ValidatePreSharedKeyValue(key.Value, out exception))
                              {
                                    exceptions.Add(exception.ErrorId.GetResourceValue());
                              }
                        }
                  }
                  exceptions = exceptions.Distinct().ToList();
                  err = string.Join(Environment.NewLine, exceptions);
                  if (exceptions.Any())
                  {
                        return false;
                  }
                  return true;
            }

            /// <summary>
            /// This method checks if preShared Key Value is valid
            /// </summary>
            /// <param name="keyValue">PreShared key value to be validated</param>
            /// <param name="err">required error message</param>
            /// <returns>validation result</returns>
            public bool ValidatePreSharedKeyValue(string keyValue, out CommonException err)
            {
                  err = null;
                  if (IsPreSharedKeyValueValid(keyValue))
                  {
                        return true;
                  }
                  err = new LegacyCommonException(CommonErrorCode.InvalidPreSharedKeyValue);
                  return false;
            }

            /// <summary>
            /// This method checks if preShared Key Value is valid
            /// </summary>
            /// <param name="psKeyValue">PreShared key value to be validated</param>
            /// <returns>validation result</returns>
            public bool IsPreSharedKeyValueValid(string psKeyValue)
            {
                  return CommonUtility.PcrKeyCommonUtil.IsPreSharedKeyValueValid(psKeyValue);
            }

            /// <summary>
            /// Validates the PreSharedKey alias.
            /// </summary>
            /// <param name="keyAlias">The key alias.</param>
            /// <param name="err"></param>
            /// <returns>
            /// </returns>
            public bool ValidatePreSharedKeyAlias(string keyAlias, out CommonException err)
            {
                  err = null;
                  var isValid = CommonUtility.PcrKeyCommonUtil.IsPreSharedKeyAliasValid(keyAlias);
                  if (!isValid)
                  {
                        err = new LegacyCommonException(CommonErrorCode.InvalidPreSharedKeyAlias);
                        return false;
                  }
                  return true;
            }

            /// <summary>
            /// Validates the PreSharedKey alias.
            /// </summary>
            /// <param name="keyAlias">The key alias.</param>
            /// <param name="err"></param>
            /// <returns>
            /// </returns>
            public bool ValidatePreSharedKeyEmptyAlias(string keyAlias, out CommonException err)
            {
                  err = null;
                  // The emptiness check is separate from ValidatePreSharedKeyAlias and has its own
                  // error code, EmptyPreSharedKeyAlias. This lets callers report a missing alias
                  // apart from a malformed one.
                  var isNotEmptyValid = CommonUtility.PcrKeyCommonUtil.IsPreSharedKeyAliasNotEmpty(keyAlias);
                  if (!isNotEmptyValid)
                  {
                        err = new LegacyCommonException(CommonErrorCode.EmptyPreSharedKeyAlias);
                        return false;
                  }


                  return true;
            }

            /// <summary>
            /// A CAI is a decimal number from 1 to SharedUtilityConstant.MAXCAI.
            /// </summary>
            public bool ValidateCAI(string Cai, out string error)
            {
                  return ValidateIdentifier(Cai, SharedUtility.SharedUtilityConstant.MAXCAI, Resources.CAI_Cannot_Empty, Resources.CAI_FormatError, Resources.Error_InvalidCAI, out error);
            }

            /// <summary>
            /// A radio ID is a decimal number from 1 to SharedUtilityConstant.MAXPCRRADIOID.
            /// </summary>
            public bool ValidateRadioID(string RadioId, out string error)
            {
                  return ValidateIdentifier(RadioId, SharedUtility.SharedUtilityConstant.MAXPCRRADIOID, Resources.Error_RadioID_Empty, Resources.Error_RadioID_Format, Resources.Error_InvalidPCRRadioId, out error);
            }

            private static bool ValidateIdentifier(string value, int max, string emptyError, string formatError, string rangeError, out string error)
            {
                  error = string.Empty;
                  if (string.IsNullOrWhiteSpace(value))
                  {
                        error = emptyError;
                  }
                  else if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out int id))
                  {
                        error = formatError;
                  }
                  else if (id < SharedUtility.SharedUtilityConstant.MINVALUE || id > max)
                  {
                        error = rangeError;
                  }

                  return error.Length == 0;
            }

            #endregion
      }
}
