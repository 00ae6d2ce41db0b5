/*
 * License page: the constructor reads the RTF text once into LicenseContent, the next step stays
 * blocked until IsLicenseAccepted is true, and PrintCommand hands the text to the dialog service.
 * Language messages only refresh the next-button text.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using RelayCommand = Bootstrapper.Shared.RelayCommand;
using BootstrapperApp.Model;
using BootstrapperApp.Handlers.FileHandler;
using IDialogService = Bootstrapper.Shared.Services.IDialogService;
using Caliburn.Micro;

namespace BootstrapperApp.ViewModel
{
    public class LicenseViewModel : BaseViewModel
    {
        private readonly IDialogService _dialogService;
        private bool _isLicenseAccepted;

        public LicenseViewModel(string licenseResourcePath, IEventAggregator eventAggregator,
            IDialogService dialogService)
        {
            PageName = "License";
            PageId = PageId.License;

            eventAggregator.SubscribeOnPublishedThread(this);
            // A relative path is resolved against the process working directory; Path.Combine
            // returns licenseResourcePath unchanged when it is already rooted.
            string licensePath = Path.Combine(Environment.CurrentDirectory, licenseResourcePath);
            LicenseContent = FileHandler.ReadRtfFile(licensePath);
            _dialogService = dialogService;
        }
        
        public ICommand PrintCommand
        {
            get
            {
                return new RelayCommand.RelayCommand(Print);
            }
        }

        /// <summary>
        /// Acceptance is the only condition for leaving this page.
        /// </summary>
        public override bool CanExecute(object? parameter)
        {
            return IsLicenseAccepted;
        }

        public bool IsLicenseAccepted
        {
            get => _isLicenseAccepted;
            set
            {
                _isLicenseAccepted = value;
                OnPropertyChanged(nameof(IsLicenseAccepted));
                // CanGoFurther is raised as well, so anything bound to it rereads its value when
                // acceptance changes.
                OnPropertyChanged(nameof(CanGoFurther));
            }
        }
        
        public string LicenseContent { get; set; }

        private void Print(object param)
        {
            // Prints whatever LicenseContent holds at the time of the call.
            _dialogService.ShowPrintDialog(LicenseContent);
        }

        public override Task HandleAsync(Language message, CancellationToken cancellationToken)
        {
            NextStepAction = GetResourceValueById("IDS_NEXT_BUTTON");
            return Task.CompletedTask;
        }
    }
}
