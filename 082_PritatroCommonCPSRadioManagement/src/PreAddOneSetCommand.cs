/*
 * Decides whether a set can be added to a category and starts the add flow. Depending on the
 * context ConfigEditorService prepares, it opens a dialog or runs AddOneSetCommand or
 * AddOneSetWithWeakTypeCommand directly. The abstract members supply the dialogs, and
 * PreAddOneSetCommandWithNotification implements them with Interaction and InteractionFactory. A
 * static list of mandatory set names is fetched on first use and then shared by every instance.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    abstract class PreAddOneSetCommand : CommandBase
    {
        /// <summary>
        /// Filled lazily from the local service on the first check in reduced shareable-set mode,
        /// and shared by every instance. If the service returns null, the fetch is attempted again
        /// on the next check.
        /// </summary>
        private static List<string> mandatorySetsList;

        protected abstract void SelectAndAddSets(AddSetsContext context);
        protected abstract bool ShowChooseSetTypeDialog(SetCategory setCategory, int count, AddSetWithWeakTypeContext chooseTypeContext, string type);
        protected abstract bool ShowReplaceSetWhenAddConfirmationDialog();
        /// <summary>
        /// Preview AddOneSet command status
        /// paras[0]=xSetCategory;  paras[1]=count;
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override bool CanExecute(params object[] paras)
        {
            // The role check runs before argument validation, so a disallowed role returns false
            // even when paras is null.
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed("Set"))
                return false;

            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException("paras");
            }

            // For individual add set, only check the set category.
            // For batch add set, need check whether the set category should be enabled for batch add set.
            SetCategory xSetCategory = (SetCategory)paras[0];
            if (xSetCategory == null)
            {
                return false;
            }

            int count = 1;
            if (paras.Length > 1)
            {
                count = (int)paras[1];
            }
            Console.WriteLine(FormattableString.Invariant($"{nameof(count)}: <{count}>"));

            // In teleport mode with the show-all debug switch on, the command is enabled without
            // asking the service.
            if (xSetCategory.TelePortMode && SetDebugger.IsShowAllSetsInSetMode)
            {
                return true;
            }

            // In reduced shareable-set mode, categories named in the mandatory list cannot be
            // added to. Teleport-mode categories are exempt.
            if (RuntimeInfo.IsReduceShareableSetMode && !xSetCategory.TelePortMode)
            {
                if (mandatorySetsList == null)
                {
                    mandatorySetsList = LocalServiceProxy.GetInstance().LocalService.GetMandatorySetsList();
                }

                if (mandatorySetsList != null && mandatorySetsList.Contains(xSetCategory.Name))
                {
                    return false;
                }
            }

            // The service is asked with no context, so the check is on the category alone.
            return ConfigEditorService.CanAddOneSet(xSetCategory, null);
        }

        /// <summary>
        /// Execution of AddOneSet
        /// paras[0]=xSetCategory;  paras[1]=count;
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException("paras");
            }

            // Arguments by position: 0 category, 1 count (default 1), 2 preferred set type, 4
            // updateActiveSet (default true). Index 4 goes through Convert.ToBoolean, so it
            // accepts a bool or a convertible value such as the string "false".
            SetCategory xSetCateogry = (SetCategory)paras[0];
            int count = 1;
            if (paras.Length > 1)
            {
                count = (int)paras[1];
            }

            string setType = null;
            if (paras.Length > 2)
            {
                setType = (string)paras[2];
            }

            bool updateActiveSet = true;
            if (paras.Length > 4)
            {
                updateActiveSet = Convert.ToBoolean(paras[4]);
            }

            // When a single-instance category has reached its maximum, the user must confirm the
            // replacement. Declining returns false before any context is prepared.
            if (ConfigEditorUtility.IsSetCategorySingleInstanceAndReachedMaxNum(xSetCateogry))
            {
                if (!ShowReplaceSetWhenAddConfirmationDialog())
                {
                    return false;
                }
            }

            // The type of the returned context selects the path. Several weak types open a
            // chooser, exactly one runs the weak-type add directly, and a plain context opens the
            // set selection.
            AddSetsContext context = ConfigEditorService.PreAddOneSet(xSetCateogry);
            if (context != null)
            {
                context.UpdateActiveSet = updateActiveSet;
                if (context is AddSetWithWeakTypeContext)
                {
                    AddSetWithWeakTypeContext weakContext = context as AddSetWithWeakTypeContext;
                    if (weakContext != null && weakContext.SetTypes.Count > 1)
                    {
                        // The preferred type from paras[2] goes to the chooser, and the chooser's
                        // outcome becomes this command's result.
                        return ShowChooseSetTypeDialog(xSetCateogry, count, weakContext, setType);
                    }
                    else if (weakContext != null && weakContext.SetTypes.Count == 1)
                    {
                        weakContext.SetCount = count;
                        // With one type there is nothing to choose, so it is selected
                        // automatically, for example SetTypes {"A"} gives SelectedSetType "A".
                        weakContext.SelectedSetType = weakContext.SetTypes[0];
                        var cmd = new AddOneSetWithWeakTypeCommand();
                        cmd.Execute(weakContext, count);
                        // isHandled is true only if AddOneSetWithWeakTypeCommand finished its add
                        // and notification.
                        return weakContext.isHandled;
                    }
                }
                else
                {
                    SelectAndAddSets(context);
                }
            }
            else
            {
                // Some SetCategorys don't support choosing Set and Add Set.
                // In this situation, their related AddSetsContext is null and we need to create it              
                context = new AddSetsContext()
                {
                    OriginalSetCategory = xSetCateogry
                };
                // AddOneSetCommand takes the count from paras[1], but its ExecuteCmd adds a single
                // set through the service.
                var cmd = new AddOneSetCommand();
                cmd.Execute(context, count);
            }
            return true;
        }
    }

    /// <summary>
    /// Implements the dialog hooks with the shared Interaction helpers and InteractionFactory.
    /// </summary>
    class PreAddOneSetCommandWithNotification : PreAddOneSetCommand
    {
        protected override void SelectAndAddSets(AddSetsContext context)
        {
            Interaction.ShowAddSetsDialog(context);
        }

        protected override bool ShowChooseSetTypeDialog(SetCategory setCategory, int count, AddSetWithWeakTypeContext chooseTypeContext, string type)
        {
            chooseTypeContext.SetCount = count;
            // Cleared before the dialog, so a true left over from an earlier run cannot be
            // returned. It becomes true only if a successful add during the dialog sets it.
            chooseTypeContext.isHandled = false;
            chooseTypeContext.OriginalSetCategory = setCategory;

            Interaction.ShowChooseSetTypeDialog(chooseTypeContext);
            return chooseTypeContext.isHandled;
        }

        protected override bool ShowReplaceSetWhenAddConfirmationDialog()
        {            
            // Returns the user's answer. False makes ExecuteCmd return false without adding.
            return InteractionFactory.GetInstance().ShowReplaceSetWhenAddConfirmationDialog();
        }
    }
}
