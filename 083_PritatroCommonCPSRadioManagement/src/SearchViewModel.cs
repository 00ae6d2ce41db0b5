using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using System.ComponentModel.Composition;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// View Model of Search View
    /// </summary>
    [Export]
    public class SearchViewModel : ViewModelBase
    {
        /// <summary>
        /// Import Constructor
        /// </summary>
        /// <param name="eventAggregator">eventAggregator instance</param>
        [ImportingConstructor]
        public SearchViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            this.SearchCommand = new DelegateCommand<string>(this.Search, this.CanSearch);
        }

        #region Commands
        /// <summary>
        /// Gets SearchCommand property
        /// </summary>
        public DelegateCommand<string> SearchCommand { get; private set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Search the CPS data based on the keywords when the radio module is active.
        /// </summary>
        /// <param name="keywords">Searching key words</param>
        private void Search(string keywords)
        {
            // Searches are ignored unless the radio module is active; the keywords come straight
            // from the text box and may be empty.
            if (RuntimeInfo.ActiveMainModule == "Radio")
            {
                this.ServiceProxy.CommandHandler.FilterCommand.Execute(keywords);
            }
        }

        private bool CanSearch(string keywords)
        {
            // Always enabled, so the search button is never disabled; filtering is gated only by
            // the active module check in Search.
            return true;
        }

        #endregion
    }

}
