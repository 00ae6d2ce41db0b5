/*
 * Runs the step where a configuration is chosen. Next is enabled only while the context lists at
 * least one selected configuration, and any change to that list makes the view check Next again.
 * Next closes this popup and then publishes the event that opens the set choice, passing the same
 * context.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.ComponentModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// A view-model for the first step of copying sets from another configuration: Next, once a
    /// configuration is chosen, closes and hands the same context on to the set choice.
    /// </summary>
    public class SelectConfigurationViewModel : PopoupViewModelBase
    {
        public SelectConfigurationViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler, CopySetsFromConfigurationContext context)
            : base(eventAggregator, commandHandler)
        {
            this.CopySetsFromConfigurationContext = context;
            this.NextCommand = new DelegateCommand(this.Next, this.CanNext);
            // Without this subscription, Next would keep whatever availability it had when first
            // checked, because DelegateCommand does not re-check on its own.
            this.CopySetsFromConfigurationContext.PropertyChanged += new PropertyChangedEventHandler(this.Context_PropertyChanged);
        }

        public DelegateCommand NextCommand { get; private set; }

        public CopySetsFromConfigurationContext CopySetsFromConfigurationContext { get; private set; }

        private void Next()
        {
            // The same context object is published, so the set choice step gets the
            // SelectedConfigurations chosen here.
            this.CloseCommand.Execute();
            this.EventAggregator.GetEvent<ShowSelectSetsForCopySetsFromDialogRequestEvent>().Publish(this.CopySetsFromConfigurationContext);
        }

        private bool CanNext()
        {
            var selected = this.CopySetsFromConfigurationContext.SelectedConfigurations;
            // A null list and an empty list both keep Next disabled.
            return selected != null && selected.Count > 0;
        }

        private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // CanNext reads only SelectedConfigurations, so changes to other context properties
            // are ignored.
            if (e.PropertyName == "SelectedConfigurations")
            {
                this.NextCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
