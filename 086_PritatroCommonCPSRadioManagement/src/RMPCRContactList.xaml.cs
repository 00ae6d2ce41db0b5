using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Infragistics.Controls.Grids;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Contact List for PC-R.
    /// </summary>
    public partial class RMPCRContactList
    {
        /// <summary>
        /// Field name the refresh pass looks for; only cells whose FieldBase Name equals this exact
        /// string are re-raised in ReBindingItemsSource.
        /// </summary>
        private const string PeudoCallIdFieldName = "PeudoCallId";

        /// <summary>
        /// Editing settings of both grids as loaded, restored for categories that are not in TelePortMode.
        /// </summary>
        private EditingType contactsAllowEditing;
        private EditingType contactNamesAllowEditing;

        /// <summary>
        /// Initializes a new instance of the <see cref="RMPCRContactList"/> class.
        /// </summary>
        public RMPCRContactList()
        {
            InitializeComponent();
            contactsAllowEditing = grdContacts.EditingSettings.AllowEditing;
            contactNamesAllowEditing = grdContactNames.EditingSettings.AllowEditing;
            // Ctrl plus wheel anywhere over the grids area reaches this handler, because it is
            // attached to the enclosing Grid and not to either XamGrid.
            gridSets.PreviewMouseWheel += ScrollViewer_PreviewMouseWheel;
        // Unloading drops the contacts grid source, so the grid no longer holds the set collection
        // once the control leaves the tree.
        Unloaded += RMPCRContactList_Unloaded;
        }

        private void grdContacts_ActiveCellChanged(object sender, EventArgs e)
        {
            HandleActiveCellChanged(sender);
        }

  void RMPCRContactList_Unloaded(object sender, RoutedEventArgs e)
  {
    grdContacts.ItemsSource = null;
  }

        /// <summary>
        /// UserControl_DataContextChanged
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        public void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The presenter is looked up through the logical tree each time the data context
            // changes, so a new context always gets its own presenter.
            RMSetPresenter presenter = Utility.FindRMSetPresenterInLogicTree(this);
            SetValue(SetPresenterProperty, presenter);
        }

        /// <summary>
        /// Each of the three view handlers unchecks the other two buttons, so exactly one view
        /// stays selected and only one grid is visible at a time.
        /// </summary>
        private void rbtNameOnly_Checked(object sender, RoutedEventArgs e)
        {
            // deactivate celles when switching radiobuttons. This is a workaround for problem with deactivated cell controll.
            this.grdContacts.ActiveCell = null;
            this.grdContactNames.ActiveCell = null;
            grdContacts.SelectionSettings.SelectedCells.Clear();
            grdContactNames.SelectionSettings.SelectedCells.Clear();

            grdContactNames.Visibility = Visibility.Visible;
            grdContacts.Visibility = Visibility.Hidden;

            btnDelete.IsEnabled = true;
            rbtByName.IsChecked = false;
            rbtByType.IsChecked = false;
        }

        private void rbtByName_Checked(object sender, RoutedEventArgs e)
        {
            // deactivate celles when switching radiobuttons. This is a workaround for problem with deactivated cell control.
            this.grdContacts.ActiveCell = null;
            this.grdContactNames.ActiveCell = null;
            grdContacts.SelectionSettings.SelectedCells.Clear();
            grdContactNames.SelectionSettings.SelectedCells.Clear();

            // Grouped by name, the rows are ordered by the group column, so header sorting is
            // turned off to keep the user from reordering them.
            grdContacts.SortingSettings.AllowSorting = false;
            grdContacts.SortingSettings.ShowSortIndicator = false;

            grdContactNames.Visibility = Visibility.Hidden;
            grdContacts.Visibility = Visibility.Visible;

            btnDelete.IsEnabled = true;
            mniDelete.Visibility = Visibility.Visible;
            mniAddCopies.Visibility = Visibility.Visible;

            // when shows sets by contact names, we use a column group filter
            grdContacts.GroupBySettings.GroupByColumns.Add((UnboundColumn)grdContacts.Columns["TopContactName"]);
            rbtNameOnly.IsChecked = false;
            rbtByType.IsChecked = false;
        }

        private void rbtByType_Checked(object sender, RoutedEventArgs e)
        {
            // deactivate celles when switching radiobuttons. this is a workaround for problem with deactivated cell control.
            this.grdContacts.ActiveCell = null;
            this.grdContactNames.ActiveCell = null;
            grdContacts.SelectionSettings.SelectedCells.Clear();
            grdContactNames.SelectionSettings.SelectedCells.Clear();

            grdContacts.SortingSettings.AllowSorting = true;
            grdContacts.SortingSettings.ShowSortIndicator = true;

            grdContactNames.Visibility = Visibility.Hidden;
            grdContacts.Visibility = Visibility.Visible;

            btnDelete.IsEnabled = true;
            mniDelete.Visibility = Visibility.Hidden;
            mniAddCopies.Visibility = Visibility.Hidden;
            // Grouping must be removed here, otherwise the by-name grouping would stay in place
            // after switching views.
            grdContacts.GroupBySettings.GroupByColumns.Clear();
            rbtByName.IsChecked = false;
            rbtNameOnly.IsChecked = false;
        }

        private void grdContacts_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Both grids share this handler, so a row may hold a Set (names grid) or a
            // FlatParentChildSet (contacts grid); other data types are left unchanged.
            if (e.Row.Data is Set)
            {
                var set = e.Row.Data as Set;
                if (!set.IsVisible)
                {
                    // Hidden sets stay in the source but get zero height, so filtering does not
                    // change the collection the grid is bound to.
                    e.Row.Height = new RowHeight(0);
                }
            }
            else
            {
                var flatparentchildset = e.Row.Data as FlatParentChildSet;
                if (flatparentchildset != null)
                {
                    if (!flatparentchildset.IsVisible)
                    {
                        e.Row.Height = new RowHeight(0);
                    }
                }
            }
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            if (rbtNameOnly.IsChecked.GetValueOrDefault())
            {
                Export(grdContactNames);
            }
            else
            {
                Export(grdContacts);
            }
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The wheel zooms only while either Ctrl key is held; otherwise the event passes
            // through and the grid scrolls as usual.
            if ((Keyboard.IsKeyDown(Key.LeftCtrl)) || (Keyboard.IsKeyDown(Key.RightCtrl)))
            {
                Grid grid = sender as Grid;
                Utility.ZoomInOut(grid, e.Delta);
            }
        }

        /// <summary>
        /// Filter the sets of the category and bind them to the grids in order to enable dynamic filtering.
        /// </summary>
        /// <param name="datasrouceConverter">datasrouceConverter</param>
        /// <param name="activeSetCategory">activeSetCategory</param>
        public override void ReBindingItemsSource(IValueConverter datasrouceConverter, SetCategory activeSetCategory)
        {
            // The converter is expected to return an ObservableCollection<FlatParentChildSet>; any
            // other result gives null and the Any call below throws.
            ObservableCollection<FlatParentChildSet> filteredSets = datasrouceConverter.Convert(activeSetCategory.Sets, null, null, null) as ObservableCollection<FlatParentChildSet>;

            // Force binding when changing Category name with converter VisibleSetsForRenameCategoryConverter
            if (filteredSets != grdContacts.ItemsSource)
            {
                grdContactNames.ItemsSource = activeSetCategory.Sets;
                grdContacts.ItemsSource = filteredSets;
                setCategory = activeSetCategory;
            }

            // Force to update grid when one of the Sets's fields has beden changed NeedRefresh
            if (filteredSets.Any(item => item.ChildSet.Fields.Any(field => field.NeedRefresh)))
            {
                // Only PeudoCallId cells are re-raised; cells whose value is null or not a
                // FieldBase are skipped by the nested conditions.
                IEnumerable<CellBase> cellsNeedRefreshs =
                    grdContacts.Rows.SelectMany(row => row.Cells).Where(cell => (cell.Value != null) ? ((cell.Value as FieldBase)?.Name != null) ? ((cell.Value as FieldBase).Name.Equals(PeudoCallIdFieldName)) : false : false);
                foreach (CellBase cell in cellsNeedRefreshs)
                {
                    ((FieldBase)cell.Value).RaisePropertyChanged(RefreshPropertiesOperations.Refresh);
                }
            }

            // Editing is switched off after binding; in TelePortMode no edits are possible in
            // either grid.
            if (activeSetCategory.TelePortMode)
            {
                grdContacts.EditingSettings.AllowEditing = EditingType.None;  // After binds to the source, change the edit setting
                grdContactNames.EditingSettings.AllowEditing = EditingType.None;  // After binds to the source, change the edit setting
            }
            else
            {
                grdContacts.EditingSettings.AllowEditing = contactsAllowEditing;
                grdContactNames.EditingSettings.AllowEditing = contactNamesAllowEditing;
            }

            // Always ends in the by-type view, so every rebind resets grouping and the visible
            // grid.
            rbtByType.IsChecked = true;
        }
    }

    /// <summary>
    /// Sorting method for PCR contact name column.
    /// </summary>
    class PCRContactNameSortComparer : IComparer<Set>
    {
        /// <summary>
        /// Does numeric content aware comparison between sets according to a specific field.
        /// </summary>
        /// <param name="x">Set for Comparsion.</param>
        /// <param name="y">Set for Comparsion.</param>
        public int Compare(Set x, Set y)
        {
            // StrCmpLogicalW compares digit runs as numbers, so "Contact 2" sorts before "Contact
            // 10"; a plain ordinal comparison would put "10" first.
            return NativeMethods.StrCmpLogicalW(x.Fields["ContactName"].ToString(),
                                                y.Fields["ContactName"].ToString());
        }
    }

    /// <summary>
    /// Sorting method for PCR Topcontact name column.
    /// </summary>
    class PCRTopContactNameSortComparer : IComparer<FlatParentChildSet>
    {
        /// <summary>
        /// Does numeric content aware comparison between sets according to a specific field.
        /// </summary>
        /// <param name="x">Flat Set for Comparsion.</param>
        /// <param name="y">Flat Set for Comparsion.</param>
        public int Compare(FlatParentChildSet x, FlatParentChildSet y)
        {
            // Rows are ordered by the parent set's contact name, so child rows of one parent sort
            // together.
            return NativeMethods.StrCmpLogicalW(x.ParentSet.Fields["ContactName"].ToString(),
                                                y.ParentSet.Fields["ContactName"].ToString());
        }
    }
}
