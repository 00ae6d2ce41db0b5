// Stand-in for Prism 4's Microsoft.Practices.Prism.Regions: the region manager, regions, region
// behaviors and navigation types that the program names. A content control given a region name
// becomes a region at once: the default behaviors are attached to it, its first view is shown, and
// navigation shows the region's view of that name. No other control is adapted.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        void RequestNavigate(string regionName, Uri source);

        void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback);
    }

    /// <summary>The program has one region manager, so the regions are kept for all of them.</summary>
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        private static readonly Dictionary<string, ContentControlRegion> Regions = new Dictionary<string, ContentControlRegion>();

        internal static RegionBehaviorFactory DefaultBehaviors { get; set; } = new RegionBehaviorFactory();

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return regionTarget.GetValue(RegionNameProperty) as string;
        }

        private static void OnRegionNameChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            if (!(target is ContentControl host) || !(e.NewValue is string name))
            {
                return;
            }

            var region = new ContentControlRegion(name, host);
            Regions[name] = region;
            foreach (Type behaviorType in DefaultBehaviors.BehaviorTypes)
            {
                var behavior = (IRegionBehavior)ServiceLocator.Current.GetInstance(behaviorType);
                behavior.Region = region;
                behavior.Attach();
            }
        }

        public void RequestNavigate(string regionName, Uri source)
        {
            RequestNavigate(regionName, source, _ => { });
        }

        /// <summary>
        /// Shows the region's view whose type is named by the address (up to any query); the views
        /// or their data contexts that are navigation aware are told.
        /// </summary>
        public void RequestNavigate(string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            var context = new NavigationContext(source);
            string viewName = source.OriginalString.Split('?')[0];
            Regions.TryGetValue(regionName, out ContentControlRegion region);
            object view = region?.Views.FirstOrDefault(v => v.GetType().Name == viewName);
            if (view != null && view != region.Host.Content)
            {
                NavigationAware(region.Host.Content)?.OnNavigatedFrom(context);
                region.Host.Content = view;
                NavigationAware(view)?.OnNavigatedTo(context);
            }

            navigationCallback(new NavigationResult(context, view != null));
        }

        private static INavigationAware NavigationAware(object view)
        {
            return view as INavigationAware ?? (view as FrameworkElement)?.DataContext as INavigationAware;
        }

        private sealed class ContentControlRegion : IRegion, IViewsCollection
        {
            private readonly List<object> _views = new List<object>();

            public ContentControlRegion(string name, ContentControl host)
            {
                Name = name;
                Host = host;
            }

            public string Name { get; }

            public ContentControl Host { get; }

            public IViewsCollection Views => this;

            /// <summary>
            /// The first view added is shown; a shared view still shown by a region made before
            /// under this name (a dialog opened again) is taken from it.
            /// </summary>
            public IRegionManager Add(object view)
            {
                _views.Add(view);
                if (Host.Content == null)
                {
                    if ((view as FrameworkElement)?.Parent is ContentControl previousHost)
                    {
                        previousHost.Content = null;
                    }

                    Host.Content = view;
                }

                return new RegionManager();
            }

            public bool Contains(object value) => _views.Contains(value);

            public IEnumerator<object> GetEnumerator() => _views.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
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

        internal IEnumerable<Type> BehaviorTypes => _behaviors.Values;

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
