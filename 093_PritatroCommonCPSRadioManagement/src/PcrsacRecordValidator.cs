/*
 * Validates a SAC record by casting it to PCRManageSystemSACInfo and passing it to the PCR UI
 * validation service from the service container; the event argument is unused.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using System.ComponentModel;

    internal class PcrsacRecordValidator : IUIModelValidate
    {
        public void Validate(UIModelBase sacRecord, PropertyChangedEventArgs e)
        {
            PcruiValidaionService.GetInstance(ServiceContainer.Instance).ValidateSACRecordModel((PCRManageSystemSACInfo)sacRecord);
        }
    }
}
