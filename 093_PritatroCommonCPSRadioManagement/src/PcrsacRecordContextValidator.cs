/*
 * Implements IUIModelValidate with an empty Validate, so models passed here stay unchanged and
 * unchecked.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class PcrsacRecordContextValidator : IUIModelValidate
    {
        public void Validate(UIModelBase uiModel, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
    }
}
