using BL.Core.Interface;
using BL.Utility;
using EntityModelUtil;
using Pritatro.Common.Event;
using Pritatro.Common.Logging;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Events.Events;
using Pritatro.CommonCPS.RadioManagement.Events.Events.Models;
using Pritatro.CommonCPS.RadioManagement.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.ServiceContracts;
using Pritatro.CommonCPS.Server.ServiceContracts.ConfigurationEditor;
using Pritatro.CommonCPS.Server.ServiceContracts.ConfigurationEditor.DataContract;
using ServiceContracts;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using RMCBLL;
using PCR.ConfigurationEditor.SpecialOperationsScenario;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.Log;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// Ordinary set backed by a stored summary; its alias comes from the display name rules.
    /// </summary>
    public class SetNormal : Set
    {
        public SetNormal(RecordSummary efSetSummary)
            : base(efSetSummary)
        {
           
        }
        public override int? ConfigurationCount
        {
            get
            {
                // Force-load record types report no configuration count rather than a number.
                if (EfSetSummary != null && ConfigEditorUtility.IsForceLoadType(EfSetSummary.RecordType))
                {
                    return null;
                }
                return base.ConfigurationCount;
            }
        }
        public override string Alias
        {
            get
            {
                return ConfigEditorUtility.GetDisplayName(this, null);
            }
        }
    }
}
