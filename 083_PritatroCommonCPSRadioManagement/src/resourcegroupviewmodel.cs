/*
 * Holds the navigation resource list and the current selection, and publishes navigation events
 * when the user picks a resource. The list is loaded lazily on first read. A selection change
 * publishes a focus request and a cancelable navigation request, which subscribers answer through
 * the shared module list. A SelectResourceRequestedEvent selects an item by name without
 * publishing anything.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using CommonResource = Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public class ResourceGroupViewModel : ViewModelBase
    {
        private ObservableCollection<RMResource> _navigationItems;
        private RMResource _selectedNavigationItem;

        public ResourceGroupViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            eventAggregator.GetEvent<SelectResourceRequestedEvent>().Subscribe(OnSelectResourceRequested);
        }

        public ObservableCollection<RMResource> NavigationItems
        {
            get
            {
                if (_navigationItems != null)
                    return _navigationItems;

                // Resources are loaded only for the RM and RA identifiers. For any other
                // identifier the getter returns null and tries again on the next read.
                switch (RuntimeInfo.PACIdentifier)
                {
                    case PACIdentifier.RM:
                    case PACIdentifier.RA:
                        _navigationItems = ServiceProxy.LocalService.LoadRMResources();
                        break;
                }
                return _navigationItems;
            }
            set
            {
                if(value!=_navigationItems)
                {
                    _navigationItems = value;
                    this.RaisePropertyChanged("NavigationItems");
                }
                
            }
        }

        public RMResource SelectedNavigationItem
        {
            get { return _selectedNavigationItem; }
            set
            {
                // Null and the already selected item are ignored, so reselecting the same resource
                // publishes nothing.
                if (value != null && value != _selectedNavigationItem)
                {
                    RMResource tmpResoure = _selectedNavigationItem;

                    _selectedNavigationItem = value;

                    var moduleName = Utility.ConvertResourceNameToModuleName(SelectedNavigationItem.Name);
                    EventAggregator.GetEvent<FocusMainModuleRequestedEvent>().Publish(null);
                    var modules = new System.Collections.Generic.List<string>();
                    if (!string.IsNullOrEmpty(moduleName))
                    {
                        modules.Add(moduleName);
                        // Subscribers get this same list instance, and the check below reads
                        // anything they appended, such as a second entry of Canceled.
                        EventAggregator.GetEvent<NavigateToMainModuleCouldCancelEvent>().Publish(modules);
                    }
                    // On the first selection the new value is stored, but no change notification
                    // is raised.
                    if (tmpResoure == null)
                    {
                        return;
                    }
                    
                    // If navigation was canceled while leaving the HomeSets entry, that entry is
                    // replaced by a new RMResource with the same name. The new entry goes at the
                    // end of the list and becomes the selection instead of the requested value.
                    if(modules.Count>1 && modules[1] == "Canceled" && tmpResoure.Name == CommonResource.Resources.General_HomeSets)
                    {
                        _navigationItems.Remove(tmpResoure);
                        RMResource homesetsResource = new RMResource() { Name = CommonResource.Resources.General_HomeSets };
                        _navigationItems.Add(homesetsResource);
                        _selectedNavigationItem = homesetsResource;

                    }

                    this.RaisePropertyChanged("SelectedNavigationItem");

                }
            }
        }

        private void OnSelectResourceRequested(string resourceName)
        {
            RMResource navItem = NavigationItems.Where(r => r.Name == resourceName).ToList().FirstOrDefault();

            if (navItem != null)
            {
                // Writes the field directly, so no navigation events are published. A name that
                // matches nothing leaves the selection unchanged.
                _selectedNavigationItem = navItem;
                this.RaisePropertyChanged("SelectedNavigationItem");
            }
        }
    }
}
