/*
 * Shows zones and their embedded channel sets in one grouped grid, and keeps the grid, the
 * selection and the presenter's commands in step. ReBindingItemsSource is the entry point: it
 * turns the active category's sets into flat parent-child rows, moves the CollectionChanged
 * handler from the old collection to the new one, strips invisible rows, then builds the columns
 * once from the set editors' field lists. When the active cell changes, the set that owns that
 * cell becomes the category's only selection, ActiveField is updated, and the presenter's
 * embedded-set commands are told to re-query CanExecute. A refresh event for zone moves resets
 * positions and rebinds the grid, and unloading clears the columns and grouping so that the next
 * binding rebuilds them. The converters and the comparer at the end supply position values,
 * position sorting and the channel category behind a top-level field.
 */
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Shapes;

    using Infragistics.Collections;
    using Infragistics.Controls.Grids;
    using Infragistics.Controls.Grids.Primitives;
    using Infragistics.Windows;

    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.RadioManagement.Events;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Commands;
    using System.Windows.Threading;

    using global::CommonUtility;
    using Pritatro.CommonCPS.ResourceRepository;
    using CommonServiceLocator;
    using Pritatro.Common.LogUtility;

    /// <summary>
    /// Interaction logic for RMZoneList1.xaml
    /// </summary>
    public partial class RMZoneList1 : XamGridContainer
    {
        /// <summary>
        /// The SetPresenter dependency property.
        /// </summary>
        public static readonly DependencyProperty SetPresenterProperty = DependencyProperty.Register(
                "SetPresenter",
                typeof(RMSetPresenter),
                typeof(RMZoneList1),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The ActiveField dependency property.
        /// </summary>
        public static readonly DependencyProperty ActiveFieldProperty = DependencyProperty.Register(
                "ActiveField",
                typeof(FieldBase),
                typeof(RMZoneList1),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// PCR_ZONE_SETCATEGORY_NAME
        /// </summary>
        private const string PCR_ZONE_SETCATEGORY_NAME = "Zone";

        /// <summary>
        /// PCR_CHANNEL_SETCATEGORY_NAME
        /// </summary>
        private const string PCR_CHANNEL_SETCATEGORY_NAME = "ConventionalPersonality";

        /// <summary>
        /// SetLibrary
        /// </summary>
        private const string SET_LIBRARY = "Pritatro.CommonCPS.RadioManagement.SetLibrary";

        /// <summary>
        /// groupColumns
        /// </summary>
        private readonly List<Column> groupColumns = new List<Column>();

        /// <summary>
        /// isLoadedFieldLayout
        /// </summary>
        private bool isLoadedFieldLayout = false;

        /// <summary>
        /// RMZoneList1 constructor
        /// </summary>
        public RMZoneList1()
        {
            this.InitializeComponent();
            // The Unloaded handler clears the columns, the grouping and isLoadedFieldLayout, so a
            // control that is loaded again gets fresh columns on its next ReBindingItemsSource
            // call.
            this.Unloaded += new RoutedEventHandler(this.RMZoneList1_Unloaded);
            // The voice file buttons are bound while their container is visible and unbound when
            // it hides, so they only track the DataContext while they can be seen.
            this.gridVoiceFileCommand.IsVisibleChanged += new DependencyPropertyChangedEventHandler(this.gridVoiceFileCommand_IsVisibleChanged);
            // Ctrl plus the mouse wheel over the grid zooms it through Utility.ZoomInOut; without
            // Ctrl the wheel is left alone.
            this.grdZones.PreviewMouseWheel += new MouseWheelEventHandler(this.ScrollViewer_PreviewMouseWheel);

            // The aggregator comes from the global service locator, so every published
            // RefreshRequestedEvent reaches this instance, and the handler filters by payload.
            IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            eventAggregator.GetEvent<RefreshRequestedEvent>().Subscribe(this.OnRefreshZoneGridAfterMovedSet);
        }

        private void OnRefreshZoneGridAfterMovedSet(object param)
        {
            // The cursor is saved before the wait cursor is shown, and the finally block restores
            // it on every path, including the early returns below.
            Cursor previousCursor = this.Cursor;
            this.Cursor = Cursors.Wait;
            try
            {
                // Only a grid bound to the flat row collection that ReBindingItemsSource supplies
                // has zone positions to reset, so any other source is ignored.
                if (!(this.grdZones.ItemsSource is ObservableCollectionFast<FlatParentChildSet>))
                {
                    return;
                }

                if (this.SetPresenter == null)
                {
                    return;
                }

                // The payload is expected to be a category name string; any other type becomes
                // null and matches nothing.
                var moveType = param as string;

                if (moveType == PCR_ZONE_SETCATEGORY_NAME)
                {
                    // Positions are reset first so that the rebound rows show the new values; then
                    // the grid is rebound, and last the presenter resets its layout.
                    this.ResetZonePosition();
                    this.Refresh();
                    this.SetPresenter.ResetLayout();
                }
            }
            finally
            {
                this.Cursor = previousCursor;
            }
        }

        /// <summary>
        /// Asks each flat row to reset its parent set's position, and does nothing when the grid is
        /// not bound to the flat row collection.
        /// </summary>
        private void ResetZonePosition()
        {
            var itemsSource = this.grdZones.ItemsSource as ObservableCollectionFast<FlatParentChildSet>;
            if (itemsSource == null)
            {
                return;
            }

            foreach (var flatParentChildSet in itemsSource)
            {
                flatParentChildSet.ResetParentSetPosition();
            }
        }

        private void Refresh()
        {
            // The grid is set to null and then given the same collection again, so it drops its
            // current rows and rebuilds them from current data without a new collection.
            IEnumerable source = this.grdZones.ItemsSource;

            this.grdZones.ItemsSource = null;

            this.grdZones.ItemsSource = source;
        }

        /// <summary>
        /// Gets the SetPresenter property.
        /// </summary>
        public RMSetPresenter SetPresenter
        {
            // Callers cannot set this property; in this code it is written only by
            // UserControl_DataContextChanged, from a search of the logical tree.
            get
            {
                return (RMSetPresenter)this.GetValue(SetPresenterProperty);
            }
        }

        /// <summary>
        /// Gets the ActiveField property.
        /// </summary>
        public FieldBase ActiveField
        {
            // Written by grdZones_ActiveCellChanged: it is null when no cell is active or the cell
            // holds a NullField, and otherwise it holds the active field or the parent set's
            // SetName field.
            get
            {
                return (FieldBase)this.GetValue(ActiveFieldProperty);
            }
        }

        /// <summary>
        /// UserControl_DataContextChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The presenter is looked up again on each DataContext change, so it follows where the
            // control now sits; OnRefreshZoneGridAfterMovedSet returns early when none is found.
            RMSetPresenter rmSetPresenter = Utility.FindRMSetPresenterInLogicTree(this);
            this.SetValue(RMZoneList1.SetPresenterProperty, rmSetPresenter);
        }

        /// <summary>
        /// grdZones_ActiveCellChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void grdZones_ActiveCellChanged(object sender, EventArgs e)
        {
            // With no active cell, or a NullField placeholder, ActiveField is cleared and the
            // category's selected sets are left as they were.
            if (this.grdZones.ActiveCell == null || this.grdZones.ActiveCell.Value is NullField)
            {
                base.SetValue(RMZoneList1.ActiveFieldProperty, null);
            }
            else
            {
                // When the cell holds a field, its Parent is the owning Set and that set's Parent
                // is the SetCategory, so whichever set owns the field, whether zone or channel,
                // becomes the only selected set in its own category.
                if (this.grdZones.ActiveCell.Value is FieldBase)
                {
                    SetCategory setCategory = (this.grdZones.ActiveCell.Value as FieldBase).Parent.Parent as SetCategory;
                    setCategory.SelectedSets.Clear();
                    setCategory.SelectedSets.Add((this.grdZones.ActiveCell.Value as FieldBase).Parent as Set);

                    base.SetValue(RMZoneList1.ActiveFieldProperty, this.grdZones.ActiveCell.Value as FieldBase);
                }
                else
                {
                    // Any other cell value, such as a position number from the position converter,
                    // falls back to the row's parent set; that set is selected and its SetName
                    // field becomes the active field.
                    FlatParentChildSet flatParentChildSet = this.grdZones.ActiveCell.Row.Data as FlatParentChildSet;
                    SetCategory setCategory = flatParentChildSet.ParentSet.Parent as SetCategory;
                    setCategory.SelectedSets.Clear();
                    setCategory.SelectedSets.Add(flatParentChildSet.ParentSet);

                    base.SetValue(RMZoneList1.ActiveFieldProperty, flatParentChildSet.ParentSet.Fields["SetName"]);
                }
            }

            // The selection and the active field have just changed, so each embedded-set command
            // re-queries CanExecute and the buttons bound to them update.
            this.SetPresenter.AddEmbeddedSetCommand.RaiseCanExecuteChanged();
            this.SetPresenter.AddMultipleSetsCommand.RaiseCanExecuteChanged();
            this.SetPresenter.DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
            this.SetPresenter.EditEmbeddedSetCommand.RaiseCanExecuteChanged();
            this.SetPresenter.MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
            this.SetPresenter.MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
            this.SetPresenter.PrepareCopyEmbeddedSetCommand.RaiseCanExecuteChanged();
            this.SetPresenter.PrepareShowEmbeddedSetRelatedSetsCommand.RaiseCanExecuteChanged();
            this.SetPresenter.PrepareShowEmbeddedSetRelatedConfigurationsCommand.RaiseCanExecuteChanged();
            this.SetPresenter.PrepareMoveEmbeddedSetCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// grdZones_MouseRightButtonDown
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void grdZones_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var headerCheckBoxClicked = e.OriginalSource as DependencyObject;
            // Walks up from the clicked element: a right-click anywhere inside a header cell opens
            // the column chooser, and right-clicks on data cells do nothing here.
            var isHeaderCheckBoxParent = Infragistics.Windows.Utilities.GetAncestorFromType(headerCheckBoxClicked, typeof(HeaderCellControl), true);

            if (isHeaderCheckBoxParent != null)
            {
                this.grdZones.ShowColumnChooser();
            }
        }

        /// <summary>
        /// RMZoneList1_Unloaded
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void RMZoneList1_Unloaded(object sender, RoutedEventArgs e)
        {
            // Clearing the grouping, the saved group columns and all columns, then resetting the
            // flag, makes the next LoadFieldsLayout rebuild everything; if the flag stayed true,
            // it would skip building and the grid would have no columns.
            grdZones.ItemsSource = null;
            grdZones.GroupBySettings.GroupByColumns.Clear();
            groupColumns.Clear();
            grdZones.Columns.Clear();
            isLoadedFieldLayout = false;
        }

        /// <summary>
        /// gridVoiceFileCommand_IsVisibleChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void gridVoiceFileCommand_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // IsVisible carries a bool; true rebinds the two voice file buttons and false clears
            // their bindings.
            Rebinding4SetVoiceFileCommandAndClearVoiceFileCommand((bool)e.NewValue);
        }

        /// <summary>
        /// Rebinding4SetVoiceFileCommandAndClearVoiceFileCommand
        /// </summary>
        /// <param name="rebindOrCleanBind">rebindOrCleanBind</param>
        private void Rebinding4SetVoiceFileCommandAndClearVoiceFileCommand(bool rebindOrCleanBind)
        {
            // Bindings are made only when the container is visible and a DataContext exists;
            // otherwise all four bindings are cleared.
            if (rebindOrCleanBind && this.DataContext != null)
            {
                // The converter is fetched by key from this control's own Resources, and the as
                // cast gives null if that resource is not an IValueConverter.
                IValueConverter converter = this.Resources["BoolToVisibilityConverter"] as IValueConverter;

                // The source is the control itself and the path runs through DataContext, so the
                // binding follows a new DataContext or a new ActiveSetCategory as long as the
                // objects on the path raise change notifications.
                Binding bindingForVisibility = new Binding()
                {
                    Source = this,
                    Path = new PropertyPath("DataContext.Configuration.ActiveSetCategory.SetVoiceFileCommand.IsVisible"),
                    Converter = converter
                };

                this.btnSetVa.SetBinding(Button.VisibilityProperty, bindingForVisibility);

                Binding bindingForCommand = new Binding()
                {
                    Source = this,
                    Path = new PropertyPath("DataContext.Configuration.ActiveSetCategory.SetVoiceFileCommand")
                };

                this.btnSetVa.SetBinding(Button.CommandProperty, bindingForCommand);

                bindingForVisibility = new Binding()
                {
                    Source = this,
                    Path = new PropertyPath("DataContext.Configuration.ActiveSetCategory.ClearVoiceFileCommand.IsVisible"),
                    Converter = converter
                };

                this.btnClearVa.SetBinding(Button.VisibilityProperty, bindingForVisibility);

                bindingForCommand = new Binding()
                {
                    Source = this,
                    Path = new PropertyPath("DataContext.Configuration.ActiveSetCategory.ClearVoiceFileCommand")
                };

                this.btnClearVa.SetBinding(Button.CommandProperty, bindingForCommand);
            }
            else
            {
                // ClearBinding drops the local value as well, so each button's Visibility and
                // Command fall back to what styles or defaults give.
                BindingOperations.ClearBinding(this.btnSetVa, Button.VisibilityProperty);
                BindingOperations.ClearBinding(this.btnSetVa, Button.CommandProperty);
                BindingOperations.ClearBinding(this.btnClearVa, Button.VisibilityProperty);
                BindingOperations.ClearBinding(this.btnClearVa, Button.CommandProperty);
            }
        }

        /// <summary>
        /// ScrollViewer_PreviewMouseWheel
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Either Ctrl key counts, and the sign of Delta picks the zoom direction; Handled is
            // never set, so the wheel event still goes on to the grid.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                XamGrid grid = sender as XamGrid;
                Utility.ZoomInOut(grid, e.Delta);
            }
        }

        /// <summary>
        /// LoadFieldsLayout
        /// </summary>
        /// <param name="TopsetCategoryName">.</param>
        /// <param name="EmbeddedSetCategoryName">.</param>
        /// <param name="startColumnIndex">.</param>
        /// <param name="setCategory">.</param>
        private void LoadFieldsLayout(string TopsetCategoryName, string EmbeddedSetCategoryName, int startColumnIndex, SetCategory setCategory)
        {
            // Columns are built only once per load, so repeated ReBindingItemsSource calls do not
            // add duplicate columns.
            if (!isLoadedFieldLayout)
            {
                // Generate Top set's columns
                RMSetEditor setEditor = SetEditorLibrary.GetSetEditor(TopsetCategoryName, false, false);
                // The top category's editor gives the field list, and columns are added in that
                // list's order.
                List<RMFieldEditor> fieldEditorList = setEditor.GetFieldEditorList();

                // The position column for the parent set sorts rows with PositionSortComparer and
                // shows ParentSet.Position, because the converter is given the parameter
                // ParentSet.
                UnboundColumn positionColumn = new UnboundColumn()
                {
                    Key = "Position",
                    IsSortable = true,
                    SortComparer = new PositionSortComparer(),
                    HeaderText = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Model_Set_Position,
                    ItemTemplate = (DataTemplate)this.Resources["InvalidAndPositionCellColumnDataTemplate"],
                    MergedItemTemplate = (DataTemplate)this.Resources["InvalidAndPositionMergedCellColumnDataTemplate"],
                    ValueConverter = new UnboundColumnPoisitionValueConverter(),
                    ValueConverterParameter = "ParentSet"
                };

                grdZones.Columns.Add(positionColumn);
                // Only top-set columns go into groupColumns, so the grid groups and merges rows
                // per zone, while the embedded channel columns vary row by row.
                this.groupColumns.Add(positionColumn);

                // startColumnIndex rises only for added columns and carries on into the embedded
                // loop: with a start of 2 and three shown zone fields, the zone columns get 2, 3
                // and 4, and the first channel column gets 5.
                fieldEditorList.ForEach(editor =>
                {
                    RMCellPresentableFieldEditor fieldEditor = editor as RMCellPresentableFieldEditor;
                    // A field is shown only if its editor can be shown in cells, is marked for the
                    // grid, and is not tied out; top-set fields are checked with null as the
                    // embedded category.
                    if (fieldEditor != null && fieldEditor.IsShowingOnDataGrid && !setCategory.IsFieldTiedOut(fieldEditor.Name, null))
                    {
                        UnboundColumn unboundColumn = DatagridFieldCreator.GetUnboundColumnByFieldEditor(fieldEditor, startColumnIndex++, true, true);

                        this.grdZones.Columns.Add(unboundColumn);
                        this.groupColumns.Add(unboundColumn);
                    }
                });

                // Generate Embedded Set's columns
                RMSetEditor embeddedSetEditor = SetEditorLibrary.GetSetEditor(EmbeddedSetCategoryName, false, false);
                List<RMFieldEditor> embeddedSetFieldEditorList = embeddedSetEditor.GetFieldEditorList();

                // A blank-header column that cannot be hidden; its templates show the embedded
                // set's invalid state, read through the converter path ChildSet|SetName.
                UnboundColumn invaildEmbeddedSetColumn = new UnboundColumn()
                {
                    Key = "EmbeddedSetInvaild",
                    IsHideable = false,
                    HeaderText = " ",
                    IsSortable = false,
                    ItemTemplate = (DataTemplate)this.Resources["InvalidEmbeddedSetCellColumnDataTemplate"],
                    MergedItemTemplate = (DataTemplate)this.Resources["InvalidEmbeddedSetMergedCellColumnDataTemplate"],
                    ValueConverter = new UnboundColumnValueConverter(),
                    ValueConverterParameter = "ChildSet|SetName"
                };

                // This column and all embedded columns stay out of groupColumns, so they are never
                // used for grouping.
                this.grdZones.Columns.Add(invaildEmbeddedSetColumn);

                // The embedded position column uses the same converter and parameter as the
                // invalid column, and its templates decide what is shown.
                var positionEmbeddedSetColumn = new UnboundColumn()
                {
                    Key = "EmbeddedSetPosition",
                    HeaderText = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Model_Set_Position,
                    ItemTemplate = (DataTemplate)this.Resources["PoistionEmbeddedSetCellColumnDataTemplate"],
                    MergedItemTemplate = (DataTemplate)this.Resources["PoistionEmbeddedSetMergedCellColumnDataTemplate"],
                    ValueConverter = new UnboundColumnValueConverter(),
                    ValueConverterParameter = "ChildSet|SetName"
                };

                this.grdZones.Columns.Add(positionEmbeddedSetColumn);

                embeddedSetFieldEditorList.ForEach(editor =>
                {
                    RMCellPresentableFieldEditor fieldEditor = editor as RMCellPresentableFieldEditor;
                    if (fieldEditor != null && fieldEditor.IsShowingOnDataGrid && !setCategory.IsFieldTiedOut(fieldEditor.Name, EmbeddedSetCategoryName))
                    {
                        grdZones.Columns.Add(DatagridFieldCreator.GetUnboundColumnByFieldEditor(fieldEditor, startColumnIndex++, false, true));
                    }
                });

                // The flag is set only after every column has been added.
                isLoadedFieldLayout = true;
            }

            // Grouping is applied again whenever the group-by list is empty at call time, even if
            // the columns were already built, so a grid whose grouping was cleared gets it back.
            if (!this.grdZones.GroupBySettings.GroupByColumns.Any())
            {
                this.groupColumns.ForEach(column =>
                {
                    this.grdZones.GroupBySettings.GroupByColumns.Add(column);
                });
            }
        }

        /// <summary>
        /// ReBindingItemsSource
        /// </summary>
        /// <param name="datasrouceConverter">.</param>
        /// <param name="activeSetCategory">.</param>
        public void ReBindingItemsSource(IValueConverter datasrouceConverter, SetCategory activeSetCategory)
        {
            // The converter is called with only the value and nulls for its other arguments; a
            // result that is not the flat row collection becomes null, and the grid is then bound
            // to nothing.
            var itemsSource = datasrouceConverter.Convert(activeSetCategory.Sets, null, null, null) as ObservableCollectionFast<FlatParentChildSet>;

            // This is a reference check: when the same collection comes back, handlers are not
            // wired again, so there is no double subscription, but the layout step below still
            // runs.
            if (this.grdZones.ItemsSource != itemsSource)
            {
                // Invisible rows are removed before the collection is bound, so the grid never
                // shows them.
                this.RemoveInvisibleItems(itemsSource);

                // The old collection is unsubscribed, so its later changes no longer prune rows in
                // a collection this grid has stopped showing.
                var oldItemsSource = this.grdZones.ItemsSource as ObservableCollection<FlatParentChildSet>;
                if (oldItemsSource != null)
                {
                    oldItemsSource.CollectionChanged -= this.ItemsSource_CollectionChanged;
                }

                if (itemsSource != null)
                {
                    itemsSource.CollectionChanged += this.ItemsSource_CollectionChanged;
                }

                this.grdZones.ItemsSource = itemsSource;
            }

            // Zone is the top category and ConventionalPersonality the embedded one; field columns
            // start at index 2.
            this.LoadFieldsLayout(PCR_ZONE_SETCATEGORY_NAME, PCR_CHANNEL_SETCATEGORY_NAME, 2, activeSetCategory);
        }

        /// <summary>
        /// ItemsSource_CollectionChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change rescans the whole collection; a sender of another type becomes null, and
            // RemoveInvisibleItems then does nothing.
            var itemsSource = sender as ObservableCollectionFast<FlatParentChildSet>;
            this.RemoveInvisibleItems(itemsSource);
        }

        /// <summary>
        /// RemoveInvisibleItems
        /// </summary>
        /// <param name="itemsSource">itemsSource</param>
        private void RemoveInvisibleItems(ObservableCollectionFast<FlatParentChildSet> itemsSource)
        {
            if (itemsSource != null)
            {
                // Rows are gathered first and removed afterwards, because removing items while a
                // foreach runs over the collection would break the enumeration; for rows visible,
                // hidden, visible, hidden, one RemoveRange call removes the two hidden rows.
                List<FlatParentChildSet> removingItems = new List<FlatParentChildSet>();

                foreach (FlatParentChildSet item in itemsSource)
                {
                    if (!item.IsVisible)
                    {
                        removingItems.Add(item);
                    }
                }

                itemsSource.RemoveRange(removingItems);
            }
        }
    }

    /// <summary>
    /// UnboundColumnPoisitionValueConverter
    /// </summary>
    internal class UnboundColumnPoisitionValueConverter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            FlatParentChildSet flatParentChildSet = value as FlatParentChildSet;
            // The parameter ParentSet picks the parent set's position, and any other parameter
            // picks the child set's position.
            if (parameter.ToString() == "ParentSet")
            {
                return flatParentChildSet.ParentSet.Position;
            }
            else
            {
                return flatParentChildSet.ChildSet.Position;
            }
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// PositionSortComparer
    /// </summary>
    internal class PositionSortComparer : IComparer<FlatParentChildSet>
    {
        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="x">x.</param>
        /// <param name="y">y.</param>
        /// <returns>Return the value.</returns>
        public int Compare(FlatParentChildSet x, FlatParentChildSet y)
        {
            // Sorts ascending by parent position, so rows of the same zone compare as equal:
            // positions 3 and 1 give a positive result, and 1 sorts first.
            return x.ParentSet.Position.CompareTo(y.ParentSet.Position);
        }
    }

    /// <summary>
    /// ActiveFieldToChannelSetCategoryConveter
    /// </summary>
    internal class ActiveFieldToChannelSetCategoryConveter : IValueConverter
    {
        /// <summary>
        /// Convert
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a field gives null, so the target receives no category.
            var field = value as FieldBase;

            if (field == null)
            {
                return null;
            }

            // A field's Parent is its Set, and that set's Parent is its SetCategory.
            SetCategory parentSetCategory = (field.Parent as Set).Parent as SetCategory;
            Set parentSet = field.Parent as Set;

            // Only fields of top-level sets lead to a channel category; fields of embedded sets
            // give null.
            if (parentSetCategory.IsTopSet)
            {
                // The field key depends on RuntimeInfo.PACIdentifier, Channel for Nienver and
                // ZoneItems otherwise; if the field under that key is not a CollectionField, the
                // result is null.
                var channelCollectionField = parentSet.Fields[RuntimeInfo.PACIdentifier == PACIdentifier.Nienver ? "Channel" : "ZoneItems"] as CollectionField;
                if (channelCollectionField != null)
                {
                    return channelCollectionField.SetCategory;
                }
            }

            return null;
        }

        /// <summary>
        /// ConvertBack
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
