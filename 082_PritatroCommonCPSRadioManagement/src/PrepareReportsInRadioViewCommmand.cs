/*
 * Opens the reports view for the first radio in the passed list. It first asks the server to check
 * view access on that radio's working configuration. Navigation works by publishing
 * GoToRadioReportsRequestedEvent through the Prism event aggregator, which the service locator
 * supplies.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PrepareReportsInRadioViewCommmand : SimpleCommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new ArgumentNullException();
            }

            var deviceList = paras[0] as ObservableCollection<RadioBase>;
            // Only the first radio is used. An empty list throws ArgumentOutOfRangeException here,
            // and a first item of null throws below.
            var device = deviceList![0];

            if (device is null)
            {
                throw new ArgumentNullException();
            }
            // The access check runs before the event is published, so publishing happens only
            // after the check returns.
            ServerAccessor.GetInstance(true, false).CheckAccessForConfigurationResource(device.WorkingConfigurationUuid.ToString(), "view");

            PrepareReports(device);

            return true;
        }

        private void PrepareReports(RadioBase device)
        {
            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            eventAggregator.GetEvent<GoToRadioReportsRequestedEvent>().Publish(device);
        }
    }
}
