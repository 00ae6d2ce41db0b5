/*
 * First wizard page: it builds the welcome text from two bundle variables and a localized
 * template, sets the next-button text, and redoes both whenever a Language message arrives.
 */
using System.Threading;
using System.Threading.Tasks;
using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using Caliburn.Micro;
using IPage = BootstrapperApp.IPage;
using IBootstrapperService = Bootstrapper.Shared.Services.IBootstrapperService;

namespace BootstrapperApp.ViewModel
{
    public class WelcomeViewModel : BaseViewModel, IHandle<Language>
    {
        private readonly IBootstrapperService _bootstrapperService;
        private string _welcomeMessage;

        public WelcomeViewModel(IEventAggregator eventAggregator, IBootstrapperService bootstrapperService)
        {
            _bootstrapperService = bootstrapperService;
            PageName = "Welcome";
            PageId = PageId.Welcome;
            PageState = PageState.Active;

            UpdateWelcomeMessage();
            UpdateLocalizedResources();
            
            eventAggregator.SubscribeOnPublishedThread(this);
        }

        public string WelcomeMessage
        {
            get => _welcomeMessage;
            set
            {
                _welcomeMessage = value;
                OnPropertyChanged(nameof(WelcomeMessage));  
            }
        }

        public override Task HandleAsync(Language message, CancellationToken cancellationToken)
        {
            // Both are read again from the resources in effect when the message arrives.
            UpdateWelcomeMessage();  
            UpdateLocalizedResources(); 
            return Task.CompletedTask;
        }

        private void UpdateWelcomeMessage()
        {
            // A missing variable becomes an empty string, so the message still formats.
            string version = _bootstrapperService.GetVariableString("ReleaseVersion") ?? "";
            string name = _bootstrapperService.GetVariableString("WelcomeScreenAppInstallationName") ?? "";
            var template = GetResourceValueById("IDS_WELCOME_MSG");

            // Placeholder {0} takes the name and {1} the version: a template of Install {0} {1}
            // with name App and version 2.1 gives Install App 2.1; a placeholder index above 1
            // makes string.Format throw.
            WelcomeMessage = string.Format(template, name, version);
        }

        private void UpdateLocalizedResources()
        {
            NextStepAction = GetResourceValueById("IDS_NEXT_BUTTON"); 
        }
    }
}
