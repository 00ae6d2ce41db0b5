/*
 * Applies one selected configuration to the radios in a SelectConfigurationContext. CanExecute
 * enables the command only for exactly one selected configuration. ExecuteCmd builds an
 * ApplyConfigurationBatchOp from the context's radios and that configuration. RunOperaion then
 * either runs the operation inline or hands it to the base class's batch execution.
 */
using System;
using System.Linq;
using System.Windows;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.Events;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    class ApplyConfigurationCommand : CommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            // Missing arguments disable the command instead of throwing.
            if (paras == null || !paras.Any())
            {
                return false;
            }

            // A wrong argument type gives null here, which also disables the command.
            SelectConfigurationContext context = paras[0] as SelectConfigurationContext;
            if (context == null)
            {
                return false;
            }

            // We don't allow multiple configurations as selection items
            if (context.SelectedConfigurations.Count != 1)
            {
                return false;
            }

            return true;
        }
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            SelectConfigurationContext context = paras[0] as SelectConfigurationContext;
            if (context == null)
            {
                throw new ArgumentNullException();
            }

            // Unlike CanExecute, this throws when the arguments are missing or wrong, or when
            // nothing is selected.
            if (!context.SelectedConfigurations.Any())
            {
                throw new ArgumentNullException();
            }

            // Only the first selected configuration is used. CanExecute already limits the
            // selection to one.
            ApplyConfigurationBatchOp operation = new ApplyConfigurationBatchOp(context.Radios, context.SelectedConfigurations[0], null);
            this.RunOperaion(context, operation);

            return null;
        }

        protected void RunOperaion(SelectConfigurationContext context, ApplyConfigurationBatchOp operation)
        {
            //if it's single radio, run the operation directly, else prompt batch operation dialog
            if (context.IsSingleRadioOperation)
            {
                // A single radio runs DoWork synchronously on the calling thread, with no batch
                // dialog.
                operation.DoWork();
            }
            else
            {
                this.ExecuteBatchOp(operation);
            }
        }

    }
}
