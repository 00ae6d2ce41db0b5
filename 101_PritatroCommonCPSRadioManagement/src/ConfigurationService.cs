/*
 * Forwards configuration, teleport-set, radio and feature-mismatch requests to two back ends: the
 * accessor from ServerAccessor.GetInstance, and single-instance business-logic objects from
 * RMCBLLFactory. GetInstance is called with its defaults, so in server mode a lost connection
 * starts a reconnect and then throws LegacyCommonException instead of returning. Delete, apply and
 * edit calls first build a ValidateEntitySet describing the entity involved and send it with the
 * request. Mismatch checks turn radio data into an OptionMismatchCheckArg for the
 * feature-operations object, and CheckIfMismatchedStatus reduces the result to one flag. The class
 * keeps no state of its own.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using RMCBLL;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Linq;
using BL.Constructor.Interface;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Pritatro.CommonCPS.RadioManagement.Global;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class ConfigurationService : IConfigurationService
    {
        /// <summary>
        /// Each call goes to the single editor-operations object the factory returns, so its effect
        /// is not limited to this service.
        /// </summary>
        public void InitBLLCache(PACType curPac)
        {
            RMCBLLFactory.Get_EditorOperations_SingleInstance().InitBLLCache(curPac);
        }

        public void SetBllCpsMode(bool newCpsMode)
        {
            RMCBLLFactory.SetCpsMode(newCpsMode);
        }

        public void SetBllCpsUpgradeMode(bool newUpgradeMode)
        {
            RMCBLLFactory.SetCpsUpgradeMode(newUpgradeMode);
        }

        #region Configuration

        public bool DeleteConfiguration(Guid guid, ConfigurationViewSummary configuration, List<string> sharedSets)
        {
            // The validation set is built from the whole summary, but the server call gets only
            // the configuration's Uuid and Name.
            var validateEntitySet = ValidateEntityBuilder.CreateValidateEntityForDeleteConfiguration(configuration);
            return ServerAccessor.GetInstance().DeleteConfiguration(guid, configuration.Uuid,
                configuration.Name, validateEntitySet, sharedSets);
        }

        public bool DeleteConfiguration(ConfigurationViewSummary configuration, List<string> sharedSets)
        {
            var validateEntitySet = ValidateEntityBuilder.CreateValidateEntityForDeleteConfiguration(configuration);
            return ServerAccessor.GetInstance().DeleteConfiguration(configuration.Uuid,
                configuration.Name, validateEntitySet, sharedSets);
        }

        /// <summary>
        /// Only configuration.Uuid is read from the summary, and no validation set is built, unlike
        /// delete and apply.
        /// </summary>
        public ConfigurationViewSummary CopyConfiguration(Guid opGuid, ConfigurationViewSummary configuration, string proposedConfigName,
                                                                     bool isDeep, string setSuffix, HashSet<string> sharableSetTypes)
        {
            return ServerAccessor.GetInstance().CopyConfiguration(opGuid, configuration.Uuid, proposedConfigName, isDeep, setSuffix, sharableSetTypes);
        }


        public ConfigurationViewSummary ImportConfiguration(Guid batchJobContainerUuid, Configuration config, SyncData syncData, string proposedConfigName, string proposedSetSuffix)
        {
            // This overwrites ConfigurationBaseName on the caller's object, so the caller's
            // Configuration keeps the proposed name after the call.
            config.ConfigurationBaseName = proposedConfigName;
            return ServerAccessor.GetInstance().ImportConfiguration(batchJobContainerUuid, config, syncData, proposedSetSuffix);
        }

        #endregion

        #region TelePortSet
        public bool DeleteTelePortSet(Guid guid, RecordSummary emItem)
        {
            ValidateEntitySet validateEntitySet = ValidateEntityBuilder.CreateValidateEntityForDeleteTelePortSet(emItem);
            // emItem.UUID is a string; new Guid throws if it is null or not in a GUID format,
            // before the server is reached.
            return ServerAccessor.GetInstance().DeleteTelePortSet(guid, new Guid(emItem.UUID), emItem.SetName, validateEntitySet);
        }

        #endregion

        #region Radio

        public KeyValuePair<RadioSummaryDTO, ConfigurationViewSummary> ApplyConfiguration(Guid opGuid, ConfigurationViewSummary Configuration, Radio device, bool returnConfig = true, bool returnRadio = true)
        {
            ValidateEntitySet validateEntitySet = ValidateEntityBuilder.CreateValidateEntityForApplyConfiguration(device, Configuration);
            // Validation uses the full device and configuration, but only the radio's Uuid is sent
            // as radio info.
            RadioInfoForApplyConfiguration radioInfoForApplyConfiguration= new RadioInfoForApplyConfiguration(){ RadioUuid = device.Uuid};
            return ServerAccessor.GetInstance().ApplyConfiguration(opGuid, Configuration.Uuid, radioInfoForApplyConfiguration, validateEntitySet, returnConfig, returnRadio);
        }


        #endregion

        #region EditConfigurationFields
        //This function, only support those fields in configuration document, not support configuration subsets.
        public ConfigurationViewSummary EditConfigurationFields(ConfigurationViewSummary config, IList<KeyValuePair<ConfigurationFieldType, object>> fieldValues)
        {
            // A null argument throws ArgumentNullException with no parameter name; an empty
            // fieldValues list passes this check.
            if (config == null || fieldValues == null)
            {
                throw new ArgumentNullException();
            }

            // The set has a single entry for the configuration itself, carrying the Timestamp the
            // caller holds along with its Uuid.
            ValidateEntitySet validateEntitySet = new ValidateEntitySet
            {
                RelatedObject = config.Uuid,
                Type = ValidateFieldType.Configuration,
                ValidateEntityList = new List<ValidatedField>()
                {
                    new ValidatedField()
                    {
                        Uuid = config.Uuid,
                        Type = ValidateFieldType.Configuration,
                        Timestamp = config.Timestamp
                    }
                }
            };

            return ServerAccessor.GetInstance().EditConfiguration(config.Uuid, fieldValues, validateEntitySet);
        }
        #endregion

        #region calculate radio feature mismatch

        public List<RadioFeatureSet> CaculateMismatch(RadioSummaryDTO radioSummary, PACType pacType)
        {
            ConcurrentDictionary<int, int> optionIdList = null;
            // A radio with no stored options is treated as having an empty option list, so
            // ConfigurationOptionList is never null.
            if (radioSummary.ConfigurationOptionsList == null)
            {
                optionIdList = new ConcurrentDictionary<Int32, Int32>();
            }
            else
            {
                // The stored value is a zipped, serialized dictionary; only its keys are used as
                // option ids, so {5:1, 9:2} yields [5, 9].
                optionIdList = ConfigurationDataModelUtils.DeserializeAndUnzip<ConcurrentDictionary<Int32, Int32>>(radioSummary.ConfigurationOptionsList);
            }

            // ProductFamily.Value throws InvalidOperationException when the radio has no product
            // family; CFS is parsed as XML into the purchased options.
            OptionMismatchCheckArg args = new OptionMismatchCheckArg()
            {
                ProductFamily = (ProductFamily)radioSummary.ProductFamily.Value,
                ModelNumber = radioSummary.ModelNumber,
                ConfigurationOptionList = optionIdList.Keys.ToList(),
                RadioPurchaseOptionCollection = OptionsCollection.DeserializeFromXML(radioSummary.CFS),
                CodeplugVersion = radioSummary.CodeplugVersion
            };

            return RMCBLLFactory.Get_FeatureOperations_SingleInstance().CaculateMismatch(args, pacType);
        }

        public List<Int32> GetConfigurationOptions(IBLDocument doc)
        {
            return RMCBLLFactory.Get_FeatureOperations_SingleInstance().GetConfigurationOptions(doc);
        }

        public List<Int32> CalculateConfigurationOptions(IBLDocument doc)
        {
            return RMCBLLFactory.Get_FeatureOperations_SingleInstance().CalculateConfigurationOptions(doc);
        }

        /// <summary>
        /// Only Missing, Extra and QuantityError count as mismatches; any other status returns
        /// false.
        /// </summary>
        public bool CheckIfMismatchedStatus(RadioFeatureStatus radioFeatureStatus)
        {
            if (radioFeatureStatus == RadioFeatureStatus.Missing ||
                radioFeatureStatus == RadioFeatureStatus.Extra ||
                radioFeatureStatus == RadioFeatureStatus.QuantityError
                )
            {
                return true;
            }
            return false;
        }
        public bool CheckIfMismatchedStatus(List<RadioFeatureSet> optionsCheckResult)
        {
            bool isMismatch = false;
            foreach (RadioFeatureSet radioFeatureSet in optionsCheckResult)
            {
                // Goes through the container's registered service rather than this instance, and
                // stops at the first mismatched set; an empty list returns false.
                if (ServiceContainer.Instance.ConfigurationService.CheckIfMismatchedStatus(radioFeatureSet.Status))
                {
                    isMismatch = true;
                    break;
                }
            }
            return isMismatch;
        }

        public List<RadioFeatureSet> CaculateMismatch(OptionsCollection radioPurchasedOptionCollection,
            List<Int32> configurationOptionList, Int32? productFamily, string codeplugVersion = null, string modelNumber = null)
        {
            // Unlike the other overload, the PAC type comes from RuntimeInfo.PACIdentifier;
            // XTS5000 maps to _XTS5000, and any identifier not listed keeps _XTS2500.
            PACType pacType = PACType._XTS2500;
            switch (RuntimeInfo.PACIdentifier)
            {
                case PACIdentifier.XTS3000:
                    pacType = PACType._XTS3000;
                    break;
                case PACIdentifier.XTS5000:
                    pacType = PACType._XTS5000;
                    break;
                case PACIdentifier.XTN:
                    pacType = PACType.XTN500;
                    break;
                case PACIdentifier.PCR:
                    pacType = PACType.PCR;
                    break;
            }

            OptionMismatchCheckArg args = new OptionMismatchCheckArg()
            {
                ProductFamily = (ProductFamily)productFamily.Value,
                ModelNumber = modelNumber,
                ConfigurationOptionList = configurationOptionList,
                RadioPurchaseOptionCollection = radioPurchasedOptionCollection,
                CodeplugVersion = codeplugVersion
            };

            return RMCBLLFactory.Get_FeatureOperations_SingleInstance().CaculateMismatch(args, pacType);
        }

        public bool ExistUnavailableButUsedPCI(HOption[] availablePCIs, HOption[] usedPCIs)
        {
            // If either array is null, the result is false, as it is for an empty usedPCIs.
            if (usedPCIs != null && availablePCIs != null)
            {
                foreach (HOption pci in usedPCIs)
                {
                    // Returns true at the first used option id missing from the available ones:
                    // available {1, 2} and used {2, 3} gives true because of 3.
                    if (availablePCIs.FirstOrDefault(c => c.OptionID == pci.OptionID) == null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

    }
}
