/*
 * Renames a stored query group. The new name is written onto the UI model first so the service can
 * validate it there. The old name is restored if validation fails or the update throws. After a
 * successful update the group is read back so the UI model gets the server's new timestamp, and
 * the method returns true; a rejected name returns false.
 */
using QueryGroup = Pritatro.CommonCPS.RadioManagement.UIModels.QueryGroup;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class RenameQueryGroupCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            UIModelBase queryGroup = paras[0] as QueryGroup;
            // Only groups with an ID, meaning ones already stored, can be renamed.
            if (queryGroup == null || !queryGroup.ID.HasValue)
            {
                return false;
            }

            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForResource("DataMining", "write");

            QueryGroup queryGroup = paras[0] as QueryGroup;
            string oldName = queryGroup.Name;
            // If paras[1] is not a string, the name becomes null and is passed to validation as
            // null.
            string newName = paras[1] as string;
            queryGroup.Name = newName;

            IQueryGroupService qgService = ServiceContainer.Instance.QueryGroupService;
            string message;
            // Validation runs on the model that already holds the new name, which is why the name
            // is set before this call.
            if (!qgService.ValidateQueryGroupName(ModelConverter.ToServerModel(queryGroup), out message))
            {
                Interaction.ShowNotificationDialog(message, Resources.Validator_MessageBox_Caption);
                // The old name is put back so the UI does not keep showing a rejected name.
                queryGroup.Name = oldName;
                return false;
            }

            try
            {
                qgService.UpdateQueryGroup(ModelConverter.ToServerModel(queryGroup));
                
                // Update time stamp to refelect the change at UI
                var updatedQG = qgService.GetQueryGroup(queryGroup.ID.Value);
                // Only the timestamp is copied back; the name on the UI model is the one that was
                // sent.
                queryGroup.Timestamp = updatedQG.Timestamp;
            }
            catch
            {
                // Roll back to original group name on error.
                queryGroup.Name = oldName;
                // The name is restored before rethrowing, so the caller still sees the original
                // exception and the UI keeps the old name.
                throw;
            }

            return true;
        }
    }
}
