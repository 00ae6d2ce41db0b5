/*
 * Opens an existing configuration in the editor. CanExecute needs exactly one argument holding a
 * list of exactly one configuration; it is always false in reduce-shareable-set mode and otherwise
 * defers to the editor service's edit check. ExecuteCmd refuses while the spell-check report runs,
 * checks view access on the configuration, confirms the server still has a set summary for its ID
 * and only then shows the editor.
 */
using Configuration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
#region iDAS added
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
#endregion
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class LoadConfigurationCommand : CommandBase
    {
        #region ICommand Members

        public override bool CanExecute(params Object[] paras)
        {
            if (paras == null || paras.Length != 1)
            {
                return false;
            }

            IList<Configuration> configurations = paras[0] as IList<Configuration>;
            if (configurations == null || configurations.Count != 1)
            {
                return false;
            }

            //iDAS
            if (!RuntimeInfo.IsReduceShareableSetMode)
            {
                // Outside reduce-shareable-set mode, whether this one configuration may be edited
                // is the only remaining condition.
                if (!ConfigEditorService.CanEdit(configurations[0]))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        protected override Object ExecuteCmd(params Object[] paras)
        {
            #region iDAS
            // Returns false after warning the user, so no access check or server lookup happens
            // while the report runs.
            if (SpellCheckReportor.GetInstance().IsRunning)
            {
                Interaction.ShowNotificationDialog(Resources.RMC_Edit_Configuration_Warning_DuringAnalyze, Resources.RMC_Title_Warning);
                return false;
            }
            #endregion

            Pritatro.CommonCPS.RadioManagement.UIModels.Configuration selectedConfiguration = ((IList<Configuration>)paras[0])[0];
            LocalService.CheckAccessForConfigurationResource(selectedConfiguration.ID.ToString(), "view");

            #region iDAS
            // The configuration's ID is turned into a Guid through its string form. A missing
            // summary is treated as the configuration not existing, and a ConfigurationNotFound
            // error is raised.
            var isExistConfiguration = ServerAccessor.GetInstance().GetSetSummary(new Guid(selectedConfiguration.ID.ToString())) != null ? true : false;
            if (!isExistConfiguration)
            {
                throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(CommonErrorCode.ConfigurationNotFound, Resources.Validator_MessageBox_Caption);
            }
            #endregion

            InteractionFactory.GetInstance().ShowConfigurationEditor(selectedConfiguration);
            return true;
        }

        #endregion
    }
}
