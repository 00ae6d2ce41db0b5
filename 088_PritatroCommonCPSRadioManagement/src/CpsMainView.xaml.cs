/*
 * Builds the main shell control: it sets up the embedded Chromium browser once per process,
 * attaches the view model as DataContext, and turns Prism aggregator events into pane visibility,
 * tree updates, pane headers and help-page loads. Help requests flow from
 * OnShowHelpInConfigViewRequested, which resolves a field path to a file through the local service
 * and loads it, to OnHelpViewLoadingStateChanged, which runs page scripts once loading ends. The
 * two handlers share the isOldHelpFormat and isHelpFirstTimeLoaded flags, and the view model's
 * ActiveFieldUrl serves as the record of the loaded page. Keyboard shortcuts are private
 * RoutedCommands bound on this control; each Executed and CanExecute handler forwards to a
 * matching command on the view model's CommandProxy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CefSharp;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.ConfigurationEditor;
using Pritatro.CommonCPS.RadioManagement.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Pritatro.CommonCPS.RadioManagement.Common;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Infragistics.Windows.DockManager;

using CefSharp.Wpf;
using System.Globalization;


namespace Pritatro.CommonCPS.RadioManagement.CPSCore
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;
    /// <summary>
    /// Interaction logic for CPSMainView.xaml
    /// </summary>
    [Export]
    public partial class CpsMainView : UserControl
    {
        #region Private variable

        /// <summary>
        /// Same object as the constructor's cpsMainViewModel, read back from DataContext; the
        /// command handlers use it, while the event handlers cast DataContext directly.
        /// </summary>
        private readonly CpsMainViewModel _viewModel;
        /// <summary>
        /// Relative pack URI of a shared style dictionary in another assembly, merged into the
        /// application resources at construction.
        /// </summary>
        private const string StylesUri = "/Pritatro.CommonCPS.RadioManagement.Controls;component/Styles.xaml";

        /// <summary>
        /// Set when a help page is loaded: true for .html/.htm files, false for anything else.
        /// OnHelpViewLoadingStateChanged skips all scripting while it is true.
        /// </summary>
        private bool isOldHelpFormat = true;
        /// <summary>
        /// Set to true each time a new help file is loaded and cleared once the clean-up script has
        /// run, so the script runs once for each load and not for later in-page navigations.
        /// </summary>
        private bool isHelpFirstTimeLoaded = true;
        #endregion

        #region Properties
        /// <summary>
        /// Kept so SetCpsView and OnSendNeedUpdateValidationAndWarningPaneTagRequested can publish;
        /// the constructor subscribes through the parameter.
        /// </summary>
        public readonly IEventAggregator EventAggregator;

        #endregion


        #region Command
        /// <summary>
        /// Private, per-instance commands with no owner or name. They can be triggered only by the
        /// key gestures added in AddHotKeys, and they act only while keyboard focus is inside this
        /// control, where their CommandBindings live.
        /// </summary>
        private readonly RoutedCommand _openArchiveCmd;
        private readonly RoutedCommand _readDeviceCmd;
        private readonly RoutedCommand _saveArchiveCmd;
        private readonly RoutedCommand _saveArchiveAsCmd;
        private readonly RoutedCommand _prepareReportsCmd;
        private readonly RoutedCommand _closeArchiveCmd;
        private readonly RoutedCommand _writeArchiveCmd;

        private readonly RoutedCommand _cloneDeviceCmd;
        private readonly RoutedCommand _cloneExpressCmd;
        private readonly RoutedCommand _updateDeviceCmd;
        private readonly RoutedCommand _recoverDeviceCmd;


        private readonly RoutedCommand _showCpsQueryFeaturesCommand;
        private readonly RoutedCommand _showCpsActivateDevicesCommand;
        private readonly RoutedCommand _showCpsViewRegisteredDevicesCommand;
        private readonly RoutedCommand _showCpsAddLicensingDevicesCommand;
        private readonly RoutedCommand _showCpsRegisterAppLicenseCommand;
        private readonly RoutedCommand _showCpsAppLicenseCommand;

        private readonly RoutedCommand _recoverCpsAppLicensesCommand;

        private readonly RoutedCommand _prepareImportVoiceAnnouncementCommand;

        private readonly RoutedCommand _showCpsPreSharedKeysCommand;

        private readonly RoutedCommand _showCpsProtectArchiveCommand;

        private readonly RoutedCommand _showCpsSettingsCommand;
        private readonly RoutedCommand _showCpsAboutCommand;




        #endregion

        #region Initialization

        /// <summary>
        /// Runs once per process, before the first instance is built, which keeps Cef.Initialize,
        /// allowed only once per process, to a single call.
        /// </summary>
        static CpsMainView()
        {
            // Makes the CefSharp assemblies resolvable for the architecture of the running process.
            CefSharp.CefRuntime.SubscribeAnyCpuAssemblyResolver();

            // Initialize CefSharp.
            LoadApp();
        }

        /// <summary>
        /// NoInlining keeps the CefSettings and Cef references inside their own method, so the JIT
        /// loads those assemblies only when LoadApp is compiled, after the resolver above has been
        /// subscribed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void LoadApp()
        {
            // A null CachePath keeps browser cache data in memory instead of on disk.
            CefSettings settings = new CefSettings
            {
                CachePath = null,
            };
            // These two switches also stop the application cache and the GPU shader cache from
            // being written to disk.
            settings.CefCommandLineArgs.Add("disable-application-cache", "1");
            settings.CefCommandLineArgs.Add("disable-gpu-shader-disk-cache", "1");
            // Turns off CEF's log output.
            settings.LogSeverity = LogSeverity.Disable;

            // Initialize CefSharp.
            Cef.Initialize(settings, true);
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="regionManager"></param>
        /// <param name="eventAggregator"></param>
        [ImportingConstructor]
        public CpsMainView(IEventAggregator eventAggregator, IRegionManager regionManager, CpsMainViewModel cpsMainViewModel)
        {
            // Merged before InitializeComponent so resource lookups in this control's XAML can
            // find the shared styles. Each construction adds the dictionary again.
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary()
            {
                Source = new Uri(StylesUri, UriKind.Relative)
            });

            EventAggregator = eventAggregator;

            // Set before InitializeComponent so bindings are created with the view model already
            // in place.
            this.DataContext = cpsMainViewModel;
            InitializeComponent();
            SplashScreenHelper.ShowStatus("Initializing CPS Components");
            // helpView exists only after InitializeComponent, so this subscription must come after
            // it.
            helpView.LoadingStateChanged += OnHelpViewLoadingStateChanged;
            Focusable = true;
            // The hotkey command bindings sit on this control, so focus is placed here once the
            // control is loaded; without this, shortcuts do nothing until the user clicks inside.
            Loaded += (s, e) => Keyboard.Focus(this);

            // Publishes "Home" before this view subscribes to ActiveMainModuleChangedEvent below,
            // so only other subscribers react to this first publish, and the panes keep the
            // visibility they have in XAML.
            SetCpsView();
            // Prism's default Subscribe runs each handler on the publisher's thread.
            eventAggregator.GetEvent<UpdateActiveNodeForTopSetCategoryTreeViewRequestedEvent>().Subscribe(OnUpdateActiveNodeForTopSetCategoryTreeViewRequested);
            eventAggregator.GetEvent<UpdateActiveNodeForSetTreeViewRequestedEvent>().Subscribe(OnUpdateActiveNodeSetTreeViewRequested);
            eventAggregator.GetEvent<RefreshSetsTreeViewRequestedEvent>().Subscribe(RefreshSetsTreeViewRequested);

            eventAggregator.GetEvent<UpdateActivedHelpURLRequestedEvent>().Subscribe(OnUpdateActivedHelpUrlRequested);

            eventAggregator.GetEvent<ShowHelpInConfigViewRequestedEvent>().Subscribe(OnShowHelpInConfigViewRequested);

            // Routes module switches to OnActiveMainModuleChanged, which resets and then sets pane
            // visibility.
            eventAggregator.GetEvent<ActiveMainModuleChangedEvent>().Subscribe(OnActiveMainModuleChanged);

            eventAggregator.GetEvent<ActiveViewChangedEvent>().Subscribe(OnActiveViewChanged);

            eventAggregator.GetEvent<NeedUpdateValidationPaneTagRequestedEvent>().Subscribe(OnSendNeedUpdateValidationAndWarningPaneTagRequested);
            eventAggregator.GetEvent<OutputPaneItemChangedEvent>().Subscribe(OutputPaneItemChanged);
            #endregion

            // Commands must exist before AddHotKeys attaches gestures and bindings to them.
            _openArchiveCmd = new RoutedCommand();
            _readDeviceCmd = new RoutedCommand();
            _saveArchiveCmd = new RoutedCommand();
            _saveArchiveAsCmd = new RoutedCommand();
            _prepareReportsCmd = new RoutedCommand();
            _closeArchiveCmd = new RoutedCommand();
            _writeArchiveCmd = new RoutedCommand();
            _cloneDeviceCmd = new RoutedCommand();
            _cloneExpressCmd = new RoutedCommand();
            _updateDeviceCmd = new RoutedCommand();
            _recoverDeviceCmd = new RoutedCommand();
            _showCpsQueryFeaturesCommand = new RoutedCommand();
            _showCpsActivateDevicesCommand = new RoutedCommand();
            _showCpsViewRegisteredDevicesCommand = new RoutedCommand();
            _showCpsAddLicensingDevicesCommand = new RoutedCommand();
            _showCpsRegisterAppLicenseCommand = new RoutedCommand();
            _showCpsAppLicenseCommand = new RoutedCommand();
            _recoverCpsAppLicensesCommand = new RoutedCommand();
            _prepareImportVoiceAnnouncementCommand = new RoutedCommand();
            _showCpsPreSharedKeysCommand = new RoutedCommand();
            _showCpsProtectArchiveCommand = new RoutedCommand();

            _showCpsSettingsCommand = new RoutedCommand();
            _showCpsAboutCommand = new RoutedCommand();

            _viewModel = DataContext as CpsMainViewModel;

            // Called last because it needs both the command fields and _viewModel.
            AddHotKeys();
        }

        /// <summary>
        /// Updates the header and Tag of the validation or warning pane. Key picks the pane and
        /// Value is a change count, with two special codes: 0 and -1. Only ValidationResults and
        /// WarningMessages are in the lookup, so any other key makes the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private void OutputPaneItemChanged(KeyValuePair<DockPanelNames, int> changeData)
        {
            // Pairs each pane with its base header text from the resources, so each case below can
            // rebuild the header from the same base text.
            Dictionary<DockPanelNames, KeyValuePair<ContentPane, string>> dpnDictionary = new Dictionary<DockPanelNames, KeyValuePair<ContentPane, string>>
            {
                { DockPanelNames.ValidationResults, new KeyValuePair<ContentPane, string>(cpnValidationResults, ResourceRepository.Resources.RMC_RMControl_ValidationResults) },
                { DockPanelNames.WarningMessages, new KeyValuePair<ContentPane, string>(cpnWarningMessages, ResourceRepository.Resources.RMC_RMControl_WarningMessages) }
            };

            DockPanelNames dockPanelName = changeData.Key;
            switch (changeData.Value)
            {
                // 0 restores the plain header and clears the Tag, which removes the changed mark.
                case 0:
                    dpnDictionary[dockPanelName].Key.Header = dpnDictionary[dockPanelName].Value;
                    dpnDictionary[dockPanelName].Key.Tag = null;
                    break;
                // -1 marks a change without a count: a base header "Warnings" becomes
                // "Warnings(*)".
                case -1:
                    dpnDictionary[dockPanelName].Key.Header = dpnDictionary[dockPanelName].Value + "(*)";
                    dpnDictionary[dockPanelName].Key.Tag = "ItemChanged";
                    break;
                // Any other value is shown as a count; 3 turns "Warnings" into "Warnings(3*)".
                // Values formatted with the current culture, and negatives other than -1, show as
                // they are, e.g. "(-2*)".
                default:
                    dpnDictionary[dockPanelName].Key.Header = dpnDictionary[dockPanelName].Value + "(" + changeData.Value.ToString(CultureInfo.CurrentCulture) + "*)";
                    dpnDictionary[dockPanelName].Key.Tag = "ItemChanged";
                    break;
            }
        }

        /// <summary>
        /// Starts the shell in the "Home" module.
        /// </summary>
        private void SetCpsView()
        {
            const string activeMainModule = "Home";
            // Updated before publishing, so subscribers that read RuntimeInfo during the event see
            // the new value.
            RuntimeInfo.ActiveMainModule = activeMainModule;
            EventAggregator.GetEvent<ActiveMainModuleChangedEvent>().Publish(activeMainModule);
        }

        /// <summary>
        /// Shows the four main regions, then collapses the five ConfigurationEditor panes and shows
        /// them again only for "ConfigurationEditor". "Home" and any other value leave them
        /// collapsed.
        /// </summary>
        private void OnActiveMainModuleChanged(string activeMainModule)
        {
            ctcMain.Visibility = Visibility.Visible;
            ctcMenu.Visibility = Visibility.Visible;
            ctcNav.Visibility = Visibility.Visible;
            ctcStatus.Visibility = Visibility.Visible;
            cpnConfigurationEditorTopSetCategoryTree.Visibility = Visibility.Collapsed;
            cpnValidationResults.Visibility = Visibility.Collapsed;
            cpnWarningMessages.Visibility = Visibility.Collapsed;
            cpnConfigEditorSearchResult.Visibility = Visibility.Collapsed;
            cpnHelpView.Visibility = Visibility.Collapsed;
            cpnConfigurationEditorTopSetCategoryTree.Visibility = Visibility.Collapsed;

            // Comparison is exact and case-sensitive, so "configurationeditor" is handled like
            // "Home".
            switch (activeMainModule)
            {
                case "Home":
                    break;
                case "ConfigurationEditor":
                    cpnValidationResults.Visibility = Visibility.Visible;
                    cpnWarningMessages.Visibility = Visibility.Visible;
                    cpnConfigEditorSearchResult.Visibility = Visibility.Visible;
                    cpnHelpView.Visibility = Visibility.Visible;
                    cpnConfigurationEditorTopSetCategoryTree.Visibility = Visibility.Visible;
                    break;
            }

            // At this point the help pane is visible only for ConfigurationEditor. Any other
            // module clears ActiveFieldUrl, so a later help request for the same file is not
            // skipped as already loaded.
            if (cpnHelpView.Visibility != Visibility.Visible)
            {
                ((CpsMainViewModel)DataContext).ActiveFieldUrl = string.Empty;
            }
        }

        /// <summary>
        /// Switches the ConfigurationEditor panes between views of that module. A missing key is
        /// read as an empty string, and a change for any other module leaves visibility as it is.
        /// </summary>
        private void OnActiveViewChanged(Dictionary<string, string> changedParams)
        {
            string activeMainModule = string.Empty;
            string activeView = string.Empty;

            if (changedParams.ContainsKey("ActiveMainModule"))
            {
                activeMainModule = changedParams["ActiveMainModule"];
            }

            if (changedParams.ContainsKey("ActiveView"))
            {
                activeView = changedParams["ActiveView"];
            }

            // Only ConfigurationEditor has these panes. Inside it, "ConfigEditorView" shows all
            // five and any other view, empty included, collapses them.
            if (activeMainModule == "ConfigurationEditor")
            {
                if (activeView.Equals("ConfigEditorView"))
                {
                    cpnValidationResults.Visibility = Visibility.Visible;
                    cpnWarningMessages.Visibility = Visibility.Visible;
                    cpnConfigEditorSearchResult.Visibility = Visibility.Visible;
                    cpnHelpView.Visibility = Visibility.Visible;
                    cpnConfigurationEditorTopSetCategoryTree.Visibility = Visibility.Visible;
                }
                else
                {
                    cpnValidationResults.Visibility = Visibility.Collapsed;
                    cpnWarningMessages.Visibility = Visibility.Collapsed;
                    cpnConfigEditorSearchResult.Visibility = Visibility.Collapsed;
                    cpnHelpView.Visibility = Visibility.Collapsed;
                    cpnConfigurationEditorTopSetCategoryTree.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Passes the category to the editor tree with selection on.
        /// </summary>
        private void OnUpdateActiveNodeForTopSetCategoryTreeViewRequested(SetCategory setCategory)
        {
            if (RuntimeInfo.ActiveMainModule == "ConfigurationEditor")
            {
                tscTreeConfigurationEditor.UpdateActiveNode(setCategory, true);
            }
            else
            {
                // Unlike the set-tree handler below, which ignores the request outside
                // ConfigurationEditor, this one throws LegacyCommonException.
                throw new LegacyCommonException(CommonErrorCode.InconsistentOperation);
            }
        }

        /// <summary>
        /// Selects or only highlights a set in the editor tree, as WithSelect says. The request is
        /// ignored unless the ConfigurationEditor module is active.
        /// </summary>
        private void OnUpdateActiveNodeSetTreeViewRequested(UpdateActiveNodeForSetTreeViewRequestedEventParam eventParam)
        {
            Set set = eventParam.ActiveSet;
            bool withSelect = eventParam.WithSelect;
            if (RuntimeInfo.ActiveMainModule == "ConfigurationEditor")
            {
                tscTreeConfigurationEditor.UpdateActiveNode(set, withSelect);
            }
        }

        /// <summary>
        /// Loads the help page for a field into the browser pane. A null or empty fieldPath clears
        /// ActiveFieldUrl, and a path that resolves to no file changes nothing.
        /// </summary>
        private void OnShowHelpInConfigViewRequested(string fieldPath)
        {
            if (!string.IsNullOrEmpty(fieldPath))
            {
                // The local service maps the field path to a help file path, or to null or empty
                // when there is none.
                string filePath = ServiceProxy.GetInstance().LocalService.GetHelpFilePath(fieldPath);

                if (!string.IsNullOrEmpty(filePath))
                {
                    // A request is dropped, not queued, while a page is still loading or when the
                    // file matches ActiveFieldUrl, compared case-insensitively.
                    // OnUpdateActivedHelpUrlRequested can set ActiveFieldUrl without loading
                    // anything, and a later show request for that file is then skipped.
                    if (!helpView.IsLoading && !string.Equals(((CpsMainViewModel)DataContext).ActiveFieldUrl, filePath, StringComparison.OrdinalIgnoreCase))
                    {
                        // Re-armed before Load so the clean-up script runs for this page's load.
                        isHelpFirstTimeLoaded = true;
                        // Load only starts navigation; the flags set here are read later, when
                        // OnHelpViewLoadingStateChanged sees loading end.
                        helpView.Load(filePath);
                        ((CpsMainViewModel)DataContext).ActiveFieldUrl = filePath;

                        //check if this is old help
                        if (filePath.EndsWith(".html", StringComparison.OrdinalIgnoreCase) || filePath.EndsWith(".htm", StringComparison.OrdinalIgnoreCase))
                        {
                            // The extension decides the format: "Field.HTM" counts as old, while
                            // "field.pdf" or a path with no extension counts as new.
                            isOldHelpFormat = true;
                        }
                        else // new help
                        {
                            isOldHelpFormat = false;
                        }
                    }
                }
            }
            else
            {
                ((CpsMainViewModel)DataContext).ActiveFieldUrl = null;
            }
        }

        /// <summary>
        /// Records the help file for a field in ActiveFieldUrl without loading it into the browser.
        /// An empty fieldPath clears the value to null.
        /// </summary>
        private void OnUpdateActivedHelpUrlRequested(string fieldPath)
        {
            if (!string.IsNullOrEmpty(fieldPath))
            {
                // The resolved path is stored even when null or empty.
                string filePath = ServiceProxy.GetInstance().LocalService.GetHelpFilePath(fieldPath);
                ((CpsMainViewModel)DataContext).ActiveFieldUrl = filePath;
            }
            else // close the help , clean up the ActiveFieldUrl
            {
                ((CpsMainViewModel)DataContext).ActiveFieldUrl = null;
            }
        }


        /// <summary>
        /// Called when the browser starts or stops loading; work is done only on the stop.
        /// </summary>
        private void OnHelpViewLoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            if (e.IsLoading)
            {
                return;
            }

            #region Treatment for only new help
            // An empty main-frame URL means no page to script.
            if (string.IsNullOrWhiteSpace(e.Browser.MainFrame.Url))
            {
                return;
            }

            // Old-format pages (.html/.htm) get no script at all, neither the clean-up nor the
            // scroll below.
            if (isOldHelpFormat)
            {
                return;
            }

            //Treatment for remove some elements for new vesion help page
            if (isHelpFirstTimeLoaded)
            {
                // Removes the first header, footer, slide button and navigation container, then
                // fixes the content height and margin. Each line indexes [0], so if an element is
                // missing the statement throws in the page and the lines after it do not run.
                const string script = @"
                    document.getElementsByTagName('header')[0].remove();
                    document.getElementsByTagName('footer')[0].remove();
                    document.getElementsByClassName('slide-btn')[0].remove();
                    document.getElementsByClassName('nav-container')[0].remove();
                    document.getElementsByClassName('content-container')[0].style.height = 'auto';
                    document.getElementsByClassName('container')[0].style.margin = '10px';
                    window.scrollTo(0, 0);
                ";

                // Runs in the page asynchronously; its result and any script error are not
                // reported here.
                helpView.ExecuteScriptAsync(script);
                // Cleared after the run and set again when the next help page is loaded. The
                // clean-up script therefore runs once for each new-format load.
                isHelpFirstTimeLoaded = false;
            }
            #endregion

            //scroll the webpage to the top  every time it is loaded no matter whether for old or new version help
            helpView.ExecuteScriptAsync("window.scrollTo(0, 0);");
        }


        /// <summary>
        /// Rebuilds the set nodes under a category in the editor tree. Both conditions must hold:
        /// ConfigurationEditor is active and the category is a top set.
        /// </summary>
        private void RefreshSetsTreeViewRequested(SetCategory setCategory)
        {
            if (RuntimeInfo.ActiveMainModule == "ConfigurationEditor")
            {
                if (setCategory.IsTopSet)
                {
                    tscTreeConfigurationEditor.RefreshSetsNodesCollection(setCategory);
                }
            }
        }

        /// <summary>
        /// Passes the pane name on from one aggregator event to another, unchanged.
        /// </summary>
        private void OnSendNeedUpdateValidationAndWarningPaneTagRequested(DockPanelNames parameter)
        {
            EventAggregator.GetEvent<UpdateValidationPaneTagRequestedEvent>().Publish(parameter);
        }

        /// <summary>
        /// When a content pane is about to receive the keyboard focus,
        /// the focus is moved to the status region instead.
        /// </summary>
        private void ContentPane_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Focus is moved inside the preview handler and e.Handled stays unset.
            this.ctcStatus.Focus();
        }

        /// <summary>
        /// The returned value comes only from the view model's closing check.
        /// </summary>
        public bool OnShuttingDown()
        {
            return ((CpsMainViewModel)DataContext).OnClosingWindow();
        }



        /// <summary>
        /// GotFocus bubbles, so focus on ctcMenu or an element inside it is moved to ctcMenu
        /// itself.
        /// </summary>
        private void ctcMenu_GotFocus(object sender, RoutedEventArgs e)
        {
            ctcMenu.Focus();
        }

        /// <summary>
        /// Adds a gesture to each command and binds it to the Executed and CanExecute handlers
        /// below. WPF checks CanExecute before running a gesture, so a key press does nothing while
        /// the view-model command reports false.
        /// </summary>
        private void AddHotKeys()
        {
            #region Register Hot Key
            _openArchiveCmd.InputGestures.Add(new KeyGesture(Key.O, ModifierKeys.Control));
            _readDeviceCmd.InputGestures.Add(new KeyGesture(Key.R, ModifierKeys.Control));
            _saveArchiveCmd.InputGestures.Add(new KeyGesture(Key.S, ModifierKeys.Control));
            // Ctrl and Alt with the same key start different commands: Ctrl+S saves while Alt+S is
            // Save As, and Ctrl+R reads a device while Alt+R queries features.
            _saveArchiveAsCmd.InputGestures.Add(new KeyGesture(Key.S, ModifierKeys.Alt));
            _prepareReportsCmd.InputGestures.Add(new KeyGesture(Key.P, ModifierKeys.Control));
            _closeArchiveCmd.InputGestures.Add(new KeyGesture(Key.W, ModifierKeys.Control));
            _writeArchiveCmd.InputGestures.Add(new KeyGesture(Key.J, ModifierKeys.Control));

            _cloneDeviceCmd.InputGestures.Add(new KeyGesture(Key.F3, ModifierKeys.Control));
            _cloneExpressCmd.InputGestures.Add(new KeyGesture(Key.F4, ModifierKeys.Control));
            _updateDeviceCmd.InputGestures.Add(new KeyGesture(Key.U, ModifierKeys.Control));
            _recoverDeviceCmd.InputGestures.Add(new KeyGesture(Key.F1, ModifierKeys.Control));

            _showCpsQueryFeaturesCommand.InputGestures.Add(new KeyGesture(Key.R, ModifierKeys.Alt));
            _showCpsActivateDevicesCommand.InputGestures.Add(new KeyGesture(Key.A, ModifierKeys.Alt));
            _showCpsViewRegisteredDevicesCommand.InputGestures.Add(new KeyGesture(Key.V, ModifierKeys.Alt));
            _showCpsAddLicensingDevicesCommand.InputGestures.Add(new KeyGesture(Key.C, ModifierKeys.Alt));
            _showCpsRegisterAppLicenseCommand.InputGestures.Add(new KeyGesture(Key.P, ModifierKeys.Alt));
            _showCpsAppLicenseCommand.InputGestures.Add(new KeyGesture(Key.W, ModifierKeys.Alt));
            _recoverCpsAppLicensesCommand.InputGestures.Add(new KeyGesture(Key.Q, ModifierKeys.Alt));

            _prepareImportVoiceAnnouncementCommand.InputGestures.Add(new KeyGesture(Key.I, ModifierKeys.Control));

            _showCpsPreSharedKeysCommand.InputGestures.Add(new KeyGesture(Key.K, ModifierKeys.Control));

            _showCpsProtectArchiveCommand.InputGestures.Add(new KeyGesture(Key.H, ModifierKeys.Control));

            _showCpsSettingsCommand.InputGestures.Add(new KeyGesture(Key.E, ModifierKeys.Alt));
            // F2 has no modifier, so it fires whenever focus is inside this control.
            _showCpsAboutCommand.InputGestures.Add(new KeyGesture(Key.F2));


            // Bindings are matched to their command by reference; their order has no effect.
            CommandBindings.Add(new CommandBinding(_openArchiveCmd, OpenArchive, CanOpenArchive));
            CommandBindings.Add(new CommandBinding(_readDeviceCmd, ReadDevice, CanReadDevice));
            CommandBindings.Add(new CommandBinding(_saveArchiveCmd, SaveArchive, CanSaveArchive));
            CommandBindings.Add(new CommandBinding(_saveArchiveAsCmd, SaveArchiveAs, CanSaveArchiveAs));
            CommandBindings.Add(new CommandBinding(_prepareReportsCmd, PrepareReports, CanPrepareReports));
            // The close shortcut goes to PrepareCloseArchiveCommand.
            CommandBindings.Add(new CommandBinding(_closeArchiveCmd, PrepareCloseArchive, CanPrepareCloseArchive));
            CommandBindings.Add(new CommandBinding(_showCpsQueryFeaturesCommand, ShowCpsQueryFeatures, CanShowCpsQueryFeatures));
            CommandBindings.Add(new CommandBinding(_showCpsActivateDevicesCommand, ShowCpsActivateDevices, CanShowCpsActivateDevices));
            CommandBindings.Add(new CommandBinding(_showCpsViewRegisteredDevicesCommand, ShowCpsViewRegisteredDevices, CanShowCpsViewRegisteredDevices));
            CommandBindings.Add(new CommandBinding(_showCpsAddLicensingDevicesCommand, ShowCpsAddLicensingDevices, CanShowCpsAddLicensingDevices));
            CommandBindings.Add(new CommandBinding(_showCpsRegisterAppLicenseCommand, ShowCpsRegisterAppLicense, CanShowCpsRegisterAppLicense));
            CommandBindings.Add(new CommandBinding(_showCpsAppLicenseCommand, ShowCpsAppLicense, CanShowCpsAppLicense));
            CommandBindings.Add(new CommandBinding(_recoverCpsAppLicensesCommand, RecoverCpsAppLicenses, CanRecoverCpsAppLicenses));
            CommandBindings.Add(new CommandBinding(_prepareImportVoiceAnnouncementCommand, PrepareImportVoiceAnnouncement, CanPrepareImportVoiceAnnouncement));
            CommandBindings.Add(new CommandBinding(_showCpsPreSharedKeysCommand, ShowCpsPreSharedKeys, CanShowCpsPreSharedKeys));
            CommandBindings.Add(new CommandBinding(_showCpsProtectArchiveCommand, ShowCpsProtectArchive, CanShowCpsProtectArchive));



            CommandBindings.Add(new CommandBinding(_showCpsSettingsCommand, CpsSettingsCommand, CanCpsSettingsCommand));
            CommandBindings.Add(new CommandBinding(_showCpsAboutCommand, CpsAboutCommand, CanCpsAboutCommand));

            // The "write archive" command is bound to WriteArchive, which uses WriteDeviceCommand.
            CommandBindings.Add(new CommandBinding(_writeArchiveCmd, WriteArchive, CanWriteArchive));

            CommandBindings.Add(new CommandBinding(_cloneDeviceCmd, CloneDevice, CanCloneDevice));
            CommandBindings.Add(new CommandBinding(_cloneExpressCmd, CloneExpress, CanCloneExpress));
            CommandBindings.Add(new CommandBinding(_updateDeviceCmd, UpdateDevice, CanUpdateDevice));
            CommandBindings.Add(new CommandBinding(_recoverDeviceCmd, RecoverDevice, CanRecoverDevice));
            #endregion
        }

        /// <summary>
        /// Each Can* handler copies the view-model command's CanExecute result, so WPF enables or
        /// disables the gesture the same way the view-model command is enabled.
        /// </summary>
        private void CanOpenArchive(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.PrepareOpenArchiveCommand.CanExecute();
        }
        /// <summary>
        /// Each Executed handler first moves focus to the menu region, so the previously focused
        /// control loses focus, and things such as a text box's lost-focus binding update happen
        /// before the command runs.
        /// </summary>
        private void OpenArchive(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();
            _viewModel.CommandProxy.PrepareOpenArchiveCommand.Execute();
        }
        private void CanReadDevice(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.PrepareReadDeviceCommand.CanExecute();
        }
        /// <summary>
        /// Unlike the other handlers, this one moves focus to the menu again after the command
        /// returns.
        /// </summary>
        private void ReadDevice(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();
            _viewModel.CommandProxy.PrepareReadDeviceCommand.Execute();
            ctcMenu.Focus();
        }
        private void CanSaveArchive(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.SaveArchiveCommand.CanExecute();
        }

        /// <summary>
        /// Runs SaveArchiveCommand with no parameter; the proxy decides what is saved.
        /// </summary>
        private void SaveArchive(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();
            _viewModel.CommandProxy.SaveArchiveCommand.Execute();
        }
        private void CanSaveArchiveAs(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.PrepareSaveAsArchiveCommand.CanExecute();
        }
        private void SaveArchiveAs(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();
            _viewModel.CommandProxy.PrepareSaveAsArchiveCommand.Execute();
        }
        private void CanPrepareReports(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.PrepareReportsCommand.CanExecute();
        }
        private void PrepareReports(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();
            _viewModel.CommandProxy.PrepareReportsCommand.Execute();
        }
        /// <summary>
        /// Enabled state comes from PrepareCloseArchiveCommand, the same command the Ctrl+W handler
        /// runs.
        /// </summary>
        private void CanPrepareCloseArchive(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.PrepareCloseArchiveCommand.CanExecute();
        }
        private void PrepareCloseArchive(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();
            _viewModel.CommandProxy.PrepareCloseArchiveCommand.Execute();
        }

        private void CanWriteArchive(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.WriteDeviceCommand.CanExecute();
        }
        /// <summary>
        /// Despite the name, this runs the view model's WriteDeviceCommand.
        /// </summary>
        private void WriteArchive(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();
            _viewModel.CommandProxy.WriteDeviceCommand.Execute();
        }

        /// <summary>
        /// Enabled state for Ctrl+F3 comes from PrepareCloneDeviceCommand.
        /// </summary>
        private void CanCloneDevice(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.PrepareCloneDeviceCommand.CanExecute();
        }
        private void CloneDevice(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();
            _viewModel.CommandProxy.PrepareCloneDeviceCommand.Execute();
        }

        private void CanCloneExpress(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.PrepareCloneExpressCommand.CanExecute();
        }
        private void CloneExpress(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();
            _viewModel.CommandProxy.PrepareCloneExpressCommand.Execute();
        }

        private void CanUpdateDevice(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.PrepareUpdateDeviceCommand.CanExecute();
        }
        private void UpdateDevice(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();
            _viewModel.CommandProxy.PrepareUpdateDeviceCommand.Execute();
        }

        /// <summary>
        /// Ctrl+F1 is tied to PrepareRecoverDeviceCommand's enabled state.
        /// </summary>
        private void CanRecoverDevice(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.PrepareRecoverDeviceCommand.CanExecute();
        }

        private void RecoverDevice(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();
            _viewModel.CommandProxy.PrepareRecoverDeviceCommand.Execute();
        }

        /// <summary>
        /// Alt+R uses ShowCpsQueryFeaturesCommand; it is a separate command from Ctrl+R.
        /// </summary>
        private void CanShowCpsQueryFeatures(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.ShowCpsQueryFeaturesCommand.CanExecute();
        }

        private void ShowCpsQueryFeatures(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.ShowCpsQueryFeaturesCommand.Execute();
        }

        private void CanShowCpsActivateDevices(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.ShowCpsActivateDevicesCommand.CanExecute();
        }

        private void ShowCpsActivateDevices(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.ShowCpsActivateDevicesCommand.Execute();
        }

        private void CanShowCpsViewRegisteredDevices(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.ShowCpsViewRegisteredDevicesCommand.CanExecute();
        }

        private void ShowCpsViewRegisteredDevices(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.ShowCpsViewRegisteredDevicesCommand.Execute();
        }

        private void CanShowCpsAddLicensingDevices(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.ShowCpsAddLicensingDevicesCommand.CanExecute();
        }

        private void ShowCpsAddLicensingDevices(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.ShowCpsAddLicensingDevicesCommand.Execute();
        }

        private void CanShowCpsRegisterAppLicense(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.ShowCpsRegisterAppLicenseCommand.CanExecute();
        }

        private void ShowCpsRegisterAppLicense(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.ShowCpsRegisterAppLicenseCommand.Execute();
        }

        private void CanShowCpsAppLicense(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.ShowCpsAppLicenseCommand.CanExecute();
        }

        private void ShowCpsAppLicense(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.ShowCpsAppLicenseCommand.Execute();
        }

        private void CanRecoverCpsAppLicenses(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.RecoverCpsAppLicensesCommand.CanExecute();
        }

        private void RecoverCpsAppLicenses(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.RecoverCpsAppLicensesCommand.Execute();
        }

        private void CanPrepareImportVoiceAnnouncement(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.PrepareImportVoiceAnnouncementCommand.CanExecute();
        }

        private void PrepareImportVoiceAnnouncement(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.PrepareImportVoiceAnnouncementCommand.Execute();
        }

        private void CanShowCpsPreSharedKeys(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.ShowCpsPreSharedKeysCommand.CanExecute();
        }

        private void ShowCpsPreSharedKeys(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.ShowCpsPreSharedKeysCommand.Execute();
        }

        /// <summary>
        /// Reads ShowProtectArchiveCommand; the proxy member name drops the "Cps" prefix that the
        /// handler name has.
        /// </summary>
        private void CanShowCpsProtectArchive(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.ShowProtectArchiveCommand.CanExecute();
        }

        /// <summary>
        /// Ctrl+H runs ShowProtectArchiveCommand after focus moves to the menu.
        /// </summary>
        private void ShowCpsProtectArchive(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.ShowProtectArchiveCommand.Execute();
        }




        /// <summary>
        /// Alt+E is enabled only while the proxy's CpsSettingsCommand can run.
        /// </summary>
        private void CanCpsSettingsCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.CpsSettingsCommand.CanExecute();
        }

        private void CpsSettingsCommand(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.CpsSettingsCommand.Execute();
        }

        private void CanCpsAboutCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _viewModel.CommandProxy.CpsAboutCommand.CanExecute();
        }

        /// <summary>
        /// F2 runs the proxy's CpsAboutCommand after the usual focus move to the menu.
        /// </summary>
        private void CpsAboutCommand(object sender, ExecutedRoutedEventArgs e)
        {
            ctcMenu.Focus();

            _viewModel.CommandProxy.CpsAboutCommand.Execute();
        }
    }
}
