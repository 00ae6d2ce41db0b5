/*
 * A popup view model, exported through MEF, that watches a shared progress context and closes
 * itself once its Rate property reaches 100. The close is queued on the application dispatcher so
 * it runs on the UI thread whatever thread raised the change.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;

using Microsoft.Practices.Prism.Events;

using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    [Export]
    public class SROProgressViewModel : PopoupViewModelBase
    {
        #region Constructor

        [ImportingConstructor]
        public SROProgressViewModel(
            IEventAggregator eventAggregator, SROProgressContext progressContext)
            : base(eventAggregator)
        {
            ProgressContext = progressContext;
            ProgressContext.PropertyChanged += ProgressContext_PropertyChanged;
        }


        #endregion

        #region Properties
        public SROProgressContext ProgressContext { get; private set; }
        #endregion

        #region Event handler
        private void ProgressContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a value equal to 100 closes the popup; a rate that jumps past 100 without
            // hitting it exactly leaves it open.
            if (e.PropertyName == "Rate" && ProgressContext.Rate == 100)
            {
                Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    this.CloseCommand.Execute();
                }));
            }
        }
        #endregion
    }
}
