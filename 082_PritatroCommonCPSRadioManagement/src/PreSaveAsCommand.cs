/*
 * Decides whether a set can be saved as a copy and, when it can, opens the save-as dialog for it.
 * CanExecute and ExecuteCmd both work on the top-level set of the set passed in, not on that set
 * itself. ExecuteCmd fills a SaveAsSetContext with the reference set, a proposed copy name and the
 * options. It then hands the context to a dialog chosen by the set's teleport mode and reads the
 * outcome back from that same context.
 */
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PreSaveAsCommand : CommandBase
    {
        /// <summary>
        /// To check whether the command can be executed.
        /// </summary>
        /// <param name="paras">The parameters for the command.</param>
        /// <returns><value>True</value> if execution condition is satisfied.</returns>
        public override bool CanExecute(params object[] paras)
        {
            try
            {
                # region check common condition
                // This check runs before the parameters are looked at, so a disallowed role
                // disables the command whatever was passed.
                if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed())
                {
                    return false;
                }

                if (paras == null || paras.Length != 1)
                {
                    return false;
                }
                Set set = paras[0] as Set;
                // Every check below applies to the top-level set, and the null test covers the
                // result of this call.
                set = set.GetTopLevelSet();
                if (set == null)
                {
                    return false;
                }
                # endregion

                if (!set.IsNormalSetType())
                {
                    return false;
                }

                if (!set.IsEditable)
                {
                    return false;
                }

                RelationShipType topLevelSetSourceType = ConfigEditorUtility.GetSetRelationShipType(set.SetType);
                // Only sets whose type maps to an embedded or owned relationship qualify; any
                // other relationship type disables the command.
                if (topLevelSetSourceType != RelationShipType.EMBEDDED && topLevelSetSourceType != RelationShipType.OWN)
                {
                    return false;
                }

                // Unsaved sets and sets without a BLRecord are excluded.
                if (set.IsNew)
                {
                    return false;
                }

                if (set.BLRecord == null)
                {
                    return false;
                }

                if (set.Parent == null)
                {
                    return false;
                }
                // The parent must be a shareable set category.
                if (!(set.Parent as SetCategory).IsShareable)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception during the checks is logged, and the command is reported as not
                // executable instead of the exception propagating.
                Logger.WriteEventEntry(e, LoggingLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// To execute the command.
        /// </summary>
        /// <param name="paras">The parameters for the command.</param>
        /// <returns>Execut command result.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            var refSet = (paras[0] as Set).GetTopLevelSet();
            var context = new SaveAsSetContext();
            var setSequenceNumber = ConfigEditorUtility.GetSetSequenceNumber(refSet.SetType);
            context.ReferencedSet = refSet;
            // The suffix is a dash, the copy title resource and the set type's sequence number; if
            // that resource held "Copy" and the sequence number were 2, the suffix would be
            // "-Copy2".
            string suffix = string.Format(
                                            CultureInfo.CurrentCulture,
                                            "-{0}{1}",
                                            Resources.RMC_Title_Copy,
                                            setSequenceNumber);

            // GetProperCopiedName combines the original name with this suffix and is given 120 as
            // its limit.
            context.Name = ConfigEditorUtility.GetProperCopiedName(refSet.Name, suffix, 120);

            context.Option = SaveAsSetOption.NewOne;
            // Categories of force-load type turn off the all option, which leaves NewOne as the
            // preset choice.
            if ((refSet.Parent as SetCategory).IsForceLoadType())
            {
                context.IsSupportAllOption = false;
            }
            // Teleport-mode sets get their own dialog, and the access permission check runs only
            // on the configuration dialog path.
            if (refSet.TelePortMode)
            {
                InteractionFactory.GetInstance().ShowTelePortSaveAsSetDialog(context);
            }
            else
            {
                //RMCLI-332
                LocalService.CheckRMClientUserAccessPermission();
                InteractionFactory.GetInstance().ShowConfigurationSaveAsSetDialog(context);
            }
            // The dialog reports cancellation through the shared context, so true means the user
            // went ahead.
            return !context.IsCancelled;
        }
    }
}
