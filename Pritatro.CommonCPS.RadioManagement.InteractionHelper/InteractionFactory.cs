using System;
using System.Windows;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    /// <summary>
    /// Hands out the one interaction service of the application.
    /// </summary>
    public static class InteractionFactory
    {
        private static IInteraction _instance;

        /// <summary>
        /// Set up by the main view model with its event aggregator.
        /// </summary>
        public static void CreateInstance(IEventAggregator eventAggregator)
        {
            _instance = new Interaction(eventAggregator);
        }

        public static IInteraction GetInstance()
        {
            return _instance ?? (_instance = new Interaction(ServiceLocator.Current.GetInstance<IEventAggregator>()));
        }

        /// <summary>
        /// Runs the interaction on the UI thread and waits for it, so that a dialog can be shown
        /// from a background thread.
        /// </summary>
        public static void InvokeFromBackgroundThread(Action<IInteraction> action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action(GetInstance());
            }
            else
            {
                dispatcher.Invoke(() => action(GetInstance()));
            }
        }
    }
}
