/*
 * Builds the pair of validation services used by the radio management code. Both properties are
 * filled with the PCR implementations only when the running application identifies as PCR;
 * otherwise both stay null. Instance and Create each return a new factory, so no factory is shared
 * between calls.
 */
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class ValidationServiceFactory : IValidationServiceFactory
    {

        private ValidationServiceFactory()
            : this(ServiceContainer.Instance, new ServerAccessorProvider())
        {
        }

        private ValidationServiceFactory(IServiceContainer serviceContainer, IServerAccessorProvider serverAccessorProvider)
        {
            if (Pritatro.CommonCPS.RadioManagement.Global.RuntimeInfo.PACIdentifier == RadioManagement.Global.PACIdentifier.PCR)
            {
                UIValidateService = PcruiValidaionService.GetInstance(serviceContainer);
                RadioValidationService = new PCR.PcrRadioValidationService(serviceContainer, serverAccessorProvider);
            }
        }
        
        /// <summary>
        /// Uses ServiceContainer.Instance and a new ServerAccessorProvider as its dependencies.
        /// </summary>
        public static ValidationServiceFactory Instance
        {
            get
            {
                return new ValidationServiceFactory();
            }
        }

        public static ValidationServiceFactory Create(IServiceContainer serviceContainer, IServerAccessorProvider serverAccessorProvider)
        {
            return new ValidationServiceFactory(serviceContainer, serverAccessorProvider);
        }

        public IValidationUiServiceBase UIValidateService { get; private set; }
        public IRadioValidationService RadioValidationService { get; private set; }
    }
}
