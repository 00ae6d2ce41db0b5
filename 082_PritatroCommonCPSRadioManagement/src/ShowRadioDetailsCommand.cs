/*
 * Opens the details view for the first radio in the passed list by publishing
 * GoToRadioDetailsRequestedEvent through the Prism event aggregator. It makes no server access
 * check first.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class ShowRadioDetailsCommand : SimpleCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            var deviceList = paras[0] as ObservableCollection<RadioBase>;
            // Only the first radio is used, and an empty list throws ArgumentOutOfRangeException.
            var  device = deviceList![0];

            if (device is null)
            {
                throw new ArgumentNullException();
            }

            ShowRadioDetails(device);

            return true;
        }

        private void ShowRadioDetails(RadioBase device)
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            eventAggregator.GetEvent<GoToRadioDetailsRequestedEvent>().Publish(device);
        }
    }
}
