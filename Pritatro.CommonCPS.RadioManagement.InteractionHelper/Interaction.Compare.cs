/*
 * Asks the docking layout to close the query editor pane by publishing that pane's name on the
 * shared event aggregator.
 */
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    public partial class Interaction
    {
        public void CloseQueryEditor()
        {
            _eventAggregator.GetEvent<CloseDockedPaneRequestedEvent>().Publish(DockPanelNames.QueryEditorView);
        }
    }
}
