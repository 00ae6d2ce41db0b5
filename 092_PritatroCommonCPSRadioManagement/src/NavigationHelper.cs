/*
 * Turns view and module names into navigation events on the shared event aggregator. Every Go
 * overload ends in the four-argument version. That version builds an optional query string and,
 * inside a WaitCursor scope, asks for focus on the main module and then publishes module and view
 * navigation requests. ContainerViewModelBase handles the view requests. Two further methods
 * publish updates to the navigation path.
 */
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Events;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    public static class NavigationHelper
    {
        private static readonly IEventAggregator eventAggregator;

        static NavigationHelper()
        {
            // Resolved once, on first use of the class, so the service locator must be set up
            // before any NavigationHelper call.
            eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        }

        public static void AppendInfoToNavigationPath(string info)
        {
            // Queued on the UI dispatcher and published later, possibly after this method returns.
            Application.Current.Dispatcher.BeginInvoke(new Action(()=>{
                eventAggregator.GetEvent<AppendInfoToNavigationPathRequestedEvent>().Publish(info);
            }));
        }
        public static void Go(string viewName)
        {
            Go(string.Empty, viewName);
        }

        public static void Go(string moduleName, string viewName)
        {
            Go(moduleName, viewName, null);
        }

        public static void Go(string viewName, List<string> parameters)
        {
            Go(string.Empty, viewName, parameters);
        }

        public static void Go(string moduleName, string viewName, List<string> parameters)
        {
            string sParameters = string.Empty;
            if (parameters != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string p in parameters)
                {
                    sb.Append("&");
                    sb.Append(p);
                }
                // For ["RadioId=12", "Mode=1"] the builder holds "&RadioId=12&Mode=1", and cutting
                // the first '&' gives "?RadioId=12&Mode=1"; an empty list gives "?" alone, and
                // null gives no suffix.
                sParameters = "?" + (sb.Length > 0 ? sb.ToString(1, sb.Length - 1) : string.Empty);
            }

            using (new WaitCursor())
            {
                // always focus on the main module and clean up its region regardless to boost the navigation performance.
                eventAggregator.GetEvent<FocusMainModuleRequestedEvent>().Publish(null);

                // the newModuleRegion will be navigated to when NavigateToMainModuleRequestedEvent is invoked. (R_Home, R_ProgramRadio, ConfigurationEditor...)
                if (!string.IsNullOrEmpty(moduleName))
                {
                    // Module and view requests carry the same parameter suffix, and the module
                    // request is published first.
                    eventAggregator.GetEvent<NavigateToMainModuleRequestedEvent>().Publish(moduleName + sParameters);
                }

                // the newViewRegion in the current module will be navigated to when NavigateToViewRequestedEvent is invoked. (R_RadiosView, R_CodeplugsView...)
                if (!string.IsNullOrEmpty(viewName))
                {
                    eventAggregator.GetEvent<NavigateToViewRequestedEvent>().Publish(viewName + sParameters);
                }
            }
        }

        public static void UpdateNavigationPath(List<KeyValuePair<string, string>> pathSections)
        {
            eventAggregator.GetEvent<UpdateNavigationPathRequestedEvent>().Publish(pathSections);
        }
    }
}
