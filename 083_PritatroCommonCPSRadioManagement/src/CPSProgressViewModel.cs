/*
 * Drives a progress popup bound to a CpsProgressContext. The constructor copies the context's
 * title, asks the context to raise change notices for Rate and Description, and subscribes to its
 * PropertyChanged and ProgressCompleted events. A completion that requests auto-close shuts the
 * popup through CloseCommand. On Close, if the hide box is ticked, the popup saves one
 * DialogVisibility entry that turns this operation's dialog off, passing the visibility snapshot
 * read at construction.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Exported for MEF composition; the ImportingConstructor below receives the event aggregator,
    /// command handler and progress context from the container.
    /// </summary>
    [Export]
    public class CpsProgressViewModel : PopoupViewModelBase
    {                        
        /// <summary>
        /// Read once in the constructor and passed unchanged as the second argument whenever Close
        /// saves the hide choice.
        /// </summary>
        private readonly IEnumerable<DialogVisibility> initDialogVisiblity;
     
        [ImportingConstructor]
        public CpsProgressViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler,
            CpsProgressContext progressContext)
            : base(eventAggregator, commandHandler)
        {
            this.ProgressContext = progressContext;
            ProgressContext.InvokeRaisePropertyChanged("Rate");
            this.ProgressContext.InvokeRaisePropertyChanged("Description");
            this.Title = ProgressContext.Title;
            this.ProgressContext.PropertyChanged += CpsProgressContext_PropertyChanged;
            this.ProgressContext.ProgressCompleted += CpsProgressContext_ProgressCompleted;
            this.initDialogVisiblity = DialogVisibility.GetDialogVisibilitiesSetting();
        }

        /// <summary>
        /// With autoClose false the popup stays open until the user closes it.
        /// </summary>
        private void CpsProgressContext_ProgressCompleted(bool autoClose)
        {
            if(autoClose)
            {
                this.CloseCommand.Execute();            
            }
        }

        public CpsProgressContext ProgressContext { get; set; }

        private void CpsProgressContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;
            if (propertyName.Equals("ExceptionMessage"))
            {
                return;   
            }
        }

        protected override void Close()
        {
            base.Close();
            // Runs only after base.Close(), and only when the hide option was ticked; otherwise
            // closing changes no settings.
            if (this.ProgressContext.HideDialogChecked)
            {
                var dialogVisibilities = new List<DialogVisibility>
                {
                    new DialogVisibility
                    {
                        Operation = this.ProgressContext.Operation,
                        Show = false
                    }
                };

                // The command's result is cast to bool, and the context's error text is cleared
                // only on true, so a false result keeps any earlier message.
                if ((bool)this.CommandHandler.ChangeShowDialogCommand.Execute(dialogVisibilities, this.initDialogVisiblity))
                {
                    this.ProgressContext.ExceptionMessage = string.Empty;
                }
            }         
        }
    }
}
