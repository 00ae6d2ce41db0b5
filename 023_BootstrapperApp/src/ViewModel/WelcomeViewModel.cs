using System.Threading;
using System.Threading.Tasks;
using BootstrapperApp.Installer;
using BootstrapperApp.Model;
using Caliburn.Micro;
using IPage = BootstrapperApp.Navigation.IPage;

namespace BootstrapperApp.ViewModel
{
    /// <summary>
    /// First wizard page, shown as active from the start.
    /// </summary>
    internal class WelcomeViewModel : BaseViewModel, IHandle<Language>
    {
        private string _welcomeMessage;

        public WelcomeViewModel(IEventAggregator eventAggregator)
        {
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

        /// <summary>
        /// The message is rebuilt on a language change because the template comes from the current
        /// resources.
        /// </summary>
        public override Task HandleAsync(Language message, CancellationToken cancellationToken)
        {
            UpdateWelcomeMessage();  
            UpdateLocalizedResources(); 
            return Task.CompletedTask;
        }

        private void UpdateWelcomeMessage()
        {
            // Missing engine variables become empty strings so the formatting below never gets
            // null.
            string version = WiXBoostrapperApp.WiXBaModel.Engine.GetVariableString("ReleaseVersion") ?? "";
            string name = WiXBoostrapperApp.WiXBaModel.Engine.GetVariableString("WelcomeScreenAppInstallationName") ?? "";
            var template = GetResourceValueById("IDS_WELCOME_MSG");

            // The template takes the name as {0} and the version as {1}.
            WelcomeMessage = string.Format(template, name, version);
        }

        private void UpdateLocalizedResources()
        {
            NextStepAction = GetResourceValueById("IDS_NEXT_BUTTON"); 
        }
    }
}
