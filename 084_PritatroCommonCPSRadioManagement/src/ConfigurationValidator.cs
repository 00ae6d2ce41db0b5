/*
 * Accepts every property-change notification without checking anything, because Validate has an
 * empty body.
 */
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class ConfigurationValidator : IUIModelValidate
    {
        public void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
        {

        }
    }
}
