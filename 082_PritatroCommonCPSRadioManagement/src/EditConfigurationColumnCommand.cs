/*
 * Applies an edit to one field of a configuration and copies the server's updated view back into
 * the existing UI object. ExecuteCmd takes (Configuration, property name, new value) and checks
 * modify access for the configuration. It then asks ConfigEditorService to validate the edit and
 * produce the fields to update and the target summary. Those go to the configuration service, and
 * the returned summary is converted with ModelConverter and copied into the original
 * Configuration, which is returned.
 */
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.Converters;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class EditConfigurationColumnCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            CheckParameters(paras);
            ConfigurationViewSummary aavailableConfigurationSummary = null;
            var config = paras[0] as Configuration;
            var propertyName = paras[1] as string;
            var newValue = paras[2] as string;

            // Access is checked before any validation or server call.
            LocalService.CheckAccessForConfigurationResource(config.ID.ToString(), "modify");
            {
                IList<KeyValuePair<ConfigurationFieldType, object>> updatedFields;
                ConfigurationViewSummary configToBeUpdated;
                CommonException exception;

                // The server is called only when validation succeeds. Its result replaces the null
                // summary.
                if (ConfigEditorService.ValidateWhenEditConfigurationColumn(config, newValue, propertyName, out updatedFields, out configToBeUpdated, out exception))
                {
                    aavailableConfigurationSummary = ServiceContainer.Instance.ConfigurationService.EditConfigurationFields(configToBeUpdated, updatedFields);
                }

                // A validation exception or a missing summary ends the edit here, before the UI
                // object is changed.
                if (exception != null || aavailableConfigurationSummary == null)
                {
                    throw exception;
                }

                //REACT TO UI model
                var newUiConfig = Pritatro.CommonCPS.RadioManagement.LocalService.ModelConverter.ToUiModel(aavailableConfigurationSummary);

                // Copy the config properties to pre config
                config.CopyFrom(newUiConfig);

                // The same instance that was passed in is returned, updated in place, so callers
                // holding it see the new values.
                return config;
            }
        }

        /// <summary>
        /// Requires three non-null arguments, and the second must be a non-empty string. The third
        /// argument is only checked for null, so an empty new value is accepted.
        /// </summary>
        public void CheckParameters(params object[] paras)
        {
            if (paras == null || paras.Length != 3 || paras[0] == null || paras[1] == null || paras[2] == null)
            {
                throw new ArgumentNullException("paras");
            }

            if (paras[0] == null || string.IsNullOrEmpty(paras[1] as string))
            {
                throw new ArgumentNullException("paras");
            }
        }
    }
}
