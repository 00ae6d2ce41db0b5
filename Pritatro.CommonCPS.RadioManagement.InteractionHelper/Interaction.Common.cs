/*
 * Asks the subscribed view to show the clear-data dialog by publishing the given ClearOldDBContext
 * on the shared event aggregator.
 */
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.InteractionHelper
{
    public partial class Interaction
    {
        public void ShowClearDataDialog(ClearOldDBContext context)
        {
            _eventAggregator.GetEvent<ShowClearDataDialogRequestedEvent>().Publish(context);
        }
    }
}
