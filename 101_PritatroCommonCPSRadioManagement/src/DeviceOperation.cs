/*
 * Serves as the base for device-specific radio operations: most members are abstract hooks for
 * codeplug checks, CSV import, app licenses, export rules and IP conflict checks, which derived
 * classes supply. The concrete logic fills key data from the server. FetchPCRKeysFromServer gets
 * one server accessor and passes it to four fetchers in a fixed order. Each fetcher sends the
 * valid identifiers of one key kind in a single batched lookup, then copies the server's fields
 * onto the caller's PCRKeyData entries in place. Any entry without a matching server key of the
 * right type throws, and entries filled before the throw keep their new values.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using System.Collections.Generic;
using System.Linq;
using E = Pritatro.CommonCPS.Server.EntityModel;
using System.Globalization;
using CommonUtility;
using PCR.SpecialFeatures;
using TALVINOR.ModelTiering.Special;
using System.Data;
using SharedUtility.Arguments;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    abstract class DeviceOperation : IDeviceOperation
    {
        public abstract void ValidateCodeplugVersion(Pritatro.CommonCPS.Server.EntityModel.Radio radio);
        public abstract void BuildValidateSetForPCRScheduleJob(E.Radio radio, E.Codeplug currentCodpelug, E.Codeplug workingCodeplug, ref E.ValidateEntitySet set);
        public abstract Pritatro.CommonCPS.Server.CommonDBConstants.ImportOption GetServerReadyJobtOption(bool generateTemplateOrConfig, bool applyToRadio);
        public abstract void PreImportRadioToServer(string filePath, Pritatro.CommonCPS.Server.EntityModel.Radio deviceToImport, Pritatro.CommonCPS.Server.CommonDBConstants.ImportOption option);
        public abstract Pritatro.CommonCPS.Server.EntityModel.ImportRadioFromCSVRequest HandleTemplateAndConfigForImportCSV(Pritatro.CommonCPS.Server.EntityModel.Radio existedRadio, string templateName, string configName, string copiedRadioSN, ImportRadioFromCSVRequest radioRq, ImportCsvCache cache, ref List<string> warningList);
        public abstract bool IsQualifiedRadio(E.Radio rd, E.ImportRadioFromCSVRequest rq);
        public abstract RegionName? GetDefaultRegion();
        public abstract List<AppLicenseInfo> GetRegisteredAppLicenses();
        public abstract List<string> GetPCRAppLicenseNames();
        public abstract List<string> GetPCRDefaultAppLicenseNames();
        public abstract List<AppLicenseInfo> GetPCRDefaultAppLicenses();
        public abstract bool IsAppLicenseSupport_RRP(IList<RegionName?> regionList);


        public abstract PCRKeyData GetPCRKeys(E.Radio device);
        public abstract bool ValidatePCRCFS(string sourceCFS, string targetCFS);
        public abstract bool ValidatePCRCFS_Equal(string sourceCFS, string targetCFS);
        public abstract string GetFileNameForExportCodeplug(string serialNumber, string templateName, string configName, bool? hasPBA);
        public abstract ImportOption GetImportOption(bool isCreateRadio, bool isCreateTemplate, bool isCreateConfig, bool isApply);

        /// <summary>
        /// The default ignores the alias, cache and warning list and returns radioRq unchanged, so
        /// a device type that needs IP program system handling has to override this.
        /// </summary>
        public virtual ImportRadioFromCSVRequest HandleIPProgramSystemForImportCSV(E.Radio existedRadio, string ipProgramSystemAlias, string copiedRadioSN, ImportRadioFromCSVRequest radioRq, ImportCsvCache cache, ref List<string> warningList)
        {
            return radioRq;
        }
        /// <summary>
        /// The order is OTAP, privacy, RAS, then symmetric keys. A throw in one fetcher means the
        /// later key kinds are never looked up, so keyData can come back partly filled.
        /// </summary>
        public void FetchPCRKeysFromServer(PCRKeyData keyData)
        {
            IServerAccessor server = ServerAccessor.GetInstance(true, false);
            FetchOTAPKey(keyData, server);
            FetchPrivacyKeys(keyData, server);
            FetchRASKey(keyData, server);
            FetchSymmetricKey(keyData, server);
        }
        protected void FetchOTAPKey(PCRKeyData keyData, IServerAccessor server)
        {
            // Only IDs that pass the validity check are requested, but the loop below still visits
            // every OTAP entry, including ones filtered out here. IDs use invariant formatting so
            // the request strings match the dictionary lookup keys built in the loop, e.g. Id 12
            // becomes "12".
            var need = keyData.OTAPKeys.Where(k => CommonUtility.PcrKeyCommonUtil.IsOtapAuthenticationKeyIDValid(k.Id))
                .Select(k => k.Id.ToString(CultureInfo.InvariantCulture)).ToList();
            var dict = server.GetMatrixKeysByIdentifiers(need, MatrixKeyType.OTAPAuthenticationKey);
            foreach (var k in keyData.OTAPKeys)
            {
                var key = k.Id.ToString(CultureInfo.InvariantCulture);
                // The type pattern both checks that the stored key is an OTAP key and exposes its
                // Value. A key of another type under the same identifier is handled like a missing
                // one. Uuid, Alias and Timestamp come from the base key entry.
                if (dict.ContainsKey(key) && dict[key] is E.MatrixOTAPKey value)
                {
                    k.Uuid = dict[key].Uuid;
                    k.Alias = dict[key].Alias;
                    k.Value = value.Value;
                    k.Timestamp = dict[key].Timestamp;
                }
                else
                {
                    // The same error code is used for all four key kinds; the arguments name the
                    // key type and the entry's ID, the ID here formatted with the current culture.
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RM_PROGRAMMING_PCROTAPAUTHKEYNOTEXIST, new string[] {
                        MatrixKeyType.OTAPAuthenticationKey.ToString(), k.Id.ToString(CultureInfo.CurrentCulture)
                    }));
                }
            }
        }
        protected void FetchPrivacyKeys(PCRKeyData keyData, IServerAccessor server)
        {
            // This follows the OTAP pattern, with privacy-key validity checks and lookup type.
            var need = keyData.PrivacyKeys.Where(k => CommonUtility.PcrKeyCommonUtil.IsPrivacyKeyIDValid(k.Id))
                .Select(k => k.Id.ToString(CultureInfo.InvariantCulture)).ToList();
            var dict = server.GetMatrixKeysByIdentifiers(need, MatrixKeyType.Privacy);
            foreach (var k in keyData.PrivacyKeys)
            {
                var key = k.Id.ToString(CultureInfo.InvariantCulture);
                // A match must be a privacy key; anything else under that ID throws below.
                if (dict.ContainsKey(key) && dict[key] is E.MatrixPrivacyKey value)
                {
                    k.Uuid = dict[key].Uuid;
                    k.Alias = dict[key].Alias;
                    k.Value = value.Value;
                    k.Timestamp = dict[key].Timestamp;
                }
                else
                {
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RM_PROGRAMMING_PCROTAPAUTHKEYNOTEXIST, new string[] {
                        MatrixKeyType.Privacy.ToString(), k.Id.ToString(CultureInfo.CurrentCulture)
                    }));
                }
            }
        }
        protected void FetchRASKey(PCRKeyData keyData, IServerAccessor server)
        {
            // RAS keys are matched by alias rather than numeric ID, so no number formatting is
            // involved and the alias itself is the dictionary key.
            var aliases = keyData.RASKeys.Where(k => CommonUtility.PcrKeyCommonUtil.IsRASKeyAliasValid(k.Alias)).Select(k => k.Alias).ToList();
            var aliasesIDic = server.GetMatrixKeysByIdentifiers(aliases, MatrixKeyType.RASKey);
            // The explicit loop type casts each entry to MatrixRASKey, so an entry of another type
            // would fail the cast before any lookup.
            foreach (E.MatrixRASKey k in keyData.RASKeys)
            {
                // Alias is not copied back because it is the lookup key; only Uuid, Value and
                // Timestamp are refreshed.
                if (aliasesIDic.ContainsKey(k.Alias) && aliasesIDic[k.Alias] is E.MatrixRASKey value)
                {
                    k.Uuid = aliasesIDic[k.Alias].Uuid;
                    k.Value = value.Value;
                    k.Timestamp = aliasesIDic[k.Alias].Timestamp;
                }
                else
                {
                    // Here the message argument is the alias, since RAS keys are identified by it.
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RM_PROGRAMMING_PCROTAPAUTHKEYNOTEXIST, new string[] {
                        MatrixKeyType.RASKey.ToString(), k.Alias
                    }));
                }
            }
        }
        protected void FetchSymmetricKey(PCRKeyData keyData, IServerAccessor server)
        {
            // Symmetric keys follow the OTAP pattern, keyed by invariant-formatted ID.
            var need = keyData.SymmetricKeys.Where(k => CommonUtility.PcrKeyCommonUtil.IsSymmetricKeyIDValid(k.Id)).
                Select(k => k.Id.ToString(CultureInfo.InvariantCulture)).ToList();
            var dict = server.GetMatrixKeysByIdentifiers(need, MatrixKeyType.SymmetricKey);
            foreach (var k in keyData.SymmetricKeys)
            {
                var key = k.Id.ToString(CultureInfo.InvariantCulture);
                // Only a symmetric key counts as found; its Value is read through the pattern
                // variable.
                if (dict.ContainsKey(key) && dict[key] is E.MatrixSymmetricKey value)
                {
                    k.Uuid = dict[key].Uuid;
                    k.Alias = dict[key].Alias;
                    k.Value = value.Value;
                    k.Timestamp = dict[key].Timestamp;
                }
                else
                {
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.RM_PROGRAMMING_PCROTAPAUTHKEYNOTEXIST, new string[] {
                        MatrixKeyType.SymmetricKey.ToString(), k.Id.ToString(CultureInfo.CurrentCulture)
                    }));
                }
            }
        }

        public abstract bool CanImportRadio(bool isCreateRadio, bool isCreateConfig);

        public abstract bool IsInitializeImportRadio(out bool canOverride);

        public abstract bool IsValidAppLicense(string licenseName);

        public abstract bool CanExportCodeplug(RadioStatus radioStatus, bool? hasPBA);

        public abstract void ResetRegionWithAppRegion(Radio d);

        /// <summary>
        /// Implementations report a conflict through the out error code alongside the bool result;
        /// the location flags and ARS mode decide which settings are compared with the location
        /// server address.
        /// </summary>
        public abstract bool ValidateIPConflictWithLocalServerIPAddress(Apx_ArgumentOfSharedConstraint arge, bool? locationEnable, bool? p25LocationReporting, int? arsMode, bool? directLocationRegistration, string locationServerIPAddress, out CommonErrorCode error);

        public abstract bool ValidataIPConflictWithBluetoothPANNetworkBaseAddress(Apx_ArgumentOfSharedConstraint arge, string bluetoothPANNetworkBaseAddress, out CommonErrorCode error);

        /// <summary>
        /// The DVRS MSU flag and the two Link2 addresses are given to the implementation, which
        /// sets the out error code.
        /// </summary>
        public abstract bool ValidataIPConflictLink2IPs(Apx_ArgumentOfSharedConstraint arge, bool IsDVRSMSUOperation, string PeerIP_Link2, string SubscriberIP_Link2, out CommonErrorCode error);
    }
}
