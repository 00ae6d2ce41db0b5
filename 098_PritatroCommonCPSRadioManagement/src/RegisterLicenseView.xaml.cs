/*
 * Code-behind for the license registration view. When a RegisterLicenseViewModel becomes the data
 * context, it copies the group list and selected group into gplGroup. For single-radio operation,
 * it also wires the two inner device grids' selection changes to view-model commands. It then
 * sizes the three-column licenseGrid for single or multiple radios and subscribes to the context's
 * PropertyChanged, so that a non-empty ExceptionMessage scrolls the error bar into view. Separate
 * handlers hide the ModelNumber column under ASTRO and move focus to the register button when a
 * check editor changes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Editors;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    /// <summary>
    /// Interaction logic for registerLicenseView.xaml
    /// </summary>
    public partial class RegisterLicenseView : UserControl
    {
        public RegisterLicenseView()
        {
            InitializeComponent();
            #region Add data context loaded event
            // The layout depends on the view model, so the setup runs on every data-context change
            // rather than once in the constructor.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(RegisterLicenseView_DataContextChanged);
            #endregion
        }

        /// <summary>
        /// Get the data context when data context loaded.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event object</param>
        private void RegisterLicenseView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast yields null for any other type, and also when the context is cleared. In
            // those cases the handler does nothing.
            RegisterLicenseViewModel viewModel = e.NewValue as RegisterLicenseViewModel;
            if (viewModel != null)
            {
                this.gplGroup.Groups = viewModel.RegistRadioLicenseContext.Groups;
                gplGroup.SelectedGroup = new Group();
                this.gplGroup.SelectedGroup = viewModel.RegistRadioLicenseContext.SelectedGroup;

                if (null != viewModel)
                {
                    if (viewModel.RegistRadioLicenseContext.IsSingleRadioOperation)
                    {
                        // Both inner device controls name their grid "dgrDevices", so each is
                        // searched in its own control. If the lookup fails, the grid passed to
                        // SetCommand is null.
                        Pritatro.CommonCPS.RadioManagement.Controls.RMDataGrid availableGrid = this.sroAvailableDevice.FindName("dgrDevices") as Pritatro.CommonCPS.RadioManagement.Controls.RMDataGrid;
                        DataGridSelectedItemsChanged.SetCommand(availableGrid, viewModel.SROAvailableRadioSelectionChangedCommand);

                        Pritatro.CommonCPS.RadioManagement.Controls.RMDataGrid selectedGrid = this.sroSelectedDevice.FindName("dgrDevices") as Pritatro.CommonCPS.RadioManagement.Controls.RMDataGrid;
                        DataGridSelectedItemsChanged.SetCommand(selectedGrid, viewModel.SROSelectedRadioSelectionChangedCommand);

                        //Single Radio Resizing when IsSingleRadioOperation = TRUE
                        this.licenseGrid.ColumnDefinitions[0].MaxWidth = 0;
                        // MaxWidth and MinWidth of 0 collapse column 0 entirely, whatever its Auto
                        // width. Column 1 is Auto and column 2 takes all remaining space.
                        this.licenseGrid.ColumnDefinitions[0].MinWidth = 0;
                        this.licenseGrid.ColumnDefinitions[0].Width = new System.Windows.GridLength(0, System.Windows.GridUnitType.Auto);
                        this.licenseGrid.ColumnDefinitions[1].Width = new System.Windows.GridLength(0, System.Windows.GridUnitType.Auto);
                        this.licenseGrid.ColumnDefinitions[2].Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
                    }
                    else
                    {
                        //Multiple Radio Resizing when IsSingleRadioOperation = FALSE
                        this.licenseGrid.ColumnDefinitions[0].MaxWidth = 300;
                        this.licenseGrid.ColumnDefinitions[0].MinWidth = 200;
                        // Column 0 gets a 0.20 star share clamped to 200–300 px, column 1 is a
                        // fixed 10 px gap, and column 2 gets 0.80. For example, at 1500 px wide
                        // the 1490 px of star space gives column 0 298 px and column 2 1192 px.
                        this.licenseGrid.ColumnDefinitions[0].Width = new System.Windows.GridLength(0.20, GridUnitType.Star);
                        this.licenseGrid.ColumnDefinitions[1].Width = new System.Windows.GridLength(10, GridUnitType.Pixel);
                        this.licenseGrid.ColumnDefinitions[2].Width = new System.Windows.GridLength(0.80, GridUnitType.Star);
                    }
                    // A handler is added each time a RegisterLicenseViewModel is assigned, on that
                    // view model's context.
                    viewModel.RegistRadioLicenseContext.PropertyChanged += RegistRadioLicenseContext_PropertyChanged;
                }
            }
        }

        private void RegistRadioLicenseContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // this is a very special designed, as registration UI is a two-way in-process one
            // if sit in error bar, errorbar will always jump to this place, make end user confused
            if (e.PropertyName.Equals("ExceptionMessage"))
            {
                RegisterRadioLicenseContext context = sender as RegisterRadioLicenseContext;
                // Only a non-empty message scrolls the view. Clearing the message to null or empty
                // leaves the scroll position alone.
                if (null != context && (!string.IsNullOrEmpty(context.ExceptionMessage)))
                {
                    this.errorBar.BringIntoView();
                }
            }
        }

        private void EIDView_Loaded(object sender, RoutedEventArgs e)
        {
            // ModelNumber is hidden in both the available and selected grids only for ASTRO. Every
            // other identifier keeps the column.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO)
            {
                this.dgrAvailableDevices.HideColumn("ModelNumber");
                this.dgrSelectedDevices.HideColumn("ModelNumber");
            }
        } 

        private void XamCheckEditor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // change focus                    
            this.btnRegister.Focus();
        }      
    }
}
