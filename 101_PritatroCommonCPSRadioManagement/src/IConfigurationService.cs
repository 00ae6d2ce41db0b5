using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface IConfigurationService
    {
        /// <summary>
        /// The cache is per PAC type, so call this again when the current PAC changes.
        /// </summary>
        void InitBLLCache(PACType curPac);
        void SetBllCpsMode(bool newCpsMode);
        void SetBllCpsUpgradeMode(bool newUpgradeMode);
        /// <summary>
        /// Two overloads differ only in the leading guid, which the other methods here use as an
        /// operation or job id.
        /// </summary>
        bool DeleteConfiguration(Guid guid, ConfigurationViewSummary configuration, List<string> sharedSets);
        bool DeleteConfiguration(ConfigurationViewSummary configuration, List<string> sharedSets);

        /// <summary>
        /// Copy does not delete those fields which are not available when move the config over different code plug version.
        /// </summary>
        /// <param name="opGuid">Operation Guid</param>
        /// <param name="configuration">Source Configuration Model</param>
        /// <param name="proposedConfigName">New Configuration Name which use specified by user</param>
        /// <param name="isDeep">Indication of copy or deep copy</param>
        /// <param name="setSuffix">Suffix for new set</param>
        /// <returns>The new copyied configuration summary. If error happened, doc will be null, and error is set.</returns>
        ConfigurationViewSummary CopyConfiguration(Guid opGuid, ConfigurationViewSummary configuration, string proposedConfigName, bool isDeep, string setSuffix, HashSet<string> sharableSetTypes);

        /// <summary>
        /// Imports configuration without applying.
        /// </summary>
        /// <param name="batchJobContainerUuid"></param>
        /// <param name="config"></param>
        /// <param name="syncData"></param>
        /// <param name="proposedConfigName"></param>
        /// <param name="proposedSetSuffix"></param>
        /// <returns></returns>
        ConfigurationViewSummary ImportConfiguration(Guid batchJobContainerUuid, Configuration config, SyncData syncData, string proposedConfigName, string proposedSetSuffix);
        /// <summary>
        /// Takes an operation guid like the other delete calls.
        /// </summary>
        bool DeleteTelePortSet(Guid guid, RecordSummary emItem);

        /// <summary>
        /// Base on doc to apply all of the assistant sets.
        /// </summary>
        /// <param name="opGuid"></param>
        /// <param name="Configuration"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        KeyValuePair<RadioSummaryDTO, ConfigurationViewSummary> ApplyConfiguration(Guid opGuid, ConfigurationViewSummary Configuration, Radio device, bool returnConfig = true, bool returnRadio = true);

        /// <summary>
        /// Each pair sets one field type to a value; the list may hold several and an updated
        /// summary is returned.
        /// </summary>
        ConfigurationViewSummary EditConfigurationFields(ConfigurationViewSummary config, IList<KeyValuePair<ConfigurationFieldType, object>> fieldValues);

        /// <summary>
        /// Given the radio device and codeplug, return the mismatched Options
        /// </summary>
        /// <param name="radio">Radio information returned from rmc, it includes codeplug and radiosettings</param>
        /// <param name="pacType">PAC type</param>
        /// <returns>Returns the mismatch radio features</returns>
        List<RadioFeatureSet> CaculateMismatch(RadioSummaryDTO radio, PACType pacType);

        /// <summary>
        /// Given the radio Purchased Option and checked Option, return the mismatched Options
        /// </summary>
        /// <param name="radioPurchasedOptionCollection">Radio purchased option</param>
        /// <param name="configurationOptionList">configuration Option List</param>
        /// <param name="codeplugVersion">codeplug version</param>
        /// <param name="modelNumber">Model number</param>
        /// <param name="productFamily">Product Family</param>
        /// <returns>Returns the mismatch radio features</returns>
        List<RadioFeatureSet> CaculateMismatch(OptionsCollection radioPurchasedOptionCollection, List<int> configurationOptionList, int? productFamily, string codeplugVersion = null, string modelNumber= null); 

        /// <summary>
        /// Get all Option Ids for the whole doc.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        List<int> GetConfigurationOptions(IBLDocument doc);
        /// <summary>
        /// Calculate the configuration options of the doc.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        List<int> CalculateConfigurationOptions(IBLDocument doc);

        /// <summary>
        /// return true if the status is mismatch, otherwire return false
        /// </summary>
        /// <param name="radioFeatureStatus"></param>
        /// <returns></returns>
        bool CheckIfMismatchedStatus(RadioFeatureStatus radioFeatureStatus);
        /// <summary>
        /// return true if compare result has mismatch, otherwire return false
        /// </summary>
        /// <param name="optionsCheckResult"></param>
        /// <returns></returns>
        bool CheckIfMismatchedStatus(List<RadioFeatureSet> optionsCheckResult);

    }
}
