/*
 * Produces a rebuilt copy of a UI configuration, or null for null input. It syncs the root set
 * into the configuration and converts the document into a business entity using the original radio
 * information. It then copies the name and comment onto that entity, converts the radio to a UI
 * model, and builds a new configuration from both.
 */
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using System;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class ConfigurationBackup : IConfigurationBackup
    {
        public Configuration Backup(Configuration config)
        {
            if (config == null)
            {
                return null;
            }

            // This runs first, so ToEntity and ConvertDocument below read the configuration as it
            // is after the sync.
            ConfigEditorUtility.SyncRootSetToConfiguration(config);

            // Get original radio COS in order to keep sense consistent
            ConfigurationOriginalRadioInformation originalRadioInformation
                = new ConfigurationOriginalRadioInformation(config.ToEntity());

            // Convert configuration UI model into business layer entity model
            Server.EntityModel.Configuration entityConfig
                = ConfigEditorServiceFactory.Instance.ConvertDocument(config.BLDocument,
                                                                      originalRadioInformation);
            // The name and comment are copied onto the converted entity before the rebuild, so the
            // returned configuration carries them.
            entityConfig.Name = config.Name;
            entityConfig.Comment = config.Comments;

            // Convert radio object into UI model
            RadioBase radioEntity = ModelConverter.ToUiModel(config.Radio, true);

            // Rebuild configuration object
            var buildResult = ConfigEditorServiceFactory.Instance.BuildConfigurationWithRadio(
                entityConfig, config.Radio, radioEntity, false, false);

            return buildResult.Value;
        }
    }
}
