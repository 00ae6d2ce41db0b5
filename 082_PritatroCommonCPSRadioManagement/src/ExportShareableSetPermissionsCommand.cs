/*
 * Exports the shareable-set permissions grid to a file through ExportGridToFileCommandBase.
 * Enabling is left to the base class; execution adds a modify-access check before the base export
 * runs.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ExportShareableSetPermissionsCommand : ExportGridToFileCommandBase<ShareableSetPermission> 
    {
        public override bool CanExecute(params object[] paras)
        {
            return base.CanExecute(paras);
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            this.LocalService.CheckAccessForShareableSetResource("ShareableSetPermissions", "modify");
            return base.ExecuteCmd(paras);
        }

        /// <summary>
        /// Supplies the grid layout that the base export reads, taken from Interaction.
        /// </summary>
        protected override RMDataGridInfo GetDataGridInfo()
        {
            return Interaction.GetDataGridInfoForShareableSetPermissions();
        }
    }
}
