using System.ComponentModel;

using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Validator for TemplateValidator
    /// </summary>
    internal class TemplateValidator : IUIModelValidate
    {
        #region IUIModelValidate members

        /// <summary>
        /// Validates the specified object.
        /// </summary>
        /// <param name="uiModel">The object.</param>
        /// <param name="e">The e.</param>
        public void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
        {
            // This uses the shared factory instance and not an injected container. The cast throws
            // for non-template models, and e is ignored.
            ValidationServiceFactory.Instance.UIValidateService.ValidateTemplateModel((TemplateBase)uiModel);
        }

        #endregion
    }
}
