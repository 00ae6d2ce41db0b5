using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    /// <summary>
    /// The set views' data context: holds the result rows selected in the validation and warning
    /// panes (SetValidationResultsView, SetWarningMessagesView).
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        public MainViewModel(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public InvalidResultItem SelectedInvalidResult { get; set; }

        public WarningResultItem SelectedWarningResult { get; set; }
    }
}
