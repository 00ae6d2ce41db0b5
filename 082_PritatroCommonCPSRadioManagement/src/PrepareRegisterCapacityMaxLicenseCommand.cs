/*
 * Builds a fresh RegisterCapacityMaxLicenseContext with empty device collections, an empty EID
 * history and EID string, no selection-change source, and the group tree taken from the shared
 * group service. It then selects the group named by the LastGroup user setting and passes the
 * context to the registration dialog. The command returns null in every case.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.BatchOp;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    /// <summary>
    /// Class --> PrepareRegisterCapacityMaxLicenseCommand
    /// </summary>
    internal class PrepareRegisterCapacityMaxLicenseCommand : CommandBase
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">Parameters</param>
        /// <returns>Always null.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            RegisterCapacityMaxLicenseContext context = new RegisterCapacityMaxLicenseContext
            {
                AvailableDevices = new ObservableCollection<RadioBase>(),
                EIDHistory = new List<string>(),
                EIDString = string.Empty,
                SelectChangeSource = null,
                SelectedDevices = new ObservableCollection<RadioBase>(),
                Groups = ServiceContainer.Instance.GroupService.GetGroupsTree()
            };
            // SelectedGroup is looked up from the LastGroup user setting, so the dialog opens on
            // the group that setting names.
            context.SelectedGroup = ServiceContainer.Instance.GroupService.FindGroup(UserConfig.Settings.LastGroup);
            Interaction.ShowRegistCapacityMaxLicenseDialog(context);

            return null;
        }
    }
}
