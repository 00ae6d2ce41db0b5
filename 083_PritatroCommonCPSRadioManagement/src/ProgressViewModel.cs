/*
 * Shows a popup for a progress context and closes it when the context reports a Rate of 100. The
 * constructor subscribes to the context's change notifications and then raises a Rate change
 * itself, so a context already at 100 closes the popup straight away. When the window closes, by
 * any path, Cancel is called on the context's CancellationToken if one is set.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.ComponentModel.Composition;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    [Export]
    public class ProgressViewModel : PopoupViewModelBase
    {
        [ImportingConstructor]
        public ProgressViewModel(IEventAggregator eventAggregator,ProgressContext progressContext):base(eventAggregator)
        {
            ProgressContext = progressContext;
            ProgressContext.PropertyChanged += ProgressContext_PropertyChanged;
            ProgressContext.InvokeRaisePropertyChanged("Rate");
        }
        
        public ProgressContext ProgressContext { get; private set; }

        private void ProgressContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Rate" && ProgressContext.Rate == 100)
            {
                // The close is queued on the application dispatcher, so it runs on the UI thread
                // after this handler returns, whichever thread raised the change.
                Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                    CloseCommand.Execute();
                }));
            }
        }

        protected override void OnWindowClosed()
        {
            base.OnWindowClosed();
            ProgressContext.CancellationToken?.Cancel();
        }

    }
}
