/*
 * Opens exactly one selected template for editing through the shared template service.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class EditTemplateCommand : CommandBase
    {
        /// <summary>
        /// Both checks are needed. The argument must be a non-empty collection and also an IList of
        /// TemplateBase with exactly one item, so selecting two templates disables editing.
        /// </summary>
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 0)
            {
                return false;
            }

            ICollection selectedTemplates = paras[0] as ICollection;
            if (selectedTemplates == null || selectedTemplates.Count == 0)
            {
                return false;
            }

            var templates = paras[0] as IList<TemplateBase>;
            if (templates == null || templates.Count != 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Repeats the CanExecute checks, returning false rather than throwing when they fail.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            ICollection selectedTemplates = paras[0] as ICollection;
            if (selectedTemplates == null || selectedTemplates.Count == 0)
            {
                return false;
            }

            var templates = paras[0] as IList<TemplateBase>;
            if (templates == null || templates.Count != 1)
            {
                return false;
            }

            // Before EditTemplate is called, the operation factory's SaveCodeplugDelegate is set
            // to the Execute method of a new SaveTemplateCommandFromCps. The delegate is not reset
            // afterwards.
            var command = new SaveTemplateCommandFromCps();
            var factory = (ITemplateOperation)RadioFeatureOperationFactory.GetInstance();
            factory.SaveCodeplugDelegate = command.Execute;
            ITemplateService templateService = ServiceContainer.Instance.TemplateService;
            string errorString = string.Empty;
            // Only the first template is edited. Error text reported by the service is rethrown as
            // LegacyCommonException, and on success the command returns null.
            templateService.EditTemplate(templates.FirstOrDefault(), out errorString);
            if (!string.IsNullOrEmpty(errorString))
            {
                throw new LegacyCommonException(errorString);
            }

            return null;
        }
    }
}
