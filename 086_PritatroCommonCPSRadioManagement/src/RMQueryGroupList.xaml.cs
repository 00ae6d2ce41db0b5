/*
 * Keeps the SelectedGroup dependency property and the query group grid's selection in step, with
 * the All Radios toggle standing for a group that has no ID. User selection in the grid flows into
 * SelectedGroup. The property callback pushes outside changes back into the grid and toggle.
 * Renaming works by in-place editing of a row's first cell: PrepareRename opens the editor, and
 * EditModeEnding validates the text and hands it to RenameCommand. The focus, context menu and
 * mouse handlers commit a pending edit when the user moves elsewhere.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    public partial class RMQueryGroupList : UserControl
    {
        public RMQueryGroupList()
        {
            InitializeComponent();
        }

        #region Public Properties
        public static readonly DependencyProperty GroupsProperty = DependencyProperty.Register("Groups",
            typeof(ObservableCollection<QueryGroup>), typeof(RMQueryGroupList), new FrameworkPropertyMetadata(null));
        public ObservableCollection<QueryGroup> Groups
        {
            get { return (ObservableCollection<QueryGroup>)GetValue(GroupsProperty); }
            set { SetValue(GroupsProperty, value); }
        }

        public static readonly DependencyProperty SelectedGroupProperty = DependencyProperty.Register("SelectedGroup",
            typeof(QueryGroup), typeof(RMQueryGroupList), new FrameworkPropertyMetadata(null, SelectedGroupPropertyChangedCallback));
        public QueryGroup SelectedGroup
        {
            get { return (QueryGroup)GetValue(SelectedGroupProperty); }
            set { SetValue(SelectedGroupProperty, value); }
        }

        /// <summary>
        /// Runs for every change of SelectedGroup, whether set by the grid, the toggle or a
        /// binding. Null or an ID without a value deselects all records and checks All Radios. Any
        /// other group is looked up by reference among the grid records and selected; First throws
        /// if the group is not among them.
        /// </summary>
        private static void SelectedGroupPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var group = (QueryGroup)e.NewValue;
            var groupList = (RMQueryGroupList)sender;
            if (group == null || !group.ID.HasValue) //All Radios
            {
                foreach (var record in groupList.dgrGroups.SelectedItems.Records)
                {
                    record.IsSelected = false;
                }
                groupList.tbtAllRadios.IsChecked = true;
                return;
            }

            groupList.tbtAllRadios.IsChecked = false;
            var dataRecord = groupList.dgrGroups.Records.First(item => (item as DataRecord).DataItem == group);
            dataRecord.IsSelected = true;
        }

        public static readonly DependencyProperty RenameCommandProperty = DependencyProperty.Register("RenameCommand",
            typeof(ICommand), typeof(RMQueryGroupList));
        public ICommand RenameCommand
        {
            get { return GetValue(RenameCommandProperty) as ICommand; }
            set { SetValue(RenameCommandProperty, value); }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Edits the first cell of the active record, or of the first selected record when none is
        /// active, so at least one of them must exist.
        /// </summary>
        public void PrepareRename(QueryGroup queryGroup)
        {
            dgrGroups.ActiveCell = dgrGroups.ActiveRecord != null ? 
                ((DataRecord)dgrGroups.ActiveRecord).Cells[0] : 
                ((DataRecord)dgrGroups.SelectedItems.Records[0]).Cells[0];
            dgrGroups.ExecuteCommand(DataPresenterCommands.StartEditMode);
        }

        public void EndEditMode()
        {
            dgrGroups.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
        }
        #endregion

        #region Event Handlers
        private void dgrGroups_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            dgrGroups.ExecuteCommand(DataPresenterCommands.EndEditModeAndAcceptChanges);
        }

        /// <summary>
        /// Rejecting here keeps the old cell text. A non-string value, text that is empty after
        /// trimming, or text equal to the current value is refused without calling RenameCommand; "
        /// North " over "North" trims to the same name and is refused.
        /// </summary>
        private void dgrGroups_EditModeEnding(object sender, EditModeEndingEventArgs e)
        {
            var value = e.Editor.Value as string;
            if (value == null)
            {
                e.AcceptChanges = false;
                return;
            }

            value = value.Trim();
            if (string.IsNullOrEmpty(value) || value == (string) e.Cell.Value)
            {
                e.AcceptChanges = false;
                return;
            }

            // Any exception from the command is swallowed and only cancels the edit.
            try
            {
                RenameCommand.Execute(value);
            }
            catch
            {
                e.AcceptChanges = false;
            }
        }

        /// <summary>
        /// Only cell selection updates SelectedGroup, from the first selected cell's record. When
        /// no cell is selected, as after the Clear calls elsewhere, the property keeps its value.
        /// </summary>
        private void dgrGroups_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            if (dgrGroups.SelectedItems.Cells.Count == 0)
            {
                return;
            }
            SelectedGroup = (QueryGroup)dgrGroups.SelectedItems.Cells[0].Record.DataItem;
        }

        /// <summary>
        /// The guard makes this a no-op when All Radios is already in effect. This matters because
        /// the property callback itself checks the toggle and would otherwise re-enter here.
        /// Clearing the cells and active record first keeps the grid from showing a group while All
        /// Radios is on.
        /// </summary>
        private void tbtAllRadios_Checked(object sender, RoutedEventArgs e)
        {
            if (SelectedGroup != null && SelectedGroup.ID != null)
            {
                dgrGroups.SelectedItems.Cells.Clear();
                dgrGroups.ActiveRecord = null;
                SelectedGroup = new QueryGroup();
            }
        }

        /// <summary>
        /// The toggle cannot be switched off by hand while no real group is selected. It unchecks
        /// only through the property callback, which runs after SelectedGroup already holds a group
        /// with an ID.
        /// </summary>
        private void tbtAllRadios_Unchecked(object sender, RoutedEventArgs e)
        {
            if (SelectedGroup == null || SelectedGroup.ID == null)
                tbtAllRadios.IsChecked = true;
        }

        public void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Commits an active edit when focus leaves the grid, apart from the two cases ignored
        /// above.
        /// </summary>
        void dgrQueryGroups_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.NewFocus == null)
                return;//Ignore it when user switch to other application.
            if (e.NewFocus is ContextMenu)
            {
                ContextMenu menu = e.NewFocus as ContextMenu;
                TextBox txtBox = menu.PlacementTarget as TextBox;
                RMDataGrid parent = Utility.FindVisualParent<RMDataGrid>(txtBox);
                if (parent == dgrGroups)
                    return;//Ignore the case when the edit mode TextBox for query group list is activated by right clicking.
            }
            if (dgrGroups.ActiveCell != null && dgrGroups.ActiveCell.IsInEditMode)
            {                
                dgrGroups.ActiveCell.EndEditMode();
            }
        }

        /// <summary>
        /// Makes the right-clicked row the only selected and active row before its context menu
        /// opens. This lets PrepareRename find it as ActiveRecord. Selecting its first cell lets
        /// dgrGroups_SelectedItemsChanged, which reads SelectedItems.Cells, move SelectedGroup to
        /// it.
        /// </summary>
        void DataRecordPresenter_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            dgrGroups.SelectedItems.Records.Clear();
            dgrGroups.SelectedItems.Cells.Clear();
            dgrGroups.ActiveRecord = null;
            dgrGroups.ActiveCell = null;
            (sender as DataRecordPresenter).Record.IsSelected = true;
            ((sender as DataRecordPresenter).Record as DataRecord).Cells[0].IsSelected = true;
            dgrGroups.ActiveRecord = (sender as DataRecordPresenter).Record;
            dgrGroups.ActiveCell = ((sender as DataRecordPresenter).Record as DataRecord).Cells[0];
        }

        /// <summary>
        /// Hit-tests the release point. A click outside every row, such as on empty grid space,
        /// commits an open edit, while clicks inside rows are left to the grid.
        /// </summary>
        private void dgrQueryGroups_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var element = dgrGroups.InputHitTest(Mouse.GetPosition(dgrGroups)) as UIElement;
            if (element == null)
                return;
            var dataRecordPresenter = Utility.FindVisualParent<DataRecordPresenter>(element);
            if (dataRecordPresenter == null && dgrGroups.ActiveCell != null && dgrGroups.ActiveCell.IsInEditMode)
            {
                dgrGroups.ActiveCell.EndEditMode();
            }
        }

        /// <summary>
        /// A right click checks the toggle, which switches to All Radios through
        /// tbtAllRadios_Checked.
        /// </summary>
        private void tbtAllRadios_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var toggleBox = sender as RMToggleButton;
            toggleBox.IsChecked = true;
        }

        #endregion
    }
}
