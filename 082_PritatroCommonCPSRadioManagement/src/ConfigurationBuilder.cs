/*
 * Builds in-memory Configurations for comparison and loads stored ones. The two PBA-based builders
 * read a codeplug file from the server, parse it into an entity radio, give its configuration a
 * generated temporary name, ask the server for a temporary radio copy and build a UI Configuration
 * bound to that copy. The parsed radio is handed back through the out parameter. The remaining
 * methods load configurations through the configuration editor service by configuration ID or by
 * radio ID.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

using EntityModelRadio = Pritatro.CommonCPS.Server.EntityModel.Radio;
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Creates Configurations for other instruments, mapping, util, etc.
    /// </summary>
    internal static class ConfigurationBuilder
    {
        internal static KeyValuePair<EntityModelRadio,Configuration> GetConfigByLastProgrammedPBA(Guid radioId, out EntityModelRadio emOrginalRadio)
        {
            var radio = ServerAccessor.GetInstance(true).GetRadioByDeviceUuid(radioId, true);
            // FileUuid.Value throws when the radio's current codeplug has no file ID.
            var pbaContent = ServerAccessor.GetInstance(true).GetFileContent(radio.CurrentCodeplug.FileUuid.Value);

            emOrginalRadio = RadioFeatureOperationFactory.GetInstance().GetRadioFromPBA(pbaContent);
            // The rename happens before the temporary copy is made, so the copy carries the
            // temporary name.
            emOrginalRadio.CurrentCodeplug.Configuration.Name = GenerateTempConfigName(emOrginalRadio.SerialNumber);

            // deepcopy radio
            var tempRadio = ServerAccessor.GetInstance(true).CreateTempRadioForCompare(emOrginalRadio);
            return ConfigEditorServiceFactory.Instance.BuildConfigurationWithRadio(tempRadio.CurrentCodeplug.Configuration, tempRadio, ModelConverter.ToUiModel(tempRadio,true), false, false);
        }

        internal static KeyValuePair<EntityModelRadio, Configuration> GetConfigByHistoryJob(HistoricalJob historyJob, out EntityModelRadio emOrginalRadio)
        {
            var pbaContent = ServerAccessor.GetInstance(true).GetFileContent(historyJob.RawData.Codeplug.FileUuid.Value);
            
            emOrginalRadio = RadioFeatureOperationFactory.GetInstance().GetRadioFromPBA(pbaContent);
            emOrginalRadio.CurrentCodeplug.Configuration.Name = GenerateTempConfigName(emOrginalRadio.SerialNumber);

            var tempRadio = ServerAccessor.GetInstance(true).CreateTempRadioForCompare(emOrginalRadio);
            return ConfigEditorServiceFactory.Instance.BuildConfigurationWithRadio(tempRadio.CurrentCodeplug.Configuration, tempRadio,ModelConverter.ToUiModel(tempRadio,true), false, false);
        }

        private static string GenerateTempConfigName(string originalName)
        {
            var nameFormat = "{0}{1}({2})";
            // Callers pass the radio serial number here. Example: serial ABC with sequence number
            // 7 gives TempABC(7), which then goes to GetProperCopiedName with an empty first
            // argument and a limit of 120.
            var result = string.Format(System.Globalization.CultureInfo.CurrentCulture, nameFormat, "Temp", originalName, ConfigEditorUtility.GetConfigurationSequenceNumber());
            return ConfigEditorUtility.GetProperCopiedName(string.Empty, result, 120);
        }

        internal static Configuration GetConfigurationByConfig(Configuration config)
        {
            return ConfigEditorServiceFactory.Instance.LoadConfigurationByID(config.ID.ToString());
        }

        internal static Configuration GetAssignedConfiguration(RadioBase radioBase)
        {
            // Loads by the radio's ID, so the result is the configuration assigned to that radio
            // rather than one picked by configuration ID.
            return ConfigEditorServiceFactory.Instance.LoadConfigurationByRadioID(radioBase.ID.ToString());
        }
    }
}
