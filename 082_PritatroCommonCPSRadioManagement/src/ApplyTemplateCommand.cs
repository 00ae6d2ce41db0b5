using System;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The command is called when user select “Apply Template” of Template Context Menu to apply a template to radios
    /// </summary>
    class ApplyTemplateCommand : CommandBase
    {
        /// <summary>
        /// Check if the command can be executed.
        /// </summary>
        /// <param name="paras">parameters.</param>
        /// <returns>true if can be executed, false otherwise</returns>
        public override bool CanExecute(params object[] paras)
        {
            // Enabled only with exactly one selected template, which ExecuteCmd reads at index 0.
            if (paras == null || !paras.Any())
            {
                return false;
            }

            var context = paras[0] as SelectTemplateContext;
            if (context == null)
            {
                return false;
            }

            return context.SelectedTemplates.Count == 1;
        }

        /// <summary>
        /// Execute a Radio Management template.
        /// </summary>
        /// <param name="paras">One parameter required. Container for applying Radio Management template..</param>
        /// <returns>null</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // Validate parameters
            if (paras == null || !paras.Any())
            {
                // Unlike CanExecute, bad input throws here instead of being ignored.
                throw new System.ArgumentNullException();
            }

            // Get the radio and template
            var context = paras[0] as SelectTemplateContext;
            if (context == null)
            {
                throw new System.ArgumentNullException();
            }

            var radios = context.Radios;

            var template = context.SelectedTemplates[0];

            // Also rejects an empty radio list; a null Radios collection throws from Any instead.
            if (template == null || !radios.Any())
            {
                throw new System.ArgumentNullException();
            }

            // Runs as a batch operation tagged with the RMC command type over all of the context's
            // radios.
            var op = new ApplyTemplateBatchOp(radios, template.TemplateID, CommandType.RMC);
            this.ExecuteBatchOp(op);
            return null;
        }
    }
}
