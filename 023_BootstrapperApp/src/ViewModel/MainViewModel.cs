/*
 * Shell view model for the installer wizard: it builds the page sequence through SequenceProvider,
 * hands that linked list to a NavigationService, and keeps SelectedPage in step with every
 * navigation. Callers must set SequenceProvider and then call Initialize before any page command
 * runs, because the commands use the navigation service that Initialize creates. Next runs the
 * current page's Execute before moving on. Cancel jumps to the last page before requesting
 * cancellation. Language messages rename every page from resources.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using BootstrapperApp.Navigation;
using WixToolset.BootstrapperApplicationApi;
using RelayCommand = Bootstrapper.Shared.RelayCommand;
using Caliburn.Micro;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using ComponentActionState = Bootstrapper.Shared.Enums.ComponentActionState;
using IBootstrapperService = Bootstrapper.Shared.Services.IBootstrapperService;
using IDialogService = Bootstrapper.Shared.Services.IDialogService;
using ILocalizationService = Bootstrapper.Shared.Services.ILocalizationService;

namespace BootstrapperApp.ViewModel
{
    public class MainViewModel : BaseViewModel
    {
        private INavigationService<IPage>? _navigationService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IBootstrapperService _bootstrapperService;
        private readonly ILocalizationService _localizationService;
        private readonly IDialogService _dialogService;
        private IPage _selectedPage;

        private string _windowTitle;
        
        public ICommand SelectPageCommand
        {
            get
            {
                return new RelayCommand.RelayCommand(SelectPage);
            }
        }

        public ICommand NextPageCommand
        {
            get
            {
                return new RelayCommand.RelayCommand(NextPage);
            }
        }

        public ICommand PreviousPageCommand
        {
            get
            {
                return new RelayCommand.RelayCommand(PreviousPage);
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new RelayCommand.RelayCommand(Cancel);
            } 
        }

        public InstallerSequenceProvider? SequenceProvider { get; set; }
        
        /// <summary>
        /// Null until Initialize has created the navigation service.
        /// </summary>
        public IEnumerable<IPage>? Pages => _navigationService?.Pages;

        public IPage SelectedPage
        {
            get
            {
                return _selectedPage;
            }
            set
            {
                _selectedPage = value;
                OnPropertyChanged(nameof(SelectedPage));
                // SelectedPageName is derived from the page, so its change is raised together with
                // the page's.
                OnPropertyChanged(nameof(SelectedPageName));
            }
        }

        /// <summary>
        /// Reads the current page's PageName, which HandleAsync rewrites on a language change.
        /// </summary>
        public string SelectedPageName => _selectedPage.PageName;

        public string WindowTitle
        {
            get => _windowTitle;
            set
            {
                _windowTitle = value;
                OnPropertyChanged(nameof(WindowTitle));
            }
        }
        
        public MainViewModel(IBootstrapperService bootstrapperService, ILocalizationService localizationService, IDialogService dialogService)
        {
            _bootstrapperService = bootstrapperService;
            _localizationService = localizationService;
            _dialogService = dialogService;
            WindowTitle = bootstrapperService.BundleName;
            // Resolved from the service provider because the bootstrapper application creates this
            // view model itself.
            _eventAggregator = App.ServiceProvider.GetRequiredService<IEventAggregator>();
            _eventAggregator.SubscribeOnPublishedThread(this);
        }

        public void Initialize()
        {
            var installerSequenceLinkedList = PrepareInstallerSequence();

            _navigationService = new NavigationService(installerSequenceLinkedList);

            // After a reboot resume the wizard opens on the page whose PageName matches the name
            // of PageId.Installation; when none matches, FirstOrDefault gives null, SelectPage
            // ignores it, and SelectedPage keeps its earlier value.
            if (_bootstrapperService.InitialResumeType == ResumeType.Reboot)
            {
                SelectPage(installerSequenceLinkedList.FirstOrDefault(a =>
                    a.PageName.Equals(PageId.Installation.ToString())));
            } 
            else SelectedPage = _navigationService.CurrentPage;
        }
        
        /// <summary>
        /// Only a Yes answer acts: it logs, moves to the last page in the sequence, and then asks
        /// the engine to cancel; No leaves everything as it was.
        /// </summary>
        public void Cancel(object param)
        {
            var res = _dialogService.ShowMessageBox(GetResourceValueById("IDS_CANCEL_CONFIRMATION"), _bootstrapperService.BundleName, 
                MessageBoxButton.YesNo, MessageBoxImage.Question);
            if(res == MessageBoxResult.Yes)
            {
                _bootstrapperService.Log(LogLevel.Verbose, "Installation canceled by user.");
                SelectedPage = _navigationService.NavigateToPage(_navigationService.Pages.Last());
                _bootstrapperService.RequestCancel();
            }
        }
        
        private void SelectPage(object param)
        {
            // Null or any parameter that is not a page is ignored.
            if (param is not IPage page)
                return;
            SelectedPage = _navigationService.NavigateToPage(page);
        }
        
        private void NextPage(object param)
        {
            // The current page's Execute runs before the sequence advances, so a page such as the
            // system info page can set install variables while it is still current.
            SelectedPage.Execute(param);
            // Blocks on the component list each time Next is pressed, whatever the current page.
            var rmSeverComponent = _bootstrapperService.GetComponentsAsync().Result.FirstOrDefault(
                a => a.Id.Equals("RM_ServerFeature"));
            // Leaving Welcome decides whether Features is shown: it is skipped when the server
            // component exists and is not requested for install or repair.
            if (SelectedPage.PageId is PageId.Welcome)
            {
                // A missing server component fails this pattern and lands in the else branch, so
                // Features is shown; a component requested as Install or Repair also shows
                // Features, and any other requested action skips it.
                if (rmSeverComponent is { RequestedAction: not (ComponentActionState.Install or ComponentActionState.Repair) })
                {
                    var featureToSkip = _navigationService.Pages.FirstOrDefault(a=>a.PageId == PageId.Features);
                    featureToSkip.ShouldBeSkipped = true;
                }
                else
                {
                   var feature = _navigationService.Pages.FirstOrDefault(a=>a.PageId == PageId.Features);
                    if (feature != null) feature.ShouldBeSkipped = false;
                }
            } 
            SelectedPage = _navigationService.GetNextPage(false);
        }

        private void PreviousPage(object param)
        {
            SelectedPage = _navigationService.PreviousPage;
        }

        private LinkedList<IPage> PrepareInstallerSequence()
        {
            // Either of two name fragments in BundleName selects the Cps sequence, for example any
            // bundle name containing Lite; every other name selects DeviceProgrammer.
            InstallerType installerType = _bootstrapperService.BundleName.Contains("MOTOTRBO CPS 2.0") || 
                                          _bootstrapperService.BundleName.Contains("Lite") ? InstallerType.Cps : InstallerType.DeviceProgrammer;

            // A missing provider stops Initialize with an exception before any navigation service
            // exists.
            if (SequenceProvider == null)        
                throw new InvalidOperationException("SequenceProvider not initialized in VM.");
            
            return SequenceProvider.BuildInstallerSequence(installerType);
        }

        public override Task HandleAsync(Language message, CancellationToken cancellationToken)
        {
            // Before Initialize there are no pages, so a language message does nothing.
            if (Pages == null || !Pages.Any())
                return Task.CompletedTask;
            
            foreach (var page in Pages)
            {
                // The resource id is LM_ plus the upper-cased PageId name, so PageId.SystemInfo
                // looks up LM_SYSTEMINFO.
                page.PageName = GetResourceValueById($"LM_{page.PageId.ToString().ToUpper()}");
            }
            
            return Task.CompletedTask;
        }
    }
}
