// Stand-in for Prism 4's Microsoft.Practices.Prism.Regions: the region manager, regions, region
// behaviors and navigation types that the program names. Plain: no region adapters are built, so
// no region exists and a navigation request reports that it did not navigate.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        void RequestNavigate(string regionName, Uri source);

        void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback);
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), null);

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return regionTarget.GetValue(RegionNameProperty) as string;
        }

        public void RequestNavigate(string regionName, Uri source)
        {
            RequestNavigate(regionName, source, _ => { });
        }

        public void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            navigationCallback(new NavigationResult(new NavigationContext(source), false));
        }
    }

    public interface IRegion
    {
        string Name { get; }

        IViewsCollection Views { get; }

        IRegionManager Add(object view);
    }

    public interface IViewsCollection : IEnumerable<object>
    {
        bool Contains(object value);
    }

    public interface IRegionBehavior
    {
        IRegion Region { get; set; }

        void Attach();
    }

    public abstract class RegionBehavior : IRegionBehavior
    {
        public IRegion Region { get; set; }

        public void Attach()
        {
            OnAttach();
        }

        protected abstract void OnAttach();
    }

    public interface IRegionBehaviorFactory
    {
        bool AddIfMissing(string behaviorKey, Type behaviorType);
    }

    /// <summary>The behavior types registered by key, for each new region.</summary>
    public class RegionBehaviorFactory : IRegionBehaviorFactory
    {
        private readonly Dictionary<string, Type> _behaviors = new Dictionary<string, Type>();

        public bool AddIfMissing(string behaviorKey, Type behaviorType)
        {
            if (_behaviors.ContainsKey(behaviorKey))
            {
                return false;
            }

            _behaviors.Add(behaviorKey, behaviorType);
            return true;
        }
    }

    /// <summary>A view or view model told of navigation to and from it.</summary>
    public interface INavigationAware
    {
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public class NavigationContext
    {
        public NavigationContext(Uri uri)
        {
            Uri = uri;
            Parameters = new UriQuery();
        }

        public Uri Uri { get; }

        public UriQuery Parameters { get; }
    }

    public class NavigationResult
    {
        public NavigationResult(NavigationContext context, bool? result)
        {
            Context = context;
            Result = result;
        }

        public NavigationContext Context { get; }

        public bool? Result { get; }

        public Exception Error { get; }
    }

    /// <summary>The query parameters of a navigation.</summary>
    public class UriQuery
    {
        private readonly Dictionary<string, string> _entries = new Dictionary<string, string>();

        public string this[string key]
        {
            get
            {
                string value;
                return _entries.TryGetValue(key, out value) ? value : null;
            }
        }

        public void Add(string name, string value)
        {
            _entries.Add(name, value);
        }
    }
}
