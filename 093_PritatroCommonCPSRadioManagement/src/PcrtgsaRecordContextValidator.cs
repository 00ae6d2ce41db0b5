/*
 * Implements the model validation interface with a Validate method that ignores both arguments and
 * changes nothing on the model.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System.ComponentModel;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;

    public class PcrtgsaRecordContextValidator : IUIModelValidate
    {
        public void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
        {
        }
    }
}
