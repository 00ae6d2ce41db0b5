/*
 * Validates a radio system model by casting it to PCRSystem and passing it to the PCR UI
 * validation service taken from the service container; the event argument is unused.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System.ComponentModel;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;

    internal class PcrSystemValidator : IUIModelValidate
    {
        public void Validate(UIModelBase pcrSystem, PropertyChangedEventArgs e)
        {
            PcruiValidaionService.GetInstance(ServiceContainer.Instance).ValidateRadioSystemModel((PCRSystem)pcrSystem);
        }
    }
}
