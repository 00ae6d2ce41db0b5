using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Saves the temporary configuration a compare built (from a job or a read-out) under the name
    /// the user gave; the compare then navigates in the saved configuration, and is not asked to
    /// save it again.
    /// </summary>
    internal class SaveTempConfigurationCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            return paras != null && paras.Any() && paras[0] is SaveTempConfigurationContext context
                && context.CompareCache?.TempOrgConfiguration != null
                && !string.IsNullOrWhiteSpace(context.NewConfigurationName);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var context = (SaveTempConfigurationContext)paras[0];
            CompareCache cache = context.CompareCache;
            ConfigurationViewSummary saved = ServiceContainer.Instance.ConfigurationService.ImportConfiguration(
                Guid.Empty, cache.TempOrgConfiguration, null, context.NewConfigurationName.Trim(), null);
            if (saved != null)
            {
                cache.ConfigID = saved.Uuid.ToString();
                ViewCacheNotifier.NotifyViewCacheAddItems(new List<UIModels.Configuration> { ModelConverter.ToUiModel(saved) });
            }

            cache.TempOrgConfiguration = null;
            context.IsSaved = true;
            return true;
        }
    }
}
