/*
 * Manages IP program system records by passing add, get, list, delete, apply-to-radio and
 * single-field edit requests to the server accessor given at construction, and checks field values
 * before an edit is sent. UpdateIPProgramSystem chooses one field by name, normalizes text fields,
 * compares the value with the old record and runs the validator that matches the record's subtype;
 * the edit goes to the server only if that validator passes. The Validate methods throw
 * LegacyCommonException on bad input and do not return false. Their Is...Valid wrappers only
 * discard the error string, so they throw too, except the authentication key check, which returns
 * false.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Text.RegularExpressions;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Implements the IP program system service and its validation interface in one class, so the
    /// update path can call its own validators directly.
    /// </summary>
    class IpProgramSystemService : ServiceBase, IIpProgramSystemService, IService, IIpProgramSystemValidationService
    {
        #region IpProgramSystemService Members

        /// <summary>
        /// The accessor goes to the base class, and every server call below is made through it.
        /// </summary>
        public IpProgramSystemService(IServerAccessor serverAccessor)
            : base(serverAccessor) { }

        public IPProgramSystem AddIPProgramSystem(IPProgramSystem sys)
        {
            return ServerAccessor.AddIPProgramSystem(sys);
        }

        public IPProgramSystem GetIPProgramSystem(Guid sysUuid)
        {
            return ServerAccessor.GetIPProgramSystem(sysUuid);
        }

        /// <summary>
        /// Builds the validation set from both the radio and the system, but sends only the radio's
        /// Uuid as radio info; the server returns the radio summary paired with the resulting
        /// system.
        /// </summary>
        public KeyValuePair<RadioSummaryDTO, IPProgramSystem> AssignIPProgramSystemToRadio(Guid batchJobContainerUuid, IPProgramSystem sys, Radio radio)
        {
            var valEntSet = ValidateEntityBuilder.CreateValidateEntityForApplyIPProgramSystem(radio, sys);
            var radioInfo = new RadioInfoForApplyIPProgramSystem
            {
                RadioUuid = radio.Uuid,
            };

            return ServerAccessor.ApplyIPProgramSystem(batchJobContainerUuid, sys.Uuid, radioInfo, valEntSet);
        }

        public bool DeleteIPProgramSystem(Guid batchJobContainerUuid,IPProgramSystem sys)
        {
            return ServerAccessor.DeleteIPProgramSystem(batchJobContainerUuid, sys);
        }

        public IList<IPProgramSystem> ListIPProgramSystems()
        {
            return ServerAccessor.ListAllIPProgramSystems();
        }

        public IPProgramSystem UpdateIPProgramSystem(IPProgramSystem oldSys, IPProgramSystem newSys, string editedFieldName, out string error)
        {
            // Every edit sends the new record's Uuid and Timestamp to the server alongside the
            // changed value, whichever field was edited.
            var valEntSet = new ValidateEntitySet
            {
                RelatedObject = newSys.Uuid,
                Type = ValidateFieldType.IPProgramSystem,
                ValidateEntityList = new List<ValidatedField>
                                         {
                                             new ValidatedField
                                                 {
                                                     Uuid = newSys.Uuid,
                                                     Type = ValidateFieldType.IPProgramSystem,
                                                     Timestamp = newSys.Timestamp
                                                 }
                                         }
            };

            // The error stays empty when nothing is sent; a validation failure throws instead of
            // filling it.
            error = string.Empty;
            // Stays null, and is returned as null, when the field name matches no case, the value
            // is unchanged or the subtype has no branch for that field.
            IPProgramSystem resultSys = null;

            if (newSys != null)
            {
                // Field names are matched as exact, case-sensitive literals; note that "Comments"
                // maps to the Comment property.
                switch (editedFieldName)
                {
                    case "Alias":
                        // The normalized value is written back into newSys before the comparison,
                        // so the caller's object changes even when no edit is sent.
                        newSys.Alias = newSys.Alias.GetActualValue();
                        if(!string.Equals(newSys.Alias, oldSys.Alias, StringComparison.Ordinal))
                        {
                            if (ValidateIPProgramSystemAlias(newSys.Alias, out error))
                                resultSys = ServerAccessor.EditIPProgramSystem(newSys.Uuid, newSys.Alias, IPProgramSystemFieldType.Alias, valEntSet);
                        }
                        break;
                    case "HostNameOrAddress":
                        newSys.HostNameOrAddress = newSys.HostNameOrAddress.GetActualValue();
                        if(!string.Equals(newSys.HostNameOrAddress, oldSys.HostNameOrAddress, StringComparison.Ordinal))
                        {
                            // DMR3 and Other systems accept only a dotted IPv4 address, while LE
                            // systems also accept a DNS host name; any other subtype gets no edit.
                            if(newSys is IPProgramSystemDMR3 || newSys is IPProgramSystemOther)
                            {
                                if(ValidateIPProgramSystemIPv4Address(newSys.HostNameOrAddress, out error))
                                    resultSys = ServerAccessor.EditIPProgramSystem(newSys.Uuid, newSys.HostNameOrAddress, IPProgramSystemFieldType.HostNameOrAddress,valEntSet);
                            }
                            else if(newSys is IPProgramSystemLE)
                            {
                                if(ValidateIPProgramSystemHostNameOrIPv4Address(newSys.HostNameOrAddress, out error))
                                    resultSys = ServerAccessor.EditIPProgramSystem(newSys.Uuid, newSys.HostNameOrAddress, IPProgramSystemFieldType.HostNameOrAddress,valEntSet);
                            }
                        }
                        break;
                    case "Port":
                        // Port is not normalized, and Other systems have no branch here, so a port
                        // edit on them returns null.
                        if(newSys.Port != oldSys.Port)
                        {
                            if(newSys is IPProgramSystemDMR3)
                            {
                                if (ValidateDMR3IPProgramSystemPort(newSys.Port, out error))
                                    resultSys = ServerAccessor.EditIPProgramSystem(newSys.Uuid, newSys.Port, IPProgramSystemFieldType.Port, valEntSet);
                            }
                            else if(newSys is IPProgramSystemLE)
                            {
                                if (ValidateLEIPProgramSystemPort(newSys.Port, out error))
                                    resultSys = ServerAccessor.EditIPProgramSystem(newSys.Uuid, newSys.Port, IPProgramSystemFieldType.Port, valEntSet);
                            }
                        }
                        break;
                    case "NetworkID":
                        // A network ID edit applies only when both the old and the new record are
                        // DMR3 systems.
                        var newSysDMR3 = newSys as IPProgramSystemDMR3;
                        var oldSysDMR3 = oldSys as IPProgramSystemDMR3;
                        if(newSysDMR3 != null && oldSysDMR3 != null)
                        {
                            if(newSysDMR3.NetworkID != oldSysDMR3.NetworkID)
                            {
                                if (ValidateIPProgramSystemNetworkID(newSysDMR3.NetworkID, out error))
                                    resultSys = ServerAccessor.EditIPProgramSystem(newSysDMR3.Uuid, newSysDMR3.NetworkID, IPProgramSystemFieldType.NetworkID, valEntSet);
                            }
                        }
                        break;
                    case "AuthenticationKey":
                        var newSysLE = newSys as IPProgramSystemLE;
                        var oldSysLE = oldSys as IPProgramSystemLE;
                        // The key is not normalized and is compared ordinally, so "AB" against
                        // "ab" counts as a change and is sent.
                        if (newSysLE != null && oldSysLE != null && !string.Equals(newSysLE.AuthenticationKey, oldSysLE.AuthenticationKey, StringComparison.Ordinal))
                        {
                            if (ValidateIPProgramSystemAuthenticationKey(newSysLE.AuthenticationKey, out error))
                                resultSys = ServerAccessor.EditIPProgramSystem(newSysLE.Uuid, newSysLE.AuthenticationKey, IPProgramSystemFieldType.AuthenticationKey, valEntSet);
                        }
                        break;
                    case "Comments":
                        // Comments are normalized and compared but not validated, so any changed
                        // text is sent.
                        newSys.Comment = newSys.Comment.GetActualValue();
                        if(!string.Equals(newSys.Comment, oldSys.Comment, StringComparison.Ordinal))
                            resultSys = ServerAccessor.EditIPProgramSystem(newSys.Uuid, newSys.Comment, IPProgramSystemFieldType.Comment,valEntSet);
                        break;
                }
            }

            return resultSys;
        }

        /// <summary>
        /// Checks nothing: it always reports success with an empty error.
        /// </summary>
        public bool ValidateAllIPProgramSystems(out string err)
        {
            err = string.Empty;
            return true;
        }

        public bool ValidateIPProgramSystemAlias(string sysAlias, out string err)
        {
            err = string.Empty;
            // Null, empty or whitespace-only aliases are rejected as missing; after that, a
            // 51-character alias fails the length check and a 50-character one passes.
            if (string.IsNullOrWhiteSpace(sysAlias))
                throw new LegacyCommonException(CommonErrorCode.IPProgramSystemAliasRequired);
            if (sysAlias.Length > 50)
                throw new LegacyCommonException(CommonErrorCode.IPProgramSystemAliasTooLong);

            return true;
        }

        public bool IsIPProgramSystemAliasValid(string sysAlias)
        {
            string err;
            return ValidateIPProgramSystemAlias(sysAlias, out err);
        }

        public bool ValidateIPProgramSystemHostNameOrIPv4Address(string hostNameOrAddress, out string err)
        {
            err = string.Empty;
            // Only the Dns and IPv4 results are accepted; every other host name type goes to the
            // default case and throws.
            var nameType = Uri.CheckHostName(hostNameOrAddress);
            switch (nameType)
            {
                case UriHostNameType.Dns:
                    break;
                case UriHostNameType.IPv4:
                    // IPv4 text is checked again against the strict four-part pattern, so only
                    // full dotted-quad text passes, and the error reported is the short-format
                    // one.
                    if (!ValidateCanonicalIPv4Address(hostNameOrAddress))
                        throw new LegacyCommonException(CommonErrorCode.ShortFormatIPv4Address);
                    break;
                default:
                    throw new LegacyCommonException(CommonErrorCode.ShortFormatIPv4Address);
            }

            return true;
        }

        public bool IsIPProgramSystemHostNameOrIPv4AddressValid(string hostNameOrAddress)
        {
            string err;
            return ValidateIPProgramSystemHostNameOrIPv4Address(hostNameOrAddress, out err);
        }

        public bool ValidateIPProgramSystemIPv4Address(string hostNameOrAddress, out string err)
        {
            err = string.Empty;
            // Unlike the method above, a DNS name is rejected here as well, so only full
            // dotted-quad text passes.
            var nameType = Uri.CheckHostName(hostNameOrAddress);
            if(nameType == UriHostNameType.IPv4)
            {
                if (!ValidateCanonicalIPv4Address(hostNameOrAddress))
                    throw new LegacyCommonException(CommonErrorCode.NotFullFormatIPv4Address);
            }
            else
                throw new LegacyCommonException(CommonErrorCode.NotFullFormatIPv4Address);

            return true;
        }

        public bool IsIPProgramSystemIPv4AddressValid(string hostNameOrAddress)
        {
            string err;
            return ValidateIPProgramSystemIPv4Address(hostNameOrAddress, out err);
        }

        public bool ValidateCanonicalIPv4Address(string ipAddressString)
        {
            Regex regex = new Regex(@"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$");
            return regex.IsMatch(ipAddressString);
        }

        public bool ValidateDMR3IPProgramSystemPort(int? port, out string err)
        {
            err = string.Empty;

            // The valid range is 1025 to 65535 inclusive, and null fails. Both bounds are passed
            // as message arguments, so 1024 fails here although it passes the LE check.
            if(port == null || port < 1025 || port > 65535)
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.IPProgramSystemDMR3PortOutOfRange, new [] {1025.ToString(), 65535.ToString()}));

            return true;
        }

        public bool IsDMR3IPProgramSystemPortValid(int? port)
        {
            string err;
            return ValidateDMR3IPProgramSystemPort(port, out err);
        }

        public bool ValidateLEIPProgramSystemPort(int? port, out string err)
        {
            err = string.Empty;

            // LE ports allow 1024 to 65535 inclusive, and the error carries no range arguments.
            if (port == null || port < 1024 || port > 65535)
                throw new LegacyCommonException(CommonErrorCode.IPProgramSystemPortOutOfRange);

            return true;
        }

        public bool IsLEIPProgramSystemPortValid(int? port)
        {
            string err;
            return ValidateLEIPProgramSystemPort(port, out err);
        }

        public bool ValidateIPProgramSystemNetworkID(int? networkID, out string err)
        {
            err = string.Empty;

            // The valid range is 0 to 511 inclusive, and null fails; the bounds are passed as
            // message arguments, as in the DMR3 port check.
            if(networkID == null || networkID < 0 || networkID > 511)
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.IPProgramSystemNetworkIDOutOfRange, new[] { 0.ToString(), 511.ToString() }));

            return true;
        }

        public bool IsIPProgramSystemNetworkIDValid(int? networkID)
        {
            string err;
            return ValidateIPProgramSystemNetworkID(networkID, out err);
        }

        public bool ValidateIPProgramSystemAuthenticationKey(string keyValue, out string err)
        {
            err = string.Empty;

            // Turns a false result from the boolean check into an invalid-format exception.
            if(IsIPProgramSystemAuthenticationKeyValid(keyValue))
                return true;

            throw new LegacyCommonException(CommonErrorCode.IPProgramSystemAuthenticationKeyInvalidFormat);
        }

        public bool IsIPProgramSystemAuthenticationKeyValid(string keyValue)
        {
            // Null and keys longer than 40 characters are rejected before the pattern runs.
            if (keyValue == null)
                return false;
            if (keyValue.Length > 40)
                return false;

            // Valid: "0123456790af"
            // Invalid: "012345679g"
            Regex regex = new Regex(@"^[a-fA-F0-9]{0,40}$");
            // The pattern allows zero to forty hex digits in either case, so an empty key returns
            // true.
            return regex.IsMatch(keyValue);
        }

        #endregion
    }
}
