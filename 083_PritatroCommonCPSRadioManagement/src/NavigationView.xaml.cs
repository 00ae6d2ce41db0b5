/*
 * Builds the navigation bar view exported into the NavigationRegion and keeps its button styling
 * in step with a button-bar mode stored in application settings. The constructor picks one of two
 * paths from RuntimeInfo.OperationMode. In CPS mode it shows the CPS button bar and restyles those
 * buttons and the archive-protection button when events arrive. Otherwise it restyles the module
 * tabs. Either path applies the saved mode at startup, or applies a default and saves it, and the
 * view also probes for an optional test assembly beside the executable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows;
using System.IO;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Infragistics.Controls.Menus;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using AppResources = Pritatro.CommonCPS.ResourceRepository.Resources;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Global.Properties;
using Settings = Pritatro.CommonCPS.RadioManagement.Global.Properties.Settings;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for NavigationView.xaml
    /// </summary>
    [ViewExport(RegionName = "NavigationRegion")]
    public partial class NavigationView : UserControl
    {
        /// <summary>
        /// Builder instance created by reflection in LoadBllTest and reused by
        /// blTestMenuItem_SubmenuOpened; it stays null when the test assembly is absent or loading
        /// fails.
        /// </summary>
        private object _menuBuilder;

        [ImportingConstructor]
        public NavigationView(IEventAggregator eventAggregator)
        {
            // Must run first, because every later step touches named elements and Resources
            // defined in the XAML.
            InitializeComponent();

            if (RuntimeInfo.OperationMode == OperationMode.CPS)
            {
                // Collapses the icon-mode bar and shows the CPS bar before any CPS button is
                // styled.
                InitializeForCps();
                eventAggregator.GetEvent<ChangeButtonBarModeEvent>().Subscribe(OnCpsButtonBarModeChangeRequested);
                eventAggregator.GetEvent<ChangeProtectArchiveIconEvent>().Subscribe(OnProtectArchiveChangeRequested);

                // A saved string must equal a ButtonBarModeEnum member name; Enum.Parse throws on
                // any other non-empty value, and that exception leaves the constructor.
                if (!string.IsNullOrEmpty(Settings.Default.ButtonMode))
                {
                    ButtonBarModeEnum mode = (ButtonBarModeEnum)Enum.Parse(typeof(ButtonBarModeEnum), Settings.Default.ButtonMode);
                    OnCpsButtonBarModeChangeRequested(mode);
                }
                else
                {
                    // With nothing saved, CPS mode defaults to TextMode and writes it back, so
                    // GetMode can parse the setting when archive-protection events arrive later.
                    OnCpsButtonBarModeChangeRequested(ButtonBarModeEnum.TextMode);
                    Settings.Default.ButtonMode = ButtonBarModeEnum.TextMode.ToString();
                    Settings.Default.Save();
                }
            }
            else
            {
                eventAggregator.GetEvent<ChangeButtonBarModeEvent>().Subscribe(OnButtonBarModeChangeRequested);

                if (!string.IsNullOrEmpty(Settings.Default.ButtonMode))
                {
                    ButtonBarModeEnum mode = (ButtonBarModeEnum)Enum.Parse(typeof(ButtonBarModeEnum), Settings.Default.ButtonMode);
                    OnButtonBarModeChangeRequested(mode);
                }
                else
                {
                    // Outside CPS mode the default is IconMode, saved the same way.
                    OnButtonBarModeChangeRequested(ButtonBarModeEnum.IconMode);
                    Settings.Default.ButtonMode = ButtonBarModeEnum.IconMode.ToString();
                    Settings.Default.Save();
                }
            }
            // Runs in both modes, after the initial styling.
            LoadBllTest();

            // Both cancellation events share one handler, so cancelling either kind of leave
            // resets the tabs the same way.
            eventAggregator.GetEvent<LeavingSetCancelledEvent>().Subscribe(OnLeavingSetCancelled);
            eventAggregator.GetEvent<LeavingHomeSetCancelledEvent>().Subscribe(OnLeavingHomeSetCancelled);
        }

        /// <summary>
        /// Post-order recursion: children are settled before their parent is judged, so a fully
        /// disabled branch deep in the tree disables each ancestor in turn. A parent with children
        /// is enabled and keyboard-navigable when at least one XamMenuItem child is enabled and
        /// disabled otherwise, so it can also be re-enabled. For example, children {disabled,
        /// enabled} keep it enabled and {disabled, disabled} disable it. Items with no children are
        /// left as they are.
        /// </summary>
        private void MakeItemsWithAllNestedOptionDisabledDisabled(IEnumerable<XamMenuItem> xamMenu)
        {
            foreach (XamMenuItem item in xamMenu)
            {
                if (0 < item.Items.Count)
                {
                    MakeItemsWithAllNestedOptionDisabledDisabled(item.Items.Cast<object>().OfType<XamMenuItem>());

                    // Children that are not XamMenuItem are skipped, so a parent whose children
                    // are all of other types counts as fully disabled, because All on an empty
                    // sequence returns true.
                    if (item.Items.Cast<object>().OfType<XamMenuItem>().All(
                        subItem =>
                        {
                            return !subItem.IsEnabled;
                        }))
                    {
                        item.IsEnabled = false;
                        item.IsKeyboardNavigable = false;
                    }
                    else
                    {
                        item.IsEnabled = true;
                        item.IsKeyboardNavigable = true;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Each item's keyboard navigability follows only its own Visibility: Hidden and Collapsed
        /// both make it unnavigable and Visible restores it.
        /// </summary>
        private void MakeCollapsedMenuItemsUnnavigable(IEnumerable<XamMenuItem> xamMenu)
        {
            foreach (XamMenuItem item in xamMenu)
            {
                item.IsKeyboardNavigable = item.Visibility == System.Windows.Visibility.Visible;

                // Descends into the children whatever the parent's visibility is.
                if (0 < item.Items.Count)
                {
                    MakeCollapsedMenuItemsUnnavigable(item.Items.Cast<object>().OfType<XamMenuItem>());
                }
            }
        }
        #region MenuController MVC

        /// <summary>
        /// The imported view model is set through this setter, which makes it the DataContext; the
        /// getter returns null if DataContext holds any other type.
        /// </summary>
        [Import]
        public NavigationViewModel ViewModel
        {
            get { return DataContext as NavigationViewModel; }
            set { DataContext = value; }
        }

        #endregion

        #region EventHandler

        private void OnLeavingSetCancelled(object payload)
        {
            OnLeavingCancelled();
        }

        private void OnLeavingHomeSetCancelled(object payload)
        {
            OnLeavingCancelled();
        }

        /// <summary>
        /// Clears the selection on all three module tabs and gives focus to the tab control, so no
        /// module tab stays shown as selected after the leave was cancelled.
        /// </summary>
        private void OnLeavingCancelled()
        {
            this.tbiRadios.IsSelected = false;
            this.tbiJobs.IsSelected = false;
            this.tbiPCRSystems.IsSelected = false;
            this.tbcMainModules.Focus();
        }

        /// <summary>
        /// Handles ChangeButtonBarModeEvent outside CPS mode; any value other than the two listed
        /// leaves the tab styles unchanged.
        /// </summary>
        private void OnButtonBarModeChangeRequested(ButtonBarModeEnum mode)
        {
            switch (mode)
            {
                case ButtonBarModeEnum.TextMode:
                    SetButtonModeAsIconMode();
                    break;

                case ButtonBarModeEnum.IconMode:
                    SetButtonModeAsIconMode();
                    break;
            }
        }

        private void SetButtonModeAsTextMode()
        {
            tbiRadios.Style = (System.Windows.Style)this.Resources["RadiosTextTabItemStyle"];
            tbiPCRSystems.Style = (System.Windows.Style)this.Resources["PCRSystemsTextTabItemStyle"];
            tbiJobs.Style = (System.Windows.Style)this.Resources["JobsTextTabItemStyle"];
            btnScheduleJob.Style = (System.Windows.Style)this.Resources["ScheduleJobTextStyle"];
        }

        private void SetButtonModeAsIconMode()
        {
            tbiRadios.Style = (System.Windows.Style)this.Resources["RadiosTabItemStyle"];
            tbiPCRSystems.Style = (System.Windows.Style)this.Resources["PCRSystemsTabItemStyle"];
            tbiJobs.Style = (System.Windows.Style)this.Resources["JobsTabItemStyle"];
            btnScheduleJob.Style = (System.Windows.Style)this.Resources["ScheduleJobButtonStyle"];
        }
        #endregion

        #region handle CPS button bar
        private void InitializeForCps()
        {
            ButtonBarIconMode.Visibility = Visibility.Collapsed;
            CpsButtonBar.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Any value other than IconMode, TextMode included, selects the WithText style set. The
        /// archive button gets its neutral style here, and OnProtectArchiveChangeRequested may
        /// later swap in the protected or unprotected variant.
        /// </summary>
        private void OnCpsButtonBarModeChangeRequested(ButtonBarModeEnum mode)
        {
            if (mode == ButtonBarModeEnum.IconMode)
            {
                btnOpen.Style = (Style)Resources["OpenButtonStyle"];
                btnSave.Style = (Style)Resources["SaveButtonStyle"];
                btnRead.Style = (Style)Resources["ReadButtonStyle"];
                btnWrite.Style = (Style)Resources["WriteButtonStyle"];
                btnClone.Style = (Style)Resources["CloneButtonStyle"];
                btnCloneExpress.Style = (Style)Resources["CloneExpressButtonStyle"];
                btnRegisterLicense.Style = (Style)Resources["RegisterLicenseButtonStyle"];
                btnActivateLicense.Style = (Style)Resources["ActivateLicenseButtonStyle"];
                btnUpdate.Style = (Style)Resources["UpdateButtonStyle"];
                btnArchiveProtection.Style = (Style)Resources["ArchiveProtectionButtonStyle"];
            }
            else
            {
                btnOpen.Style = (Style)Resources["OpenButtonWithTextStyle"];
                btnSave.Style = (Style)Resources["SaveButtonWithTextStyle"];
                btnRead.Style = (Style)Resources["ReadButtonWithTextStyle"];
                btnWrite.Style = (Style)Resources["WriteButtonWithTextStyle"];
                btnClone.Style = (Style)Resources["CloneButtonWithTextStyle"];
                btnCloneExpress.Style = (Style)Resources["CloneExpressButtonWithTextStyle"];
                btnRegisterLicense.Style = (Style)Resources["RegisterLicenseButtonWithTextStyle"];
                btnActivateLicense.Style = (Style)Resources["ActivateLicenseButtonWithTextStyle"];
                btnUpdate.Style = (Style)Resources["UpdateButtonWithTextStyle"];
                btnArchiveProtection.Style = (Style)Resources["ArchiveProtectionButtonWithTextStyle"];
            }
        }

        /// <summary>
        /// The mode comes from the saved setting, not from the buttons' current styles. GetMode
        /// throws when that setting does not parse, so this handler relies on the constructor
        /// having stored a valid value.
        /// </summary>
        private void OnProtectArchiveChangeRequested(ArchiveProtectionState iconState)
        {
            ButtonBarModeEnum? mode = GetMode();
            switch (iconState)
            {
                // Hide is not accepted here and ends the handler with an exception.
                case ArchiveProtectionState.Hide:
                    throw new InvalidOperationException("No archive available.");
                case ArchiveProtectionState.Disabled:
                    // Disabled only switches the button off; its style and tooltip stay as they
                    // were.
                    btnArchiveProtection.IsEnabled = false;
                    break;
                case ArchiveProtectionState.Unprotected:
                    // Style and tooltip depend on both the state and the mode. Unprotected offers
                    // to set a password and Show offers to change it, each in an icon or text
                    // variant.
                    switch (mode)
                    {
                        case ButtonBarModeEnum.IconMode:
                            btnArchiveProtection.IsEnabled = true;
                            btnArchiveProtection.Style = (Style)Resources["ArchiveProtectionButtonStyle_Unprotected"];
                            btnArchiveProtection.ToolTip = AppResources.ProtectArchive_SetArchivePassword;
                            break;
                        case ButtonBarModeEnum.TextMode:
                            btnArchiveProtection.IsEnabled = true;
                            btnArchiveProtection.Style = (Style)Resources["ArchiveProtectionButtonWithTextStyle_Unprotected"];
                            btnArchiveProtection.ToolTip = AppResources.ProtectArchive_SetArchivePassword;
                            break;
                    }
                    break;
                case ArchiveProtectionState.Show:
                    switch (mode)
                    {
                        case ButtonBarModeEnum.IconMode:
                            btnArchiveProtection.IsEnabled = true;
                            btnArchiveProtection.Style = (Style)Resources["ArchiveProtectionButtonStyle"];
                            btnArchiveProtection.ToolTip = AppResources.ProtectArchive_ModifyArchivePassword;
                            break;
                        case ButtonBarModeEnum.TextMode:
                            btnArchiveProtection.IsEnabled = true;
                            btnArchiveProtection.Style = (Style)Resources["ArchiveProtectionButtonWithTextStyle"];
                            btnArchiveProtection.ToolTip = AppResources.ProtectArchive_ModifyArchivePassword;
                            break;
                    }
                    break;
            }
        }


        /// <summary>
        /// Declared nullable but does not return null: a successful parse yields a value, and any
        /// failure (null, empty or unknown name) is rethrown as InvalidOperationException, which
        /// replaces the original exception.
        /// </summary>
        private ButtonBarModeEnum? GetMode()
        {
            try
            {
                return (ButtonBarModeEnum)Enum.Parse(typeof(ButtonBarModeEnum), Settings.Default.ButtonMode);
            }
            catch (Exception)
            {                
                throw new InvalidOperationException("ButtonBarModeEnum is not set.");
            }
        }
        #endregion


        #region BLL Test

        /// <summary>
        /// The test menu is only attempted when RadioManagement.BLTest.dll sits in the startup
        /// folder; without it the method does nothing.
        /// </summary>
        void LoadBllTest()
        {
            string fileName = Path.Combine(System.Windows.Forms.Application.StartupPath, "RadioManagement.BLTest.dll");
            if (File.Exists(fileName))
            {
                try
                {
                    XamMenuItem blEntry = new XamMenuItem();
                    blEntry.Header = "BLL Test (CPS Internal Test Only)";
                    blEntry.SubmenuOpened += new EventHandler(blTestMenuItem_SubmenuOpened);

                    // The type and method are looked up by name. Any exception from loading,
                    // creating or invoking is swallowed by the empty catch, so the view still
                    // constructs; a missing BuildMenu just leaves blEntry empty.
                    Assembly ass = Assembly.Load(fileName);
                    Type t = ass.GetType("RadioManagement.BLTest.MenuBuilder");
                    _menuBuilder = Activator.CreateInstance(t);
                    MethodInfo m = t.GetMethod("BuildMenu");
                    if (m != null)
                    {
                        // BuildMenu must return an IList<XamMenuItem>; any other result fails the
                        // cast and is swallowed.
                        IList<XamMenuItem> subItems = (IList<XamMenuItem>)m.Invoke(_menuBuilder, null);
                        foreach (XamMenuItem item in subItems)
                        {
                            blEntry.Items.Add(item);
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs when the test entry's submenu opens and hands the current child items to
        /// CheckMenuStatus on the same builder instance, which must already have been created by
        /// LoadBllTest. If the builder has no CheckMenuStatus, nothing happens.
        /// </summary>
        void blTestMenuItem_SubmenuOpened(object sender, EventArgs e)
        {
            XamMenuItem xamMenuItem = sender as XamMenuItem;
            if (xamMenuItem != null)
            {
                List<XamMenuItem> subItems = new List<XamMenuItem>();
                // The foreach casts each child, so a child that is not a XamMenuItem throws
                // InvalidCastException.
                foreach (XamMenuItem item in xamMenuItem.Items)
                {
                    subItems.Add(item);
                }

                // The copied list is passed as CheckMenuStatus's single argument.
                object[] args = new object[1] { subItems };
                Type type = _menuBuilder.GetType();
                MethodInfo method = type.GetMethod("CheckMenuStatus");
                if (method != null)
                {
                    method.Invoke(_menuBuilder, args);
                }
            }
        }
        #endregion

    }

}
