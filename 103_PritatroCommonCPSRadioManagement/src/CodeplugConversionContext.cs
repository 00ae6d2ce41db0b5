/*
 * Exposes a list of APX model flash code summaries as a plain settable property; assigning a new
 * list raises no change notification.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels.Interface;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LogUtility;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CodeplugConversionContext : ContextBase
    {
        #region User Config

        public List<APXModelFlashCodeSummary> ApxModelFlashCodeSummaries
        {
            get;
            set;
        }

        #endregion
    }
}
