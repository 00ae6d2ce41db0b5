using System.ComponentModel;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.UIValidators
{
    /// <summary>
    /// Validator of the password models (archive, current archive and key-view passwords): a
    /// password that is to be validated must not be empty. A model whose ShouldBeValidated is off
    /// has no error. Whether a confirmation matches is checked by the dialogs.
    /// </summary>
    public class PasswordModelValidator : IUIModelValidate
    {
        public void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
        {
            var model = uiModel as PasswordModel;
            if (model == null)
            {
                return;
            }
            if (e != null && e.PropertyName != "PasswordValue" && e.PropertyName != "ShouldBeValidated")
            {
                return;
            }

            string error = string.Empty;
            if (model.ShouldBeValidated && string.IsNullOrEmpty(model.PasswordValue))
            {
                error = GetInvalidValueMessage(model);
            }
            if (error != model.PasswordValueError)
            {
                model.SetPasswordValueError(error);
            }
        }

        private static string GetInvalidValueMessage(PasswordModel model)
        {
            if (model is CurrentArchivePasswordModel)
            {
                return Resources.Error_InvalidCurrentArchivePasswordValue;
            }
            if (model is ArchivePasswordModel)
            {
                return Resources.Error_InvalidArchivePasswordValue;
            }
            if (model is KeyViewPasswordModel)
            {
                return Resources.Error_InvalidKeyViewPasswordValue;
            }
            return Resources.Error_InvalidPassword;
        }
    }
}
