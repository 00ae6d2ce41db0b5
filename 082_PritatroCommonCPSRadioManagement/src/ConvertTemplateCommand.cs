using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Provides <see cref="TemplateConversionBatchOp"/> to convert template.
    /// </summary>
    public class ConvertTemplateCommand : CommandBase
    {
        /// <summary>
        /// Determines whether this instance can execute the conversion command.
        /// </summary>
        /// <param name="paras">The parameters.</param>
        /// <returns>True if parameter is valid.</returns>
        public override bool CanExecute(params object[] paras)
        {
            // Paras[0] may be a TemplateConversionContext or a plain IList<TemplateBase>. Any
            // other type counts as no selection.
            if ((paras == null) || !paras.Any())
            {
                return false;
            }

            var selectedTemplates = ChangeParamToTemplatesList(paras);
            if (selectedTemplates == null || !selectedTemplates.Any())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get selectedTemplates from paras
        /// </summary>
        /// <param name="paras">The parameters.</param>
        /// <returns>The selected templates, or null if the first parameter holds none.</returns>
        private static IList<TemplateBase> ChangeParamToTemplatesList(object[] paras)
        {
            // Null is returned for an unknown type. Callers treat null and an empty list the same
            // way.
            IList<TemplateBase> selectedTemplates = null;
            if (paras[0] is TemplateConversionContext)
            {
                selectedTemplates = (paras[0] as TemplateConversionContext).SelectedTemplates;
            }
            else if (paras[0] is IList<TemplateBase>)
            {
                selectedTemplates = paras[0] as IList<TemplateBase>;
            }
            return selectedTemplates;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="paras">The parameters.</param>
        /// <returns>True if success.</returns>
        protected override object ExecuteCmd(params object[] paras)
        {
            // The checks from CanExecute are repeated because ExecuteCmd can be reached without
            // them. Here a failed check throws instead of returning false.
            if ((null == paras) || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            //0.The first parameter is list of radio template need conversion
            var selectedTemplates = ChangeParamToTemplatesList(paras);

            if (selectedTemplates == null || !selectedTemplates.Any())
            {
                throw new ArgumentNullException();
            }

            // set batch operation
            var batchExec = new TemplateConversionBatchOp(selectedTemplates);
            ExecuteBatchOp(batchExec);

            return true;
        }
    }
}
