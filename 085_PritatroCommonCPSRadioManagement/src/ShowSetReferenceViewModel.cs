/*
 * Backs the popup that shows set references, holding the ShowSetReferenceContext passed in at
 * construction. The proceed command marks the context as confirmed and then closes the popup, so
 * the confirmation stays on that context after closing. Its can-execute check always returns true.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    public class ShowSetReferenceViewModel : PopoupViewModelBase
    {
        public ShowSetReferenceViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, ShowSetReferenceContext showRelatedSetsContext)
            : base(eventAggregator, commandHandler)
        {
            ShowSetReferenceContext = showRelatedSetsContext;
            ProceedAnywayCommand = new DelegateCommand(ProceedAnyway, CanProceedAnyway);
        }

        public ShowSetReferenceContext ShowSetReferenceContext { get; set; }

        public DelegateCommand ProceedAnywayCommand { get; private set; }
        
        private void ProceedAnyway()
        {         
            // Confirmation is recorded on the context before closing, so it is already set when
            // CloseCommand runs.
            ShowSetReferenceContext.IsConfirmed = true;
            
            CloseCommand.Execute();
        }

        /// <summary>
        /// With this always returning true, the proceed button is never disabled by the command.
        /// </summary>
        private bool CanProceedAnyway()
        {
            return true;
        }
    }
}
