/*
 * Creates license pages: the event aggregator and dialog service come from the factory's
 * constructor, and each call supplies its own license path.
 */
using IDialogService = Bootstrapper.Shared.Services.IDialogService;
using Caliburn.Micro;

namespace BootstrapperApp.ViewModel.Factory
{
    public class LicenseViewModelFactory : ILicenseViewModelFactory
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IDialogService _dialogService;
        public LicenseViewModelFactory(IEventAggregator eventAggregator, IDialogService dialogService)
        {
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }
        public LicenseViewModel Create(string licensePath)
        {
            // Each call builds a fresh view model, which subscribes itself and reads the license
            // file at that moment.
            return new LicenseViewModel(licensePath, _eventAggregator, _dialogService);
        }
    }
}
