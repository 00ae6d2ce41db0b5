/*
 * Drives navigation between the program's main modules and views, and keeps the breadcrumb path
 * shown for them in PathSections. Other parts of the program ask for navigation by publishing
 * event-aggregator messages, which are handled here. A module request goes through the
 * ActiveMainModule setter, which subscribers can veto. When the module changes, the
 * PropertyChanged handler rebuilds the root of the path, saves the last page, asks the Prism
 * region manager to load the module's main view, and then refreshes command availability. View
 * requests usually cut the path back to its root and append entries for the view, and NavPrefix is
 * prepended to the first entry's text. The class also sets the picker and system visibility flags,
 * and shows configurable buttons and their sections from a committed ID list that previews can
 * replace for a while.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Windows;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;


namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Exported for MEF, so the container builds it through the importing constructor with the
    /// shared event aggregator and region manager.
    /// </summary>
    [Export]
    public class NavigationViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the current module name. The PropertyChanged handler replaces HomeScreen with an
        /// empty string, so the home screen reads as an empty module both here and through
        /// ActiveMainModule.
        /// </summary>
        private string activeMainModule;
        private string activeView;
        /// <summary>
        /// Holds the key from RecordActiveMoudleForRadioLicense for the previous module request: a
        /// radio licence key, or empty for any other module. It starts empty, so the first request
        /// never takes the reload branch in OnNavigateToMainModuleRequested.
        /// </summary>
        private string preActiveMainModule = string.Empty;
        private RMTabHeaderStyle tabHeaderStyle;
        private Visibility pcrSystemVisibility;
        private Visibility pickerVisibility;
        private bool jobsClickable;
        /// <summary>
        /// -1 means no entry of Technologies is selected. It stays -1 when
        /// InitializeTechSelectedIndex finds no match.
        /// </summary>
        private int techSelectedIndex = -1;
        /// <summary>
        /// The full text of the latest module request, query included. The PropertyChanged handler
        /// appends its query part to the main view URI. It is null until the first request event
        /// arrives.
        /// </summary>
        private string originalMainModuleString;
        /// <summary>
        /// Set when a request carries a ConfigCPSGuid= query, so that the ActiveMainModule setter
        /// runs even for the module that is already active. The setter clears it again.
        /// </summary>
        private bool IsOpeningArchive { get; set; } = false;

        /// <summary>
        /// Marker prepended to the text of the first breadcrumb entry. The code checks for it
        /// before adding it, so it is never stacked twice.
        /// </summary>
        private const string NavPrefix = "@_P$r%ef#i~x";
        /// <summary>
        /// Shorthand for the CommandProxy singleton, used to make commands re-check whether they
        /// can run.
        /// </summary>
        private static CommandProxy CommandProxy => CommandProxy.GetInstance();

        [ImportingConstructor]
        public NavigationViewModel(IEventAggregator eventAggregator, IRegionManager regionManager)
            : base(eventAggregator, regionManager)
        {
            // Created before any ActiveMainModule assignment below, because the PropertyChanged
            // handler clears and fills this collection.
            pathSections = new ObservableCollection<KeyValuePair<string, string>>();

            // Must be attached before the assignments to ActiveMainModule. Without it the start
            // module would get no path and no navigation.
            this.PropertyChanged += NavigationViewModel_PropertyChanged;

            TabHeaderStyle = RMTabHeaderStyle.Default;

            // Fixed picker entries. TechSelectedIndex is an index into this list.
            Technologies = new List<string>
            {
                "All",
                "TELTERA"
            };
            // Runs after Technologies is assigned, because it scans that list.
            InitializeTechSelectedIndex();

            NavigateCommand = new DelegateCommand<string>(Navigate);
            TechnologySelectCommand = new DelegateCommand<string>(TechnologySelect);

            //Events
            eventAggregator.GetEvent<AppendInfoToNavigationPathRequestedEvent>().Subscribe(OnAppendInfoToNavigationPathRequested);
            // With PublisherThread the handler runs inside Publish, on the thread that publishes.
            eventAggregator.GetEvent<NavigateToMainModuleRequestedEvent>().Subscribe(OnNavigateToMainModuleRequested, ThreadOption.PublisherThread);
            // Because it runs inside Publish, the handler can add "Canceled" to the payload list
            // before Publish returns, and the publisher reads the outcome from that same list.
            eventAggregator.GetEvent<NavigateToMainModuleCouldCancelEvent>().Subscribe(OnNavigateToMainModuleCouldCancel, ThreadOption.PublisherThread);
            eventAggregator.GetEvent<NavigateToViewRequestedEvent>().Subscribe(OnNavigateToViewRequested);
            eventAggregator.GetEvent<UpdateNavigationPathRequestedEvent>().Subscribe(OnUpdateNavigationPathRequested);
            eventAggregator.GetEvent<GoToRadioDetailsRequestedEvent>().Subscribe(OnGoToRadioDetailsRequested);
            eventAggregator.GetEvent<ConfigurableButtonUpdateRequestedEvent>().Subscribe(OnConfigurableButtonPreviewUpdateRequested);
            eventAggregator.GetEvent<ConfigurableButtonUpdateCancelledRequestedEvent>().Subscribe(OnConfigurableButtonPreviewUpdateCancelledRequested);
            eventAggregator.GetEvent<ConfigurableButtonUpdateSubmittedRequestedEvent>().Subscribe(OnConfigurableButtonPreviewUpdateSubmittedRequested);

            // Chooses the start module: the home screen in CPS mode, otherwise the saved last page
            // if it is one of the landing pages, otherwise Radio. Each assignment goes through the
            // setter and, when the module changes, through the PropertyChanged handler that
            // navigates.
            if ( RuntimeInfo.OperationMode == OperationMode.CPS )
            {
                // Two assignments in a row. The second one leaves HomeScreen as the module
                // requested at start.
                ActiveMainModule = ModuleNames.ConfigurationEditor;
                ActiveMainModule = ModuleNames.HomeScreen;
            }
            else if ( RuntimeInfo.LandPageArray.ToList().Contains( UserConfig.Settings.LastPage ) )
            {
                // LastPage is written by the PropertyChanged handler. It is an empty string when
                // the last page was the home screen.
                ActiveMainModule = UserConfig.Settings.LastPage;
            }
            else
            {
                ActiveMainModule = ModuleNames.Radio;
            }

            // Each button is subscribed so that a change to its Visibility recomputes which
            // sections are shown.
            Sections = ConfigurableButtonsDataProvider.GetInstance().GetSections();
            foreach( ConfigurableButtonSectionData section in Sections )
            {
                foreach( ConfigurableButtonData button in section.Buttons )
                {
                    button.PropertyChanged += Button_PropertyChanged;
                }
            }
            // The committed list of visible button IDs. Previews change button visibility without
            // replacing this list.
            primaryConfigurableButtonsIDs = ConfigurableButtonsSettingsAccessor.GetInstance().GetConfigurableButtonsIDs();
            // Runs after the subscriptions above, so section visibility follows the button changes
            // it makes.
            SetConfigurableButtonsVisibilities( primaryConfigurableButtonsIDs );

            // Runs after the start module is set. For Unspecified and PCR it collapses the picker,
            // whatever the setter chose.
            SetVisibilities();
        }

        #region Properties

        public string ActiveMainModule
        {
            get => this.activeMainModule;
            set
            {
                // Runs for a real change, or for the same module when IsOpeningArchive was set by
                // a ConfigCPSGuid= request. Otherwise the value is dropped, apart from the Radio
                // case below.
                if ( value != this.activeMainModule || IsOpeningArchive )
                {
                    try
                    {
                        // Cleared first, so the flag lasts for one pass even when the change is
                        // vetoed below.
                        IsOpeningArchive = false;
                        // Unless a CPS redirect or a configuration reload is under way,
                        // subscribers get a one-element list. If any of them sets its item to
                        // true, the change is vetoed and the old module stays.
                        if ( !RuntimeInfo.RedirectWhenStartFromCPS && !RuntimeInfo.ReloadConfiguration )
                        {
                            var externalParam = new List<bool> { false };
                            EventAggregator.GetEvent<ActiveMainModuleChangingEvent>().Publish( externalParam );

                            if ( externalParam[ 0 ] )
                            {
                                // The finally block still runs on this return, so
                                // RedirectWhenStartFromCPS is reset on a veto too.
                                return;
                            }
                        }
                        //Set Group List's Edit Mode to False
                        EventAggregator.GetEvent<EndGrouplistEditModeRequestedEvent>().Publish( null );
                        // The field is written only after the veto check and after group list edit
                        // mode has been ended.
                        this.activeMainModule = value;
                        // The technology picker is shown only for the Radio module while the PAC
                        // identifier is TELTERA.
                        if ( this.activeMainModule == ModuleNames.Radio && RuntimeInfo.PACIdentifier == PACIdentifier.TELTERA )
                        {
                            PickerVisibility = Visibility.Visible;
                        }
                        else
                        {
                            PickerVisibility = Visibility.Collapsed;
                        }

                        // Triggers NavigationViewModel_PropertyChanged, which builds the path and
                        // navigates to the module's main view.
                        RaisePropertyChanged( "ActiveMainModule" );
                    }
                    finally
                    {
                        // Reset on every pass through the change branch, whether it ends in
                        // success, veto or exception. The skip of the changing event therefore
                        // covers one change only.
                        RuntimeInfo.RedirectWhenStartFromCPS = false;
                    }
                }
                else if ( value == this.activeMainModule && this.activeMainModule == ModuleNames.Radio && RuntimeInfo.ActiveMainView != ViewNames.RadiosView )
                {
                    RaisePropertyChanged( "ActiveMainModule" );
                }
            }
        }

        /// <summary>
        /// Set by OnNavigateToViewRequested to the requested view name without its query.
        /// </summary>
        public string ActiveView
        {
            get => this.activeView;
            set
            {
                if ( value == this.activeView )
                    return;

                this.activeView = value;
                RaisePropertyChanged( "ActiveView" );
            }
        }

        /// <summary>
        /// Filled once in the constructor from ConfigurableButtonsDataProvider. The setter raises
        /// no change notification.
        /// </summary>
        public ObservableCollection<ConfigurableButtonSectionData> Sections
        {
            get;
            set;
        }

        /// <summary>
        /// Breadcrumb entries, each a key paired with display text. The handlers change this
        /// collection in place. Only assigning a new collection through the setter raises a
        /// PathSections notification.
        /// </summary>
        private ObservableCollection<KeyValuePair<string, string>> pathSections;
        public ObservableCollection<KeyValuePair<string, string>> PathSections
        {
            get => this.pathSections;
            set
            {
                if ( value == this.pathSections )
                    return;

                this.pathSections = value;
                RaisePropertyChanged( "PathSections" );
            }
        }

        /// <summary>
        /// Fixed at construction, with no setter.
        /// </summary>
        public List<string> Technologies
        {
            get;
        }

        public RMTabHeaderStyle TabHeaderStyle
        {
            get => this.tabHeaderStyle;
            set
            {
                if ( value == this.tabHeaderStyle )
                    return;

                this.tabHeaderStyle = value;
                RaisePropertyChanged( "TabHeaderStyle" );
            }
        }

        /// <summary>
        /// Set only by SetVisibilities: visible for PCR, collapsed for Unspecified and TELTERA.
        /// </summary>
        public Visibility PCRSystemVisibility
        {
            get => this.pcrSystemVisibility;
            set
            {
                if ( value == this.pcrSystemVisibility )
                    return;

                this.pcrSystemVisibility = value;
                RaisePropertyChanged( "PCRSystemVisibility" );
            }
        }

        /// <summary>
        /// Made visible for TELTERA by the ActiveMainModule setter on Radio, or by Navigate.
        /// Collapsed by SetVisibilities for Unspecified and PCR, and by
        /// OnGoToRadioDetailsRequested.
        /// </summary>
        public Visibility PickerVisibility
        {
            get => this.pickerVisibility;
            set
            {
                if ( value == this.pickerVisibility )
                    return;

                this.pickerVisibility = value;
                RaisePropertyChanged( "PickerVisibility" );
            }
        }

        /// <summary>
        /// SetVisibilities sets it to true for Unspecified, PCR and TELTERA. Nothing in this class
        /// sets it to false.
        /// </summary>
        public bool JobsClickable
        {
            get => this.jobsClickable;
            set
            {
                if ( value == this.jobsClickable )
                    return;

                this.jobsClickable = value;
                RaisePropertyChanged( "JobsClickable" );
            }
        }

        /// <summary>
        /// InitializeTechSelectedIndex writes the field directly, so the start value raises no
        /// notification. TechnologySelect does not change this index.
        /// </summary>
        public int TechSelectedIndex
        {
            get => this.techSelectedIndex;
            set
            {
                if ( value == this.techSelectedIndex )
                    return;

                this.techSelectedIndex = value;
                RaisePropertyChanged( "TechSelectedIndex" );
            }
        }


        #endregion

        #region Commands

        /// <summary>
        /// Runs Navigate with the bound view ID string.
        /// </summary>
        public DelegateCommand<string> NavigateCommand { get; private set; }
        /// <summary>
        /// Runs TechnologySelect with the chosen technology name.
        /// </summary>
        public DelegateCommand<string> TechnologySelectCommand { get; private set; }

        #endregion

        #region Private Methods

        private void Navigate( string mainViewID )
        {
            // Case-sensitive substring checks, tried in order. Any ID containing Details only
            // refreshes the details view, and any containing Reports only refreshes the reports
            // view. For example, RadioDetails stops at this first check even though it also
            // contains Radio.
            if ( mainViewID.Contains( "Details" ) )
            {
                EventAggregator.GetEvent<RefreshDetailsViewRequestedEvent>().Publish( null );

                return;
            }

            if ( mainViewID.Contains( "Reports" ) )
            {
                EventAggregator.GetEvent<RefreshRadioReportsRequestedEvent>().Publish( null );

                return;
            }

            // This only ever shows the picker. Nothing in this method collapses it for other IDs.
            if ( mainViewID.Contains( "Radio" ) && RuntimeInfo.PACIdentifier == PACIdentifier.TELTERA )
            {
                PickerVisibility = Visibility.Visible;
            }
            // Every other ID reloads the main view, with the ID itself as the payload.
            EventAggregator.GetEvent<ReloadMainViewRequestedEvent>().Publish( mainViewID );
        }

        private void TechnologySelect( string tech )
        {
            // Announces the technology and reloads resources for it, then recomputes visibilities
            // and saves the choice as LastTech. TechSelectedIndex is left as it is.
            EventAggregator.GetEvent<ChangeTechnologyRequestedEvent>().Publish( tech );
            EventAggregator.GetEvent<ReloadResourceRequestedEvent>().Publish( tech );
            SetVisibilities();

            UserConfig.Settings.LastTech = tech;
            // Any exception from Save is not caught here and reaches the command's caller.
            UserConfig.Settings.Save();
        }

        private void InitializeTechSelectedIndex()
        {
            // Writes the field, not the property, so no PropertyChanged fires during construction.
            // For PCR or Unspecified no entry matches and the index stays -1.
            for ( int i = 0; i < Technologies.Count; i++ )
            {
                // Exact, case-sensitive match against the enum name. For example, TELTERA gives index
                // 1 in { "All", "TELTERA" }.
                if ( Technologies[ i ].Equals( RuntimeInfo.PACIdentifier.ToString() ) )
                {
                    techSelectedIndex = i;
                    break;
                }
            }
        }

        private void SetVisibilities()
        {
            // The TELTERA branch leaves PickerVisibility as it is, because for TELTERA it depends on the
            // active module. Other identifiers leave every flag unchanged.
            if ( RuntimeInfo.PACIdentifier == PACIdentifier.Unspecified )
            {
                PickerVisibility = Visibility.Collapsed;

                PCRSystemVisibility = Visibility.Collapsed;

                JobsClickable = true;
            }
            else if ( RuntimeInfo.PACIdentifier == PACIdentifier.PCR )
            {
                PCRSystemVisibility = Visibility.Visible;

                PickerVisibility = Visibility.Collapsed;

                JobsClickable = true;
            }
            else if ( RuntimeInfo.PACIdentifier == PACIdentifier.TELTERA )
            {
                PCRSystemVisibility = Visibility.Collapsed;

                JobsClickable = true;
            }

            // Refreshed on every call, whatever the identifier, so the export command re-checks
            // whether it can run.
            CommandProxy.GetInstance().ExportCurrentGridToFileCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A button is visible exactly when its Id is in visibleIDs, so an empty list collapses
        /// every button. The list must not be null, because Contains is called on it.
        /// </summary>
        private void SetConfigurableButtonsVisibilities( List<int> visibleIDs )
        {
            foreach( ConfigurableButtonSectionData section in Sections )
            {
                foreach( ConfigurableButtonData button in section.Buttons )
                {
                    if( visibleIDs.Contains( button.Id ) )
                    {
                        button.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        button.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Only Visibility changes matter. Changes to any other property are ignored.
        /// </summary>
        private void Button_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            if( e.PropertyName == "Visibility" )
            {
                // Every section is recomputed for each reported change. One pass of
                // SetConfigurableButtonsVisibilities can therefore recompute them once per button
                // that changed.
                SetSectionsVisibility();
            }
        }

        private void SetSectionsVisibility()
        {
            foreach( ConfigurableButtonSectionData section in Sections )
            {
                // A section is visible when at least one of its buttons is, and a section with no
                // buttons is collapsed. For example, a section with buttons 3 and 5 stays visible
                // when the visible IDs are {5}, and is collapsed when they are {7}.
                section.Visibility = section.Buttons.Any( x => x.Visibility == Visibility.Visible ) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The committed set of visible button IDs. Preview events apply other lists without
        /// touching it, cancel restores from it, and submit replaces and saves it.
        /// </summary>
        private List<int> primaryConfigurableButtonsIDs;
        private void OnAppendInfoToNavigationPathRequested( string info )
        {
            // Replaces the text of the last breadcrumb with info and keeps its key. The path must
            // not be empty, because Last throws on an empty sequence.
            var navigationPath = pathSections.Last();
            navigationPath = new KeyValuePair<string, string>( navigationPath.Key, string.Format( CultureInfo.CurrentCulture, "{0}", info ) );

            // KeyValuePair is immutable, so the last entry is removed and a new one is added in
            // its place.
            pathSections.RemoveAt( pathSections.Count - 1 );
            pathSections.Add( navigationPath );
        }
        /// <summary>
        /// True while a region navigation started by the PropertyChanged handler is pending. The
        /// handler ignores every property change during that time, and the navigation callback
        /// clears the flag.
        /// </summary>
        private bool IsChanging;

        private void OnNavigateToMainModuleRequested( string mainModuleString )
        {
            // A null or empty request is ignored entirely.
            if ( !string.IsNullOrEmpty( mainModuleString ) )
            {
                originalMainModuleString = mainModuleString;
                // For example, "RadioLicense?TELTERA" splits into ["RadioLicense", "TELTERA"]. Item 0 is
                // the module name and item 1 is the query.
                var moduleName = mainModuleString.Split( '?' );
                // Only a query that starts with ConfigCPSGuid= marks the request as opening an
                // archive. Only the part between the first and second '?' is checked.
                if ( moduleName.Length > 1 )
                {
                    if ( moduleName[ 1 ].StartsWith( "ConfigCPSGuid=" ) )
                    {
                        IsOpeningArchive = true;
                    }
                }
                // Computed before the setter runs so it can be compared with the previous request.
                // Plain and TELTERA radio licence share the module name RadioLicense, so the setter
                // sees no change between them.
                var arg = RecordActiveMoudleForRadioLicense( moduleName );
                // The feature type event is published before the module is set, even when the
                // setter then vetoes the change.
                AssignLicenseFeatureType( moduleName );
                ActiveMainModule = moduleName[ 0 ];
                // Runs when the module took the requested name and the licence key differs from
                // the previous one. Example: after a RadioLicense request, a RadioLicense?TELTERA
                // request leaves the setter unchanged, but arg becomes
                // ModuleNames.RadioLicense_TELTERA, so the path is rebuilt and the main view
                // reloaded. A request for a non-licence module right after a licence one also
                // enters here, because its key is empty.
                if ( ActiveMainModule == moduleName[ 0 ] && !string.IsNullOrEmpty(preActiveMainModule) && preActiveMainModule != arg )
                {
                    UpdateNavigationPath( moduleName );
                    EventAggregator.GetEvent<ReloadMainViewRequestedEvent>().Publish( string.Empty );
                }
                // The same key as arg, stored for the next request. It is recorded even when the
                // setter vetoed the change.
                preActiveMainModule = RecordActiveMoudleForRadioLicense( moduleName );
            }
        }
        private void OnNavigateToMainModuleCouldCancel( List<string> param )
        {
            // Null or empty lists are ignored, and only the first item is read.
            if ( ( param != null ) && ( param.Any() ) )
            {
                originalMainModuleString = param[ 0 ];
                var moduleName = param[ 0 ].Split( '?' );
                AssignLicenseFeatureType( moduleName );

                // Goes through the setter, so subscribers of ActiveMainModuleChangingEvent can
                // veto the change.
                ActiveMainModule = moduleName[ 0 ];
                // A mismatch means the setter kept the old module, so "Canceled" is appended for
                // the publisher. The exception is a HomeScreen request: the PropertyChanged
                // handler empties the module for the home screen, so an empty ActiveMainModule
                // after such a request is never reported as canceled.
                if ( ActiveMainModule != moduleName[ 0 ] &&
                    !( moduleName[ 0 ] == ModuleNames.HomeScreen && string.IsNullOrEmpty( ActiveMainModule ) ) )
                {
                    param.Add( "Canceled" );
                    return;
                }

                // Changes the path only for radio licence requests. Any other module keeps the
                // path the PropertyChanged handler built.
                UpdateNavigationPath( moduleName );
            }
        }

        /// <summary>
        /// Returns TELTERARadioLicense for ["RadioLicense", "TELTERA"], RadioLicense for ["RadioLicense"],
        /// and an empty string otherwise, including for null.
        /// </summary>
        private string RecordActiveMoudleForRadioLicense( string[] moduleName )
        {
            var arg = string.Empty;

            if ( moduleName == null )
            {
                return arg;
            }

            // Exact comparisons, so the query must be exactly the enum name. For example,
            // RadioLicense?TELTERA&x splits into two parts whose second is not TELTERA, and gives
            // an empty key.
            if ( ( moduleName.Length == 2 ) && ( moduleName[ 0 ] == ModuleNames.RadioLicense ) && ( moduleName[ 1 ] == nameof( PACIdentifier.TELTERA ) ) )
            {
                arg = ModuleNames.RadioLicense_TELTERA;
            }
            else if ( ( moduleName.Length == 1 ) && ( moduleName[ 0 ] == ModuleNames.RadioLicense ) )
            {
                arg = ModuleNames.RadioLicense;
            }

            return arg;
        }
        /// <summary>
        /// Tells the licence views which feature type to show. A two-part name that is not the TELTERA
        /// combination, or a TELTERA request while the PAC identifier is not TELTERA, publishes nothing.
        /// </summary>
        private void AssignLicenseFeatureType( string[] moduleName )
        {
            if ( moduleName.Length == 2 )
            {
                // The TELTERA feature type is published only when the request names the TELTERA
                // licence and the running PAC identifier is TELTERA as well.
                if ( ( moduleName[ 0 ] == ModuleNames.RadioLicense ) &&
                    ( moduleName[ 1 ] == nameof( PACIdentifier.TELTERA ) ) &&
                    RuntimeInfo.PACIdentifier == PACIdentifier.TELTERA )
                {
                    EventAggregator.GetEvent<FeatureTypeRequestedEvent>().Publish( (int)RadioLicenseFeatureType.TELTERAFeature );
                }
            }
            else if ( moduleName[ 0 ] == ModuleNames.RadioLicense )
            {
                // Reached for any part count other than two. A one-part RadioLicense, or one with
                // two or more question marks, asks for the base feature type.
                EventAggregator.GetEvent<FeatureTypeRequestedEvent>().Publish( (int)RadioLicenseFeatureType.BaseFeature );
            }
        }
        private void UpdateNavigationPath( string[] moduleName )
        {
            // Follows the same conditions as AssignLicenseFeatureType. The whole path is replaced
            // by a single radio licence entry with an empty key, and any other request leaves the
            // path untouched.
            if ( moduleName.Length == 2 )
            {
                if ( ( moduleName[ 0 ] == ModuleNames.RadioLicense ) &&
                    ( moduleName[ 1 ] == nameof( PACIdentifier.TELTERA ) ) &&
                    RuntimeInfo.PACIdentifier == PACIdentifier.TELTERA )
                {
                    var arg = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>(string.Empty, Resources.RMC_Views_RadioLicence )
                    };

                    // OnUpdateNavigationPathRequested prepends NavPrefix to this single entry.
                    OnUpdateNavigationPathRequested( arg );
                }
            }
            else if ( moduleName[ 0 ] == ModuleNames.RadioLicense )
            {
                var arg = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(string.Empty, Resources.RMC_Views_RadioLicence )
                };

                OnUpdateNavigationPathRequested( arg );
            }
        }
        private void OnNavigateToViewRequested( string viewString )
        {
            var viewName = viewString;

            // Only the part before the first '?' becomes ActiveView. For example,
            // SomeView?RadioID=7 gives SomeView, and ?RadioID=7 gives an empty name.
            if ( viewName.Contains( "?" ) )
                viewName = viewName.Substring( 0, viewName.IndexOf( "?" ) );

            ActiveView = viewName;

            var arg = new Dictionary<string, string>
            {
                { "ActiveMainModule", ActiveMainModule },
                { "ActiveView", ActiveView }
            };
            // Subscribers receive both the current module and the new view name in one dictionary.
            EventAggregator.GetEvent<ActiveViewChangedEvent>().Publish( arg );

            // NotCut keeps the whole path. It then matches no case in the switch below, so nothing
            // is added either.
            if ( viewString != "NotCut" )
            {
                // A query with no view name in front (?ConfigurationID=, ?RadioID= or
                // ?HomeSetName=) also keeps the path. Anything else, an empty string included,
                // cuts the path back to its first entry, the module root. Example: a three-entry
                // path followed by a request for a list view leaves the root plus that list's
                // entry.
                if ( string.IsNullOrEmpty( viewString ) ||
                    !( viewString.StartsWith( "?ConfigurationID=", StringComparison.Ordinal ) || viewString.StartsWith( "?RadioID=", StringComparison.Ordinal ) || viewString.StartsWith( "?HomeSetName=", StringComparison.Ordinal ) ) )
                {
                    // Removing at index 1 repeatedly keeps the first entry and its NavPrefix. A
                    // path with 0 or 1 entries is left as it is.
                    while ( pathSections.Count >= 2 )
                    {
                        pathSections.RemoveAt( 1 );
                    }
                }
            }

            // The switch key is the view name without its query. An empty name or NotCut falls to
            // default and adds nothing.
            string parent = viewString.Split( '?' )[ 0 ];
            switch ( parent )
            {
                // Details views add their list entry first and then their own entry, so after a
                // cut the path reads root, list, details.
                case ViewNames.DataProfileDetailsView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.DataProfilesView, Resources.RMC_Views_ASTRODataProfile_DataProfiles ) );
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.DataProfileDetailsView, Resources.RMC_Views_ASTRODataProfile_DataProfileDetails ) );
                    break;
                case ViewNames.DataProfilesView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.DataProfilesView, Resources.RMC_Views_ASTRODataProfile_DataProfiles ) );
                    break;
                case ViewNames.DP_RadioDetailsView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.DP_RadiosView, Resources.RMC_Views_ASTRODataProfile_Radios ) );
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.DP_RadioDetailsView, Resources.RMC_Views_ASTRODataProfile_RadioDetails ) );
                    break;
                case ViewNames.DP_RadiosView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.DP_RadiosView, Resources.RMC_Views_ASTRODataProfile_Radios ) );
                    break;
                // The OTAR profile and ASTRO radio views are matched by literal names rather than
                // ViewNames constants.
                case "ASTRO_OtarProfileDetailsView":
                    pathSections.Add( new KeyValuePair<string, string>( "ASTRO_OtarProfilesView", Resources.RMC_Views_ASTROOtarProfile_OtarProfiles ) );
                    pathSections.Add( new KeyValuePair<string, string>( "ASTRO_OtarProfileDetailsView", Resources.RMC_Views_ASTROOtarProfile_OtarProfileDetails ) );
                    break;
                case "ASTRO_OtarProfilesView":
                    pathSections.Add( new KeyValuePair<string, string>( "ASTRO_OtarProfilesView", Resources.RMC_Views_ASTROOtarProfile_OtarProfiles ) );
                    break;
                case "ASTRO_RadioDetailsView":
                    pathSections.Add( new KeyValuePair<string, string>( "ASTRO_RadiosView", Resources.RMC_Views_ASTROOtarProfile_Radios ) );
                    pathSections.Add( new KeyValuePair<string, string>( "ASTRO_RadioDetailsView", Resources.RMC_Views_ASTROOtarProfile_RadioDetails ) );
                    break;
                case "ASTRO_RadiosView":
                    pathSections.Add( new KeyValuePair<string, string>( "ASTRO_RadiosView", Resources.RMC_Views_ASTROOtarProfile_Radios ) );
                    break;
                case ViewNames.S_RadioDetailsView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.S_RadiosView, Resources.RMC_Views_ASTROSystem_Radios ) );
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.S_RadioDetailsView, Resources.RMC_Views_ASTROSystem_RadioDetails ) );
                    break;
                case ViewNames.S_RadiosView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.S_RadiosView, Resources.RMC_Views_ASTROSystem_Radios ) );
                    break;
                case ViewNames.SystemDetailsView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.SystemsView, Resources.RMC_Views_ASTROSystem_Systems ) );
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.SystemDetailsView, Resources.RMC_Views_ASTROSystem_SystemDetails ) );
                    break;
                case ViewNames.SystemsView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.SystemsView, Resources.RMC_Views_ASTROSystem_Systems ) );
                    break;
                case ViewNames.RL_RadiosView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.RL_RadiosView, Resources.RMC_Views_RadioLisence_Radios ) );
                    break;
                case ViewNames.RL_RadiosDetailsView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.RL_RadiosView, Resources.RMC_Views_RadioLisence_Radios ) );
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.RL_RadiosDetailsView, Resources.RMC_Views_RadioLisence_RadioDetails ) );
                    break;
                case ViewNames.RL_FeaturesView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.RL_FeaturesView, Resources.RMC_Views_RadioLisence_Features ) );
                    break;
                case ViewNames.RL_FeaturesDetailsView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.RL_FeaturesView, Resources.RMC_Views_RadioLisence_Features ) );
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.RL_FeaturesDetailsView, Resources.RMC_Views_RadioLisence_FeatureDetails ) );
                    break;
                case ViewNames.CML_ControllersView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.CML_ControllersView, Resources.RMC_Views_CapacityMaxLicense_Controllers ) );
                    break;
                case ViewNames.CML_ControllersDetailsView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.CML_ControllersView, Resources.RMC_Views_CapacityMaxLicense_Controllers ) );
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.CML_ControllersDetailsView, Resources.RMC_Views_CapacityMaxLicense_ControllersDetails ) );
                    break;
                case ViewNames.CML_FeaturesView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.CML_FeaturesView, Resources.RMC_Views_CapacityMaxLicense_Features ) );
                    break;
                case ViewNames.CML_FeaturesDetailsView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.CML_FeaturesView, Resources.RMC_Views_CapacityMaxLicense_Features ) );
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.CML_FeaturesDetailsView, Resources.RMC_Views_CapacityMaxLicense_FeaturesDetails ) );
                    break;
                // The two DMR3 system views add a single entry with no list entry before it.
                case ViewNames.DMR3SystemSACView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.DMR3SystemSACView, Resources.RMC_Views_CapacityMax_System_SAC ) );
                    break;
                case ViewNames.DMR3SystemTGSAView:
                    pathSections.Add( new KeyValuePair<string, string>( ViewNames.DMR3SystemTGSAView, Resources.RMC_Views_CapacityMax_System_TGSA ) );
                    break;
                case ViewNames.JobsView:
                    // The choice depends on the full viewString, query included, containing
                    // Operational or Programming. With neither, nothing is added.
                    if ( viewString.Contains( "Operational" ) )
                    {
                        pathSections.Add( new KeyValuePair<string, string>( "OperationalJobs", Resources.RMC_Views_Job_Operational ) );
                    }
                    else if ( viewString.Contains( "Programming" ) )
                    {
                        pathSections.Add( new KeyValuePair<string, string>( "ProgrammingJobs", Resources.RMC_Views_Job_Programming ) );
                    }
                    break;
                case ViewNames.OperationalDetailsView:
                    // Both job details views share the key J_DetailsView and differ only in the
                    // list entry before it.
                    pathSections.Add( new KeyValuePair<string, string>( "OperationalJobs", Resources.RMC_Views_Job_Operational ) );
                    pathSections.Add( new KeyValuePair<string, string>( "J_DetailsView", Resources.RMC_Views_Job_Details ) );
                    break;
                case ViewNames.ProgrammingDetailsView:
                    pathSections.Add( new KeyValuePair<string, string>( "ProgrammingJobs", Resources.RMC_Views_Job_Programming ) );
                    pathSections.Add( new KeyValuePair<string, string>( "J_DetailsView", Resources.RMC_Views_Job_Details ) );
                    break;
                case ViewNames.R_DetailsView:
                    PathSections.Add( new KeyValuePair<string, string>( ViewNames.R_DetailsView, Resources.RMC_Views_Radio_Details ) );
                    break;
                case ViewNames.R_ReportsView:
                    PathSections.Add( new KeyValuePair<string, string>( ViewNames.R_ReportsView, Resources.RMC_Views_Reports ) );
                    break;
                case ViewNames.HS_EditorView:
                    // Adds the resource title and home set entries after the kept root. A third
                    // entry follows: the home set name from a HomeSetName= query, or the generic
                    // editor title when there is no query. A query of any other kind adds no third
                    // entry.
                    PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                    PathSections.Add( new KeyValuePair<string, string>( "TELTERAHomeSet", Resources.RMC_Views_HomeSet ) );
                    if ( viewString.Split( '?' ).Length > 1 )
                    {
                        if ( viewString.Split( '?' )[1].StartsWith( "HomeSetName=", StringComparison.Ordinal ) )
                        {
                            // 12 is the length of HomeSetName=, so the rest of that query part is
                            // the name. For example, HomeSetName=Alpha gives the entry text Alpha.
                            // Only the text between the first and second '?' is used.
                            var name = viewString.Split( '?' )[ 1 ].Substring( 12, viewString.Split( '?' )[ 1 ].Length - 12 );
                            PathSections.Add( new KeyValuePair<string, string>( "TELTERAHomeSetEditor", name ) );
                        }
                    }
                    else
                    {
                        PathSections.Add( new KeyValuePair<string, string>( "TELTERAHomeSetEditor", Resources.RMC_Views_HomeSetEditor ) );
                    }
                    break;
                case ViewNames.ConversionView:
                    PathSections.Add(new KeyValuePair<string, string>(ViewNames.ConversionView, RFResourceRepository.PCRRFResources.RMC_Views_Conversion));
                    break;
                case ViewNames.TemplateConversionView:
                    PathSections.Add(new KeyValuePair<string, string>(ViewNames.TemplateConversionView, RFResourceRepository.PCRRFResources.RMC_Views_Template_Conversion));
                    break;
                default:
                    break;
            }
            // A copy is passed because AddPrefix4StartPathSection clears PathSections before
            // re-adding the entries.
            AddPrefix4StartPathSection( PathSections.ToList() );
        }

        private void OnUpdateNavigationPathRequested( List<KeyValuePair<string, string>> updatedPathSections )
        {
            // Replaces the whole path with the given entries. An empty list leaves an empty path.
            PathSections.Clear();
            for ( int i = 0; i < updatedPathSections.Count; i++ )
            {
                var theValue = updatedPathSections[ i ].Value;
                if ( i == 0 )
                {
                    // Only the first entry's text gets NavPrefix, and only when it does not
                    // already start with it.
                    if ( !theValue.StartsWith( NavPrefix ) )
                    {
                        theValue = NavPrefix + theValue;
                    }
                }
                PathSections.Add( new KeyValuePair<string, string>( updatedPathSections[ i ].Key, theValue ) );
            }
        }

        private void AddPrefix4StartPathSection( List<KeyValuePair<string, string>> pathSections )
        {
            // Rebuilds PathSections from the given list, prefixing the first entry's text with
            // NavPrefix unless that text already contains it anywhere. Callers must pass a copy,
            // because this clear empties PathSections itself. An empty list gives an empty path.
            PathSections.Clear();
            var i = 0;
            foreach ( var p in pathSections )
            {
                if ( i == 0 )
                {
                    if ( p.Value.Contains( NavPrefix ) )
                    {
                        this.PathSections.Add( new KeyValuePair<string, string>( p.Key, p.Value ) );
                    }
                    else
                    {
                        this.PathSections.Add( new KeyValuePair<string, string>( p.Key, NavPrefix + p.Value ) );
                    }
                }
                else
                {
                    this.PathSections.Add( new KeyValuePair<string, string>( p.Key, p.Value ) );
                }

                i++;
            }
        }
        private void OnGoToRadioDetailsRequested( object payload )
        {
            // Going to radio details hides the technology picker. The payload is not read.
            PickerVisibility = Visibility.Collapsed;
        }
        private void OnConfigurableButtonPreviewUpdateRequested( object payload )
        {
            // A preview applies the payload as the visible ID list and leaves the committed list
            // alone. The payload must be a List<int>, because as gives null for any other type.
            SetConfigurableButtonsVisibilities( payload as List<int> );
        }
        private void OnConfigurableButtonPreviewUpdateCancelledRequested( object payload )
        {
            // Cancelling restores the visibility given by the committed list.
            SetConfigurableButtonsVisibilities( primaryConfigurableButtonsIDs );
        }

        private void OnConfigurableButtonPreviewUpdateSubmittedRequested( object payload )
        {
            // Submitting makes the payload the committed list, applies it and saves it through the
            // settings accessor.
            primaryConfigurableButtonsIDs = payload as List<int>;
            SetConfigurableButtonsVisibilities( primaryConfigurableButtonsIDs );
            ConfigurableButtonsSettingsAccessor.GetInstance().SaveConfigurableButtonsIDs( primaryConfigurableButtonsIDs );
        }


        private void NavigationViewModel_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // Ignored while a navigation is pending, including any ActiveMainModule notification
            // raised during that time.
            if ( IsChanging )
                return;

            if ( e.PropertyName == "ActiveMainModule" )
            {
                // Only ActiveMainModule changes are handled. The path is first cleared, then
                // rebuilt from the module's root.
                PathSections.Clear();

                #region Path Sections

                // Each module gets its root entries. Some get one titled entry, and every
                // two-entry case starts with the shared RMC_ResourceView_Title entry followed by
                // its own. A module with no case leaves the path empty.
                switch ( activeMainModule )
                {
                    case ModuleNames.ApplicationLicense:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_ApplicationLicence ) );
                        break;
                    case ModuleNames.ASTRODataProfile:
                        PathSections.Add( new KeyValuePair<string, string>( "ASTRODataProfile", Resources.RMC_Views_ASTRODataProfile ) );
                        break;
                    case ModuleNames.ASTROOtarProfile:
                        PathSections.Add( new KeyValuePair<string, string>( "ASTROOtarProfile", Resources.RMC_Views_ASTROOtarProfile ) );
                        break;
                    case ModuleNames.ASTROSystem:
                        PathSections.Add( new KeyValuePair<string, string>( "ASTROSystem", Resources.RMC_Views_ASTROSystem ) );
                        break;
                    case ModuleNames.Configuration:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_Configuraion ) );
                        break;
                    case ModuleNames.ConfigurationEditor:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_ConfiguraionEditor ) );
                        break;
                    case ModuleNames.DataMining:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_DataMining ) );
                        break;
                    case ModuleNames.Firmware:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.General_Firmware ) );
                        break;
                    case ModuleNames.Job:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_Job ) );
                        break;
                    case ModuleNames.LanguagePack:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.General_LanguagePacks ) );
                        break;
                    case ModuleNames.BluetoothSensorFiles:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, RFResourceRepository.PCRRFResources.General_BluetoothSensorFiles ) );
                        break;
                    case ModuleNames.WoCConfigurationFiles:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, RFResourceRepository.PCRRFResources.General_WoCConfigurationFiles ) );
                        break;
                    case ModuleNames.OTAPKey:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.General_OTAPKeys ) );
                        break;
                    case ModuleNames.PrivacyKey:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.General_PrivacyKeys ) );
                        break;
                    case ModuleNames.RASKey:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.General_RASKey ) );
                        break;
                    case ModuleNames.SymmetricKey:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.General_SymmetricKey ) );
                        break;
                    case ModuleNames.PreSharedKey:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, RFResourceRepository.PCRRFResources.General_PreSharedKey ) );
                        break;
                    case ModuleNames.PCRSystem:
                        PathSections.Add( new KeyValuePair<string, string>( "PCRSystem", Resources.RMC_Views_PCRSystem ) );
                        break;
                    case ModuleNames.PCRManageSystem:
                        PathSections.Add( new KeyValuePair<string, string>( "PCRManageSystem", Resources.General_PCRManageSystem ) );
                        break;
                    case ModuleNames.CapacityMaxLicense:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_CapacityMaxLicense ) );
                        break;
                    case ModuleNames.Radio:
                        PathSections.Add( new KeyValuePair<string, string>( "Radio", Resources.RMC_Views_Radio ) );
                        break;
                    case ModuleNames.RadioLicense:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_RadioLicence ) );
                        break;
                    case ModuleNames.Set:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_Set ) );
                        break;
                    case ModuleNames.SystemKey:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Navigation_SystemKeys ) );
                        break;
                    case ModuleNames.Template:
                        PathSections.Add( new KeyValuePair<string, string>( "Template", Resources.RMC_Views_Template ) );
                        break;
                    case ModuleNames.VoiceAnnouncement:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.General_VoiceAnnouncements ) );
                        break;
                    case ModuleNames.CACertificates:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.General_CACertificates ) );
                        break;
                    case ModuleNames.TextToSpeech:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.General_TextToSpeechs ) );
                        break;
                    case ModuleNames.PBBAPKApplication:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( "PBBAPKApplication", Resources.RMC_Views_App ) );
                        break;
                    case ModuleNames.ProvisioningPackage:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( "ProvisioningPackage", Resources.RMC_Views_Package ) );
                        break;
                    // Matched by literal name. The same key TELTERAHomeSet is reused by the
                    // HS_EditorView breadcrumb.
                    case "TELTERAHomeSet":
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( "TELTERAHomeSet", Resources.RMC_Views_HomeSet ) );
                        break;
                    case ModuleNames.TELTERAPassword:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( "TELTERAPassword", Resources.RMC_Views_Password ) );
                        break;
                    case ModuleNames.IPProgramSystem:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.General_IPProgramSystem ) );
                        break;
                    case ModuleNames.TELTERAApplicationShortcut:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( "TELTERAApplicationShortcut", Resources.RMC_Views_ApplicationShortcut ) );
                        break;
                    case ModuleNames.TELTERACertificate:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_ResourceView_Title ) );
                        PathSections.Add( new KeyValuePair<string, string>( "TELTERACertificate", Resources.General_Certificates ) );
                        break;
                    case ModuleNames.HomeScreen:
                        // The home screen's entry keeps HomeScreen as its key, even though the
                        // module name is emptied just below.
                        PathSections.Add( new KeyValuePair<string, string>( ModuleNames.HomeScreen, Resources.CPS2_Home_Screen_Title ) );
                        break;
                    case ModuleNames.TemplateConversion:
                        // This root entry's key is the view name TemplateConversionView, not the
                        // module name.
                        PathSections.Add(new KeyValuePair<string, string>(ViewNames.TemplateConversionView, RFResourceRepository.PCRRFResources.RMC_Views_Template_Conversion));
                        break;
                    case ModuleNames.RmWidePermission:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_RmWidePermission ) );
                        break;
                    case ModuleNames.RadioPermission:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_RadioPermission ) );
                        break;
                    case ModuleNames.ShareableSetPermission:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_ShareableSetPermission ) );
                        break;
                    case ModuleNames.ConfigurationPermission:
                        PathSections.Add( new KeyValuePair<string, string>( string.Empty, Resources.RMC_Views_ConfiguraionPermission ) );
                        break;
                    default:
                        break;
                }

                #endregion

                // Adds NavPrefix to the root entry, passing a copy for the same reason as in
                // OnNavigateToViewRequested.
                AddPrefix4StartPathSection( PathSections.ToList() );


                if ( activeMainModule == ModuleNames.HomeScreen )
                {
                    // Written to the field, not the property, so no second notification is raised.
                    // From here on the home screen is an empty module in RuntimeInfo, LastPage and
                    // ActiveMainModule, and the URI below becomes HomeView.
                    activeMainModule = string.Empty;
                }

                // Mirrored into RuntimeInfo before the navigation starts.
                RuntimeInfo.ActiveMainModule = activeMainModule;
                // Settings are saved only when the last page changes. Any exception from Save is
                // swallowed, so a failed save does not stop the navigation below.
                if ( !UserConfig.Settings.LastPage.Equals( activeMainModule ) )
                {
                    UserConfig.Settings.LastPage = activeMainModule;
                    try
                    {
                        UserConfig.Settings.Save();
                    }
                    catch { }
                }

                // Builds the relative URI: HomeView for the home screen, otherwise the module name
                // plus MainView, with the original request's query appended when that request has
                // exactly one '?'. Example: RadioLicense?TELTERA gives
                // RadioLicenseMainView?TELTERA, and a plain Radio request gives RadioMainView.
                var main = string.Empty;
                if ( string.IsNullOrEmpty( activeMainModule ) )
                {
                    main = "HomeView";
                }
                else
                {
                    main = activeMainModule + "MainView";
                    var viewString = originalMainModuleString;
                    if ( viewString != null )
                    {
                        var para = viewString.Split( '?' );
                        if ( para.Length == 2 )
                        {
                            main = string.Format( CultureInfo.InvariantCulture, "{0}?{1}", main, para[ 1 ] );
                        }
                    }
                }

                // Set before RequestNavigate so that notifications raised during the navigation
                // are ignored. The callback clears it first, whatever the result.
                IsChanging = true;
                RegionManager.RequestNavigate( RegionNames.MainRegion, new Uri( main, UriKind.Relative ), ace =>
                {
                    IsChanging = false;
                    // On success, announces the new module (empty for the home screen) and asks
                    // each listed command to re-check whether it can run in that module.
                    if ( ace.Result == true )
                    {
                        EventAggregator.GetEvent<ActiveMainModuleChangedEvent>().Publish( activeMainModule );

                        CommandProxy.AddGroupCommand.RaiseCanExecuteChanged();
                        CommandProxy.AddSetCommand.RaiseCanExecuteChanged();
                        CommandProxy.DeleteConfigurationsCommand.RaiseCanExecuteChanged();
                        CommandProxy.DeleteGroupCommand.RaiseCanExecuteChanged();
                        CommandProxy.EditConfigurationCommand.RaiseCanExecuteChanged();
                        CommandProxy.EditConfigurationForRadioCommand.RaiseCanExecuteChanged();
                        CommandProxy.ExportRadioCommand.RaiseCanExecuteChanged();
                        CommandProxy.ExportToMNISXMLCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareImportConfigurationsCommand.RaiseCanExecuteChanged();
                        CommandProxy.MoveDeviceCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareAddConfigurationCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareCopyConfigurationCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareAddRadioCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareImportFileToGridCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareImportFirmwaresCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareImportLanguagePacksCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareImportRadiosCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareImportVoiceAnnouncementsCommand.RaiseCanExecuteChanged();
                        CommandProxy.ImportRadioConfigurationCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareMoveDeviceCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareRenameGroupCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareResetIdentifiersCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareSaveAsSetCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareSaveAsSetInConfigurationCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareScheduleJobCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareSelectFirmwareCommand.RaiseCanExecuteChanged();
                        CommandProxy.ExportCurrentGridToFileCommand.RaiseCanExecuteChanged();
                        CommandProxy.ExportConfigurationCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareImportFileToGridCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareImportGeneralPackagesCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareImportTextToSpeechsCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrintViewCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrintViewPreviewCommand.RaiseCanExecuteChanged();
                        CommandProxy.RestoreRadioCommand.RaiseCanExecuteChanged();
                        CommandProxy.SaveConfigurationCommand.RaiseCanExecuteChanged();
                        CommandProxy.SaveSetCommand.RaiseCanExecuteChanged();
                        CommandProxy.ShowRadioDetailsCommand.RaiseCanExecuteChanged();
                        CommandProxy.PrepareUploadSystemKeysCommand.RaiseCanExecuteChanged();
                        CommandProxy.HelpCommand.RaiseCanExecuteChanged();
                        CommandProxy.LoadDataSyncCommand.RaiseCanExecuteChanged();
                    }
                    else if ( false == ace.Result && ace.Error != null )
                    {
                        if ( RuntimeInfo.OperationMode == OperationMode.CPS )
                        {
                            CommandProxy.NavigateToMainModuleCommand.Execute( ModuleNames.HomeScreen );
                        }
                        ExceptionHandler.Receive( ace.Error, true, false );
                    }
                } );

            }
        }
        #endregion
    }
}
