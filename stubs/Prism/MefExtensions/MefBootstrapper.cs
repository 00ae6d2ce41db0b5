// Stand-in for Prism 4's Microsoft.Practices.Prism.MefExtensions.MefBootstrapper.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace Microsoft.Practices.Prism.MefExtensions
{
    /// <summary>
    /// Run builds the MEF catalog and container, puts the event aggregator and region manager in
    /// it, makes the container the service locator, keeps the region behaviors for each new region and
    /// creates the shell.
    /// </summary>
    public abstract class MefBootstrapper
    {
        protected AggregateCatalog AggregateCatalog { get; set; }

        protected CompositionContainer Container { get; set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            AggregateCatalog = new AggregateCatalog();
            ConfigureAggregateCatalog();
            Container = new CompositionContainer(AggregateCatalog);
            Container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
            Container.ComposeExportedValue<IRegionManager>(new RegionManager());
            Container.ComposeExportedValue(Container);
            var locator = new MefServiceLocatorAdapter(Container);
            ServiceLocator.SetLocatorProvider(() => locator);
            RegionManager.DefaultBehaviors = (RegionBehaviorFactory)ConfigureDefaultRegionBehaviors();
            // Run stops once the shell is created, whereas Prism 4's bootstrapper goes on to
            // initialize the shell and the modules; this stub does neither.
            Shell = CreateShell();
        }

        protected virtual void ConfigureAggregateCatalog()
        {
        }

        protected virtual IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            // This factory is returned empty, whereas Prism's own override registers its default
            // region behaviors before returning.
            return new RegionBehaviorFactory();
        }

        protected abstract DependencyObject CreateShell();

        private sealed class MefServiceLocatorAdapter : ServiceLocatorImplBase
        {
            private readonly CompositionContainer _container;

            public MefServiceLocatorAdapter(CompositionContainer container)
            {
                _container = container;
            }

            protected override object DoGetInstance(Type serviceType, string key)
            {
                var export = _container.GetExports(serviceType, null, key).FirstOrDefault();
                if (export == null)
                {
                    throw new ActivationException("No export for " + serviceType + ".");
                }

                return export.Value;
            }

            protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
            {
                return _container.GetExports(serviceType, null, null).Select(e => e.Value);
            }
        }
    }
}
