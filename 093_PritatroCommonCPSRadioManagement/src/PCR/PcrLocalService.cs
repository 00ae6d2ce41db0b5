using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.LocalService.ViewCaches.PCRKey;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// The local service of the PCR line (LocalServiceProxy creates it for PACIdentifier.PCR): the
    /// firmware, system, key and managed-system views come from the PCR view caches, and the key
    /// and firmware questions go to the PCR services and the server.
    /// </summary>
    public class PcrLocalService : LocalService, IPcrLocalService
    {
        // The members below that refuse are reached only through the radio management server's
        // client (the PCR systems, SAC/TGSA records and DMR3 site selections that the server
        // keeps) or by no caller; their rules are shown by no caller, name or neighbouring file.
        private const string NotShown = "What this PCR local service member does is not shown by the program's files.";

        public override ObservableCollection<Firmware> GetFirmwarePackages()
        {
            return new FirmwareViewCache();
        }

        /// <summary>
        /// The regions a new radio may take: those the region converters name (Enum2ResourceString).
        /// </summary>
        public ObservableCollection<RegionName> GetRegionList()
        {
            return new ObservableCollection<RegionName> { RegionName.NA, RegionName.EMEA, RegionName.LA, RegionName.AS };
        }

        /// <summary>
        /// Removes the leading and trailing white space of the codeplug's text identity (its radio
        /// alias and subscriber IP) before an imported radio is validated, as the UI does for what
        /// the user types.
        /// </summary>
        public override void TrimCodeplug(Codeplug cp)
        {
            if (cp == null)
            {
                return;
            }
            cp.RadioAlias = cp.RadioAlias?.Trim();
            if (cp is MatrixCodeplug matrixCodeplug)
            {
                matrixCodeplug.SubscriberIP = matrixCodeplug.SubscriberIP?.Trim();
            }
        }

        /// <summary>
        /// A PCR radio's related records are its systems: each system of the radio pasted onto takes
        /// the identity fields of the copied radio's system in the same DMR3 system.
        /// </summary>
        protected override List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> PasteRadioRelatedRecords(RadioBase copiedRadio, RadioBase radioToPaste,
            List<KeyValuePair<Guid, byte[]>> copiedRadioIdentityRecords, Radio validateCopyRadio, Radio validatePasteRadio, ref List<UIModelBase> needValidateRecords)
        {
            var pastedRecords = new List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>>();
            var copiedSystems = (validateCopyRadio?.WorkingCodeplug as MatrixCodeplug)?.PCRRadioSystems;
            var systemsToPaste = (validatePasteRadio?.WorkingCodeplug as MatrixCodeplug)?.PCRRadioSystems;
            if (copiedSystems == null || systemsToPaste == null)
            {
                return pastedRecords;
            }

            foreach (var systemToPaste in systemsToPaste)
            {
                var copiedSystem = copiedSystems.FirstOrDefault(system => system.DMR3SystemUUID == systemToPaste.DMR3SystemUUID);
                if (copiedSystem == null)
                {
                    continue;
                }
                var pasted = PasteRecordCommon(radioToPaste, systemToPaste.ToUiModel((MatrixRadio)validatePasteRadio),
                    copiedSystem.ToUiModel((MatrixRadio)validateCopyRadio), ref needValidateRecords);
                if (pasted != null)
                {
                    pastedRecords.Add(pasted.Value);
                }
            }
            return pastedRecords;
        }

        #region PCR systems

        private static Guid? ToGroupId(string groupID)
        {
            return string.IsNullOrEmpty(groupID) || groupID == Guid.Empty.ToString() ? (Guid?)null : Guid.Parse(groupID);
        }

        public override ObservableCollection<PCRSystem> GetPCRSystems(string groupID)
        {
            return new PcrSystemViewCache(ToGroupId(groupID));
        }

        public override ObservableCollection<PCRSystemInfo> GetPCRSystemInfos(string groupID)
        {
            return new PcrSystemInfoViewCache(ToGroupId(groupID));
        }

        public override ObservableCollection<PCRSystemRadioInfo> GetPCRSystemRadioInfos(string groupID)
        {
            return new PcrSystemRadioInfoViewCache(ToGroupId(groupID));
        }

        public override ObservableCollection<PCRSystem> GetPCRSystemInfosbyRadio(string radioID)
        {
            return new PcrRadioToSystemViewCache(Guid.Parse(radioID));
        }

        public void RefreshRadioSystemViewForRadio(MatrixRadio validateRadio) => throw new NotSupportedException(NotShown);

        /// <summary>
        /// The views get the radio's systems as the server now holds them.
        /// </summary>
        public void UpdateRadioSystemViewForRadio(Radio validateRadio)
        {
            var systems = ServerAccessor.GetInstance(true).ListPCRSystemsByRadio(validateRadio.Uuid).Select(system => ModelConverter.ToUiModel(system, true)).ToList();
            ViewCacheNotifier.Instance.NotifyViewCacheUpdateItems(systems);
        }

        public void PrepareRadioSystemValue(PCRSystem oldSystem, string editedFieldName, object newValue,
            out IList<KeyValuePair<PCRRadioSystemFieldType, object>> fieldValues, out Radio validateRadio) => throw new NotSupportedException(NotShown);

        public void CheckReduplicateDeviceID(ICollectionView view, PCRSystem sys) => throw new NotSupportedException(NotShown);

        #endregion

        #region Keys

        /// <summary>
        /// All keys of the type, with their values.
        /// </summary>
        public override object GetPCRKeys(MatrixKeyType keyType)
        {
            return new KeyViewCache(keyType);
        }

        /// <summary>
        /// All keys of the type, light versions only.
        /// </summary>
        public object GetKeysPartial(MatrixKeyType keyType)
        {
            return new PartialKeyBaseViewCache<KeyBase>(keyType);
        }

        /// <summary>
        /// Keys can be deleted only when none is in use; an empty list can.
        /// </summary>
        public bool CanDeleteKeys(IList<KeyBase> keys)
        {
            return keys.All(key => !(key.ReferenceCount > 0));
        }

        /// <summary>
        /// The key service of the key's type gives its default.
        /// </summary>
        public KeyBase GetDefaultKey(KeyBase key)
        {
            var services = ServiceContainer.Instance;
            IKeyService keyService;
            switch (key)
            {
                case OTAPKey _:
                    keyService = services.OtapKeyService;
                    break;
                case PrivacyKey _:
                    keyService = services.PrivacyKeyService;
                    break;
                case RASKey _:
                    keyService = services.RasKeyService;
                    break;
                case SymmetricKey _:
                    keyService = services.SymmetricKeyService;
                    break;
                case PreSharedKey _:
                    keyService = services.PreSharedKeyService;
                    break;
                default:
                    throw new ArgumentException("The key must be an OTAP, privacy, RAS, symmetric or pre-shared key.", nameof(key));
            }
            return keyService.GetDefaultKey(key);
        }

        private class KeyViewCache : ViewCache<KeyBase>
        {
            public KeyViewCache(MatrixKeyType keyType) : base(new KeyViewProvider(keyType), null)
            {
            }

            private class KeyViewProvider : AbstractKeyBaseViewProvider<KeyBase>
            {
                public KeyViewProvider(MatrixKeyType keyType) : base(keyType)
                {
                }

                public override IList<MatrixKey> ListKeys(MatrixKeyType keyType, int startIndex, int count)
                {
                    return ServerAccessor.GetInstance().ListMatrixKeys(keyType, startIndex, count);
                }

                public override KeyBase TransformToUiModel(MatrixKey rawData, bool setValidator = true)
                {
                    return ModelConverter.ToUiModel(rawData, setValidator);
                }
            }
        }

        #endregion

        /// <summary>
        /// The policies the modify codeplug password dialog offers; the dialog's context drops
        /// NoAction once a password is entered.
        /// </summary>
        public ObservableCollection<PCRPasswordPolicy> GetPasswordPolicyList()
        {
            return new ObservableCollection<PCRPasswordPolicy>
            {
                PCRPasswordPolicy.NoAction, PCRPasswordPolicy.RejectCommand, PCRPasswordPolicy.ARITHMETICChallenge, PCRPasswordPolicy.Disable
            };
        }

        #region Firmware

        /// <summary>
        /// The radios of the templates that the firmware can upgrade, as the server matches them.
        /// </summary>
        public int GetAvailableRadioCount(List<Guid> templateList, Guid firmwareID, bool isAllowDowngrade)
        {
            return ServerAccessor.GetInstance(true).GetUpgradeMatchedMatrixRadiosCount(templateList, firmwareID, isAllowDowngrade);
        }

        public IEnumerable<Firmware> LoadAvailableFWPackagesForPCRUpgrade(IList<PCRTemplate> templateList) => throw new NotSupportedException(NotShown);

        public IEnumerable<Firmware> LoadAvailableFWPackagesForPCRUpgrade(IList<RadioBase> radioList) => throw new NotSupportedException(NotShown);

        public IEnumerable<Firmware> LoadAvailableFWPackagesForPCRRecover(IList<RadioBase> radioList) => throw new NotSupportedException(NotShown);

        #endregion

        #region Managed systems

        public ObservableCollection<PCRManageSystemSACInfo> GetPCRManageSystemSACInfos(string systemUuid)
        {
            return new PcrManageSystemSacInfoViewCache(Guid.Parse(systemUuid));
        }

        public ObservableCollection<PCRManageSystemTGSAInfo> GetPCRManageSystemTGSAInfos(string systemUuid)
        {
            return new PcrManageSystemTgsaInfoViewCache(Guid.Parse(systemUuid));
        }

        public ObservableCollection<PCRManageSystem> GetDMR3Systems() => throw new NotSupportedException(NotShown);

        public ObservableCollection<PCRSACSiteSelection> GetSACSiteSelections(string systemUuid) => throw new NotSupportedException(NotShown);

        public ObservableCollection<PCRSACSelSite> GetDMR3SitesBySystem(string systemUuid) => throw new NotSupportedException(NotShown);

        public ObservableCollection<PCRTGSASelSite> GetTGSASitesBySystem(string systemUuid) => throw new NotSupportedException(NotShown);

        public ObservableCollection<PCRTGSASiteSelection> GetTGSASiteSelections(string systemUuid) => throw new NotSupportedException(NotShown);

        public bool UpdateSACSiteSelectionBatch(ObservableCollection<PCRSACSiteSelection> sacSiteSelections) => throw new NotSupportedException(NotShown);

        public bool UpdateTGSASiteSelectionBatch(ObservableCollection<PCRTGSASiteSelection> tgsaSiteSelections) => throw new NotSupportedException(NotShown);

        public void PrepareSACRecordValue(PCRManageSystemSACInfo oldSacRecord, string editedFieldName, object newValue, out IList<KeyValuePair<SACRecordFieldType, object>> fieldValues) => throw new NotSupportedException(NotShown);

        public void PrepareTGSARecordValue(PCRManageSystemTGSAInfo oldSacRecord, string editedFieldName, object newValue, out IList<KeyValuePair<TGSARecordFieldType, object>> fieldValues) => throw new NotSupportedException(NotShown);

        #endregion
    }
}
