/*
 * View model for a popup that offers either license registration or a firmware update, chosen by
 * flags in a ValidatingLicenseAndFwContext, and records the user's confirmation back into that
 * context.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class ValidatingLicenseAndFwViewModel : PopoupViewModelBase
    {
        public ValidatingLicenseAndFwViewModel(IEventAggregator eventAggregator, ValidatingLicenseAndFwContext context)
            : base(eventAggregator)
        {
            ValidatingLicenseAndFwContext = context;
            SaveCommand = new DelegateCommand(Save);
        }

        public ValidatingLicenseAndFwContext ValidatingLicenseAndFwContext { get; private set; }

        public bool IsRegisterLicenseOptionVisible
        {
            get { return ValidatingLicenseAndFwContext.NeedRegisterLicense; }
        }

        public bool IsUpdateFwOptionVisible
        {
            // The update option is hidden whenever registration is needed, so at most one option
            // shows; when both flags are true, only registration appears.
            get { return ValidatingLicenseAndFwContext.NeedUpdateFw && !ValidatingLicenseAndFwContext.NeedRegisterLicense; }
        }

        public DelegateCommand SaveCommand { get; private set; }

        private void Save()
        {
            // IsConfirmed is set before closing so that code reading the context afterwards sees
            // the confirmation; closing without Save leaves it unchanged.
            ValidatingLicenseAndFwContext.IsConfirmed = true;
            CloseCommand.Execute();
        }
        
    }
}
