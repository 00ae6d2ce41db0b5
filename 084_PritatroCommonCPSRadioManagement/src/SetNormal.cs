/*
 * SetNormal is the ordinary Set built from a record summary. It changes two inherited properties:
 * ConfigurationCount is withheld for force-load record types, and Alias is the display name from
 * ConfigEditorUtility.
 */
using BL.Core.Interface;
using BL.Utility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using RMCBLL;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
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
                // For force-load record types no count is reported, so the result is null. Without
                // a summary, or for other types, the base count is returned.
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
                // The alias is recomputed on every read from this set, with null passed as the
                // second argument.
                return ConfigEditorUtility.GetDisplayName(this, null);
            }
        }
    }
}
