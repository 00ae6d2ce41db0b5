using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Validator attached to a UI model (UIModelBase.Validator). It runs on every property
    /// change of the model, and with a null argument for the whole record.
    /// </summary>
    public interface IUIModelValidate
    {
        void Validate(UIModelBase uiModel, PropertyChangedEventArgs e);
    }
}
