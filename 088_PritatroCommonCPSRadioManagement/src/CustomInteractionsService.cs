using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pritatro.CommonCPS.RadioManagement.Events;

namespace Pritatro.CommonCPS.RadioManagement.CPSCore
{
    /// <summary>
    /// Shows the shell's dialogs: each interaction request of the main view model, of the
    /// configuration editor's view model and of the pre-shared key manager's opens a modal window holding the view named after the
    /// request's view model (PasswordViewModel shows PasswordView), the reports request the reports
    /// view of the reports view model, or the notification's text when
    /// the context is no view model or has no such view. A popup's close
    /// request closes its window, and the closing is published with the view's name. Confirmations
    /// asked through the interaction helper are answered with Yes or No.
    /// </summary>
    [Export]
    public class CustomInteractionsService
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly List<Window> _windows = new List<Window>();
        private readonly CpsMainViewModel _mainViewModel;
        private readonly ConfigurationEditor.ReportsViewModel _reportsViewModel;

        /// <param name="reportsViewModel">Made first, so that it subscribes to the reports request
        /// before the main view model, whose modal window the request opens, and its radio's reports
        /// are loaded when the window shows.</param>
        [ImportingConstructor]
        public CustomInteractionsService(ConfigurationEditor.ReportsViewModel reportsViewModel, IEventAggregator eventAggregator,
            CpsMainViewModel mainViewModel, ConfigurationEditor.ConfigEditorViewModel configEditorViewModel, PreSharedKey.MainViewModel preSharedKeyManager)
        {
            _eventAggregator = eventAggregator;
            _mainViewModel = mainViewModel;
            _reportsViewModel = reportsViewModel;
            foreach (var viewModel in new object[] { mainViewModel, configEditorViewModel, preSharedKeyManager })
            foreach (var property in viewModel.GetType().GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(InteractionRequest<>)))
            {
                property.PropertyType.GetEvent("Raised").AddEventHandler(property.GetValue(viewModel),
                    new EventHandler<InteractionRequestedEventArgs>(OnInteractionRequested));
            }

            eventAggregator.GetEvent<ClosePopupWindowRequestedEvent>().Subscribe(OnClosePopupWindowRequested);
            eventAggregator.GetEvent<ShowConfirmationDialogRequestedEvent>().Subscribe(OnConfirmationRequested);
        }

        private void OnInteractionRequested(object sender, InteractionRequestedEventArgs e)
        {
            Notification notification = e.Context;
            Type modelType = notification.GetType();
            bool isViewModel = modelType.Name.EndsWith("ViewModel", StringComparison.Ordinal);
            string viewName = isViewModel ? modelType.Name.Substring(0, modelType.Name.Length - "Model".Length) : modelType.Name;
            Type viewType = isViewModel ? modelType.Assembly.GetType(modelType.Namespace + "." + viewName) : null;
            Window owner = Application.Current?.MainWindow;
            var window = new Window
            {
                Title = notification.Title,
                Content = sender == _mainViewModel.ShowCpsReportsWindowRequest
                    ? new ConfigurationEditor.ReportsView { DataContext = _reportsViewModel }
                    : viewType != null ? Activator.CreateInstance(viewType) : notification.Content,
                DataContext = notification,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ShowInTaskbar = false,
                // A window can own another only once it has been shown.
                Owner = owner != null && owner.IsVisible ? owner : null
            };
            if (notification is IPopupWindowActionAware popup)
            {
                popup.Window = window;
                popup.Notification = notification;
            }

            window.Closed += (s, a) =>
            {
                _windows.Remove(window);
                _eventAggregator.GetEvent<PopupWindowClosedEvent>().Publish(viewName);
                e.Callback();
            };
            _windows.Add(window);
            window.ShowDialog();
        }

        /// <param name="viewModelName">The popup view model's type name, without generic arguments.</param>
        private void OnClosePopupWindowRequested(string viewModelName)
        {
            _windows.LastOrDefault(w => w.DataContext.GetType().Name.Split('`')[0] == viewModelName)?.Close();
        }

        private void OnConfirmationRequested(Confirmation confirmation)
        {
            confirmation.Confirmed = MessageBox.Show(confirmation.Content as string, confirmation.Title,
                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }
    }
}
