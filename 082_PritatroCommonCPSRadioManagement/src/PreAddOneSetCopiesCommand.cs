/*
 * Starts adding copies of a single selected set. CanExecute first checks the Radio Central role,
 * then the arguments and the set category's shareable and TelePort state, and finally asks the
 * service; any exception there is logged and disables the command. ExecuteCmd builds an
 * AddSetCopiesContext and either shows the add-copies dialog with it or runs
 * AddOneSetCopiesCommand on it directly.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

using LegacyCustomException = Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class PreAddOneSetCopiesCommand : CommandBase
    {
        /// <summary>
        /// Determines whether this instance can execute the specified paras.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            try
            {
                // Determine the instance in beginning so as to response quickly, so as to imporve user's feeling.
                if (Global.RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed("Set"))
                {
                    return false;
                }
                var result = false;
                // Exactly two arguments are expected: a SetCategory and an IList<Set> holding one
                // non-null set.
                if (paras == null ||
                    paras.Length != 2 ||
                    paras[0] == null ||
                    !(paras[0] is SetCategory) ||
                    paras[1] == null ||
                    !(paras[1] is IList<Set>))
                {
                    return result;
                }
                var setCategory = paras[0] as SetCategory;
                var sets = paras[1] as IList<Set>;
                if (sets.Count != 1)
                {
                    return result;
                }
                var set = sets[0];
                if (set == null)
                {
                    return result;
                }

                // For TelePort. Add only one set copies must be enabled in current if the set is TelePort.
                if (!setCategory.IsShareable && setCategory.TelePortMode)
                {
                    return false;
                }

                // Fix defect: RMC_Model-3838 [regression]System allow U to add new set when add one set copies is processing.
                if (!setCategory.IsShareable && ConfigEditorUtility.IsSetCategorySingleInstance(setCategory))
                {
                    return false;
                }

                // The service has the final say only after all the local checks above have passed.
                result = ConfigEditorService.CanPreAddOneSetCopies(setCategory, set);
                return result;
            }
            catch (Exception ex)
            {
                // An exception is logged and turns into a disabled command rather than propagating
                // to the caller.
                Logger.WriteEventEntry(ex, LoggingLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Executes the CMD.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            var setCategory = paras[0] as SetCategory;
            var set = (paras[1] as IList<Set>)[0];
            // The context is built outside the try block, so failures while building it are not
            // wrapped.
            var context = ConfigEditorService.PreAddOneSetCopiesContext(setCategory, set);
            try
            {
                // When the service asks for user input the dialog receives the context; otherwise
                // the copies are added at once with the context's defaults.
                if (ConfigEditorService.PreAddOneSetCopies(setCategory, set))
                {
                    InteractionHelper.InteractionFactory.GetInstance().ShowAddOneSetCopiesDialog(context);
                }
                else
                {
                    var addCommand = new AddOneSetCopiesCommand();
                    // This goes through the base Execute of AddOneSetCopiesCommand, which
                    // re-checks CanExecute and wraps the work in a BL document action with
                    // rollback.
                    addCommand.Execute(context);
                }
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                // Common exceptions propagate unchanged; all others become an
                // RMCAddOneSetCopiesError exception.
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCustomException.LegacyCommonException(LegacyCustomException.CommonErrorCode.RMCAddOneSetCopiesError, Resources.RMC_Title_AddCopies);
            }
            return null;
        }
    }
}
