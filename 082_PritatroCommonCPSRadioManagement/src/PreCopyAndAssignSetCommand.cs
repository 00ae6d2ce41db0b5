/*
 * Prepares a copy-and-assign of a single set. CanExecute checks the role and the arguments, which
 * must be a SetCategory and a list with exactly one set. It also applies category restrictions
 * before calling ConfigEditorService.CanPreCopyAndAssginSet. ExecuteCmd gets a
 * CopyAndAssignSetContext from the service and adjusts it for force-load categories and for
 * non-shareable multi-instance categories. It then either shows the copy-and-assign dialog with
 * that context or runs CopyAndAssignSetCommand on it directly.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PreCopyAndAssignSetCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            try
            {
                if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed("Set"))
                {
                    return false;
                }

                var result = false;

                if (paras == null || paras.Length != 2 || paras[0] == null || !(paras[0] is SetCategory)
                    || paras[1] == null || !(paras[1] is IList<Set>))
                {
                    return result;
                }

                SetCategory setcContainer = paras[0] as SetCategory;
                var setList = paras[1] as IList<Set>;

                // Exactly one referenced set is required; for example, selecting two sets disables
                // the command.
                if (setList.Count != 1)
                {
                    return result;
                }

                Set referencedSet = setList[0];
                if (referencedSet == null)
                {
                    return result;
                }

                // Non-shareable categories are excluded when they are in teleport mode or allow
                // only a single instance. Shareable categories skip this check.
                if (!setcContainer.IsShareable)
                {
                    if (setcContainer.TelePortMode || ConfigEditorUtility.IsSetCategorySingleInstance(setcContainer))
                    {
                        return false;
                    }
                }

                result = ConfigEditorService.CanPreCopyAndAssginSet(setcContainer, referencedSet);

                return result;
            }
            catch (Exception ex)
            {
                // Any exception during the checks is logged and turns into false.
                Logger.WriteEventEntry(ex, LoggingLevel.Error);
                return false;
            }
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var setcContainer = paras[0] as SetCategory;
            Set referencedSet = (paras[1] as IList<Set>)[0];
            var context = ConfigEditorService.PreCopyAndAssginSetContext(setcContainer, referencedSet);

            if (ConfigEditorUtility.IsForceLoadType(setcContainer))
            {
                // For force-load categories, IsNonForceloadSet is set to false, overriding what
                // the service put in the context.
                context.IsNonForceloadSet = false;
            }

            // Non-shareable categories that allow several instances are limited to the current
            // configuration, with the CopyTopSet option forced.
            if (!setcContainer.IsShareable && !ConfigEditorUtility.IsSetCategorySingleInstance(setcContainer))
            {
                // Only support the copied set be assigned to the top parent.
                context.IsOnlySupportAssignCurrentConfig = true;
                context.Option = CopyAndAssignSetOption.CopyTopSet;
            }

            // PreCopyAndAssginSet decides the route: when it returns true, the dialog is shown
            // with the context. Otherwise, the context as built above goes straight to
            // CopyAndAssignSetCommand.
            if (ConfigEditorService.PreCopyAndAssginSet(setcContainer, referencedSet))
            {
                InteractionFactory.GetInstance().ShowCopyAndAssignSetDialog(context);
            }
            else
            {
                new Command.CopyAndAssignSetCommand().Execute(context);
            }
            // Returns null on both routes.
            return null;
        }
    }
}
