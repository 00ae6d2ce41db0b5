/*
 * Deletes the selected templates after the user confirms, and is enabled only when no radio still
 * references any of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class DeleteTemplatesCommand : CommandBase
    {
        /// <summary>
        /// An empty argument, a non-collection argument, or any item with RadioReferencedCount
        /// above zero disables the command. Each item is cast directly to TemplateBase, so the
        /// collection must hold only templates.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            ICollection selectedTemplates = paras[0] as ICollection;
            if (selectedTemplates == null || selectedTemplates.Count == 0)
            {
                return false;
            }

            foreach (var item in selectedTemplates)
            {
                TemplateBase templateBase = (TemplateBase)item;
                if (templateBase.RadioReferencedCount > 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The reference check from CanExecute is not repeated here. Missing parameters, or a first
        /// argument that is not an IList of TemplateBase, throw instead of returning false.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            var templates = paras[0] as IList<TemplateBase>;
            if (templates == null)
            {
                throw new ArgumentNullException();
            }

            // The dialog receives only the count. If the user declines, the command returns false
            // and creates no batch op.
            var isConfirmationResult = Interaction.ShowDeleteTemplatesConfirmationDialog(templates.Count);
            if (isConfirmationResult)
            {
                var oper = new DeleteTemplateBatchOp(templates);
                ExecuteBatchOp(oper);
                return true;
            }

            return false;
        }
    }
}
