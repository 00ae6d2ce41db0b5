/*
 * Shows the progress held in an injected ProgressContext in a popup that closes itself once Rate
 * reaches 100. The constructor subscribes to the context's change notifications and then raises
 * one for Rate, so the bar shows the current value at once. Closing the window cancels the
 * context's token when one is set.
 */
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using System;
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    [Export]
    public class RefreshProgressViewModel : PopoupViewModelBase
    {
        [ImportingConstructor]
        public RefreshProgressViewModel(IEventAggregator eventAggregator, ProgressContext progressContext)
            : base(eventAggregator)
        {
            ProgressContext = progressContext;

            ProgressContext.PropertyChanged += ProgressContext_PropertyChanged;
            // Raising Rate also runs the handler below, so a context that is already at 100
            // schedules the close immediately.
            ProgressContext.InvokeRaisePropertyChanged("Rate"); //Initil progress bar
        }

        public ProgressContext ProgressContext { get; private set; }

        private void ProgressContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Rate")
            {
                if (ProgressContext.Rate == 100)
                {
                    // The close is posted to the dispatcher, so it runs on the UI thread after the
                    // current notification returns.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.CloseCommand.Execute();
                    }));
                }
            }
        }

        protected override void OnWindowClosed()
        {
            base.OnWindowClosed();
            ProgressContext.CancellationToken?.Cancel();
        }

    }
}
