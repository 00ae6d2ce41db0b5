/*
 * Hosts a data grid that lists the sets of an embedded set category, one row per set, and connects
 * its selection, editing, copy/paste, move and export actions to the RMSetPresenter found above it
 * in the tree. When the DataContext becomes a CollectionField, the control builds the grid columns
 * from that category's set editor, or re-filters existing ones. It binds EmbeddedSetCategory to
 * the field's category and attaches handlers for property, visibility and collection changes; a
 * DataContext that is not a CollectionField detaches them again. Grid selection changes flow back
 * into the category's SelectedSets and ActiveSet, and then make the presenter's commands and the
 * local commands that wrap them re-query CanExecute. The DataContext work waits for Loaded while
 * the control is not yet in a window, and row activation waits until the grid has loaded.
 */
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors.Events;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;
using Pritatro.CommonCPS.RadioManagement.Converters;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Represents a control that can be used to edit embedded Set objects.
    /// </summary>
    public partial class RMEmbeddedSetFieldEditor : RMCellPresentableFieldEditor
    {
        /// <summary>
        /// Registered with a public getter only; the control assigns it through SetValue when the
        /// DataContext changes, and clears it to null when the DataContext is not a
        /// CollectionField.
        /// </summary>
        public static readonly DependencyProperty SetPresenterProperty = DependencyProperty.Register(
            "SetPresenter", typeof(RMSetPresenter), typeof(RMEmbeddedSetFieldEditor),
            new FrameworkPropertyMetadata((object)null));

        //Refresh group fields if they are in sorted style. Normal style need not to refresh sorted field.
        //Performance is not good if need to refresh all grids field in sorted style.
        //Only refresh when set category data changed.
        public static readonly DependencyProperty ForceRefreshSortedFieldProperty = DependencyProperty.Register(
            "ForceRefreshSortedField", typeof(bool), typeof(RMEmbeddedSetFieldEditor),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Holds the category whose Sets fill the grid and whose SelectedSets and ActiveSet the
        /// selection handlers keep in step with the grid; binds two-way by default, so the category
        /// taken from the CollectionField flows back to a bound source.
        /// </summary>
        public static readonly DependencyProperty EmbeddedSetCategoryProperty = DependencyProperty.Register(
       "EmbeddedSetCategory", typeof(SetCategory), typeof(RMEmbeddedSetFieldEditor),
       new FrameworkPropertyMetadata(null,
       FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Defaults to 350.0 device-independent units.
        /// </summary>
        public static readonly DependencyProperty SetsDataGridMaxHeightProperty = DependencyProperty.Register(
            "SetsDataGridMaxHeight", typeof(double), typeof(RMEmbeddedSetFieldEditor),
            new FrameworkPropertyMetadata(350.0d));

        /// <summary>
        /// Registered with a change callback and no explicit default, so it starts at false and the
        /// callback runs only when the effective value actually changes.
        /// </summary>
        public static readonly DependencyProperty IsInGridEditingOnlyProperty = DependencyProperty.Register(
            "IsInGridEditingOnly", typeof(bool), typeof(RMEmbeddedSetFieldEditor),
            new FrameworkPropertyMetadata(IsInGridEditingOnlyPropertyChangedCallback));

        /// <summary>
        /// Read only when the grid columns are built and when preview cells are created, so a later
        /// change does not add or remove the set-name column of an existing layout.
        /// </summary>
        public static readonly DependencyProperty IsShowingSetNameProperty = DependencyProperty.Register(
            "IsShowingSetName", typeof(bool), typeof(RMEmbeddedSetFieldEditor),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Filled with the FieldBase values of the selected cells each time the set context menu
        /// opens, ordered by row index, just before FillDownCommand re-queries CanExecute.
        /// </summary>
        public static readonly DependencyProperty FillDownSourceFieldsProperty = DependencyProperty.Register(
            "FillDownSourceFields", typeof(IList<FieldBase>), typeof(RMEmbeddedSetFieldEditor),
            new FrameworkPropertyMetadata((object)null));

        /// <summary>
        /// When true, ConfigureEditorLayout disables the add, delete, fill-down and related-sets
        /// menu items, and the DataContext handler turns off the category's context-menu delete
        /// action; nothing here turns them back on.
        /// </summary>
        public static readonly DependencyProperty DisableAddDeleteShowProperty =
            DependencyProperty.Register("DisableAddDeleteShow", typeof(bool), typeof(RMEmbeddedSetFieldEditor),
                                        new FrameworkPropertyMetadata(false));

        /// <summary>
        /// When false, the grid's field chooser is cancelled as it opens.
        /// </summary>
        public static readonly DependencyProperty IsColumnSelectorEnabledProperty =
            DependencyProperty.Register("IsColumnSelectorEnabled", typeof(bool), typeof(RMEmbeddedSetFieldEditor),
                                        new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Maps the Name of each column built from a field editor to its Field, so visibility
        /// events can find it; the leading label, Position and SetName columns are not in it.
        /// </summary>
        private readonly Dictionary<string, Field> _fieldDic = new Dictionary<string, Field>();
        /// <summary>
        /// Keeps every built column in creation order, including tied-out ones left out of the
        /// layout, so RefreshFieldsLayout can rebuild the layout in that order.
        /// </summary>
        private readonly List<Field> _allFieldList = new List<Field>();

        /// <summary>
        /// Names visible after the last FieldVisibilityChanged event; it starts empty, so the first
        /// event shows every listed name that has a column.
        /// </summary>
        private IEnumerable<string> _visibleFieldList = new List<string>();

        /// <summary>
        /// Id of the set selected before an edit, copy or Ctrl+E; it is used once to reselect that
        /// row after the next DataContext change, then cleared.
        /// </summary>
        private Guid? _lastActiveSetId;
        /// <summary>
        /// Holds the latest DataContextChanged arguments so the deferred Loaded handler can replay
        /// them.
        /// </summary>
        private DependencyPropertyChangedEventArgs DataContextChangedArgs;

        public RMEmbeddedSetFieldEditor()
        {
            // Handlers are wired before any DataContext arrives. The display-settings subscription
            // through the service locator's event aggregator recomputes MaxWidth whenever the
            // screen changes, and SetMaxWidth also runs once here.
            InitializeComponent();

            dgrSets.FieldChooserOpening += DgrSets_FieldChooserOpening;
            DataContextChanged += RMGridFieldEditor_DataContextChanged;
            PreviewKeyDown += RMEmbeddedSetFieldEditor_PreviewKeyDown;
            PreviewMouseRightButtonDown += RMEmbeddedSetFieldEditor_PreviewMouseRightButtonDown;
            Loaded += RMEmbeddedSetFieldEditor_Loaded;
            Unloaded += RMEmbeddedSetFieldEditor_Unloaded;
            SetMaxWidth();

            ServiceLocator.Current.GetInstance<IEventAggregator>()
                .GetEvent<DisplaySettingsChangedEvent>()
                .Subscribe(SystemEvents_DisplaySettingsChanged);

            // Selection changes and cell activation both route to UpdateSelectedItems, which keeps
            // the category's SelectedSets in step with the grid.
            dgrSets.SelectedItems.Records.CollectionChanged += Records_CollectionChanged;
            dgrSets.CellActivated += DgrSets_CellActivated;
            dgrSets.PreviewMouseLeftButtonDown += dgrSets_PreviewMouseLeftButtonDown;

            // Each local command wraps a presenter command, so the handlers below raise
            // CanExecuteChanged on them whenever selection or position changes.
            EditCommand = new DelegateCommand(Edit, CanEdit);

            CopyCommand = new DelegateCommand(Copy, CanCopy);
            PasteCommand = new DelegateCommand(Paste, CanPaste);
            MoveEmbeddedSetUpCommand = new DelegateCommand<SetCategory>(MoveEmbeddedSetUpAndFocusDataGrid, CanMoveEmbeddedSetUp);
            MoveEmbeddedSetDownCommand = new DelegateCommand<SetCategory>(MoveEmbeddedSetDownAndFocusDataGrid, CanMoveEmbeddedSetDown);
        }

        public ICommand EditCommand { get; private set; }
        public DelegateCommand CopyCommand { get; private set; }
        public DelegateCommand PasteCommand { get; private set; }
        public DelegateCommand<SetCategory> MoveEmbeddedSetUpCommand { get; private set; }
        public DelegateCommand<SetCategory> MoveEmbeddedSetDownCommand { get; private set; }
        public RMSetPresenter SetPresenter
        {
            // No setter: the value is written with SetValue inside this class.
            get { return (RMSetPresenter)GetValue(SetPresenterProperty); }
        }

        public bool ForceRefreshSortedField
        {
            get { return (bool)GetValue(ForceRefreshSortedFieldProperty); }
            set { SetValue(ForceRefreshSortedFieldProperty, value); }
        }

        public SetCategory EmbeddedSetCategory
        {
            get { return (SetCategory)GetValue(EmbeddedSetCategoryProperty); }
            set { SetValue(EmbeddedSetCategoryProperty, value); }
        }

        public double SetsDataGridMaxHeight
        {
            get { return (double)GetValue(SetsDataGridMaxHeightProperty); }
            set { SetValue(SetsDataGridMaxHeightProperty, value); }
        }

        /// <summary>
        /// Indicates whether to only allow editing in grid columns.
        /// </summary>
        public bool IsInGridEditingOnly
        {
            get { return (bool)GetValue(IsInGridEditingOnlyProperty); }
            set { SetValue(IsInGridEditingOnlyProperty, value); }
        }

        /// <summary>
        /// When the property becomes true, the editor's edit button and menu item lose their bound
        /// commands and are disabled, and one input binding is removed. The change is one-way: a
        /// later false leaves them as they are. Editors named EnhancedPrivacyKeys, RASKeys, AESKeys
        /// or OTAPAuthenticationKey skip all of this when RuntimeInfo.IsOperationModeSingle is
        /// true.
        /// </summary>
        private static void IsInGridEditingOnlyPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var fieldEditor = sender as RMEmbeddedSetFieldEditor;

            if (fieldEditor.Name == "EnhancedPrivacyKeys"
                || fieldEditor.Name == "RASKeys"
                || fieldEditor.Name == "AESKeys"
                || fieldEditor.Name == "OTAPAuthenticationKey")
                
            {
                if (RuntimeInfo.IsOperationModeSingle)
                {
                    return;
                }
            }

            if ((Boolean)e.NewValue)
            {
                BindingOperations.ClearBinding(fieldEditor.btnEdit, Button.CommandProperty);
                fieldEditor.btnEdit.IsEnabled = false;
                BindingOperations.ClearBinding(fieldEditor.mniEdit, MenuItem.CommandProperty);
                fieldEditor.mniEdit.IsEnabled = false;
                // Removes by position, so this depends on the order of the control's
                // InputBindings; with fewer than three entries RemoveAt throws
                // ArgumentOutOfRangeException.
                fieldEditor.InputBindings.RemoveAt(2);
            }
        }


        /// <summary>
        /// Indicates whether to show set name for single personality platform.
        /// </summary>
        public bool IsShowingSetName
        {
            get { return (bool)GetValue(IsShowingSetNameProperty); }
            set { SetValue(IsShowingSetNameProperty, value); }
        }

        public RMDataGridInfo GetGridInfo()
        {
            // Delegates to the grid's own GetGridInfo.
            return dgrSets.GetGridInfo();
        }

        public IList<FieldBase> FillDownSourceFields
        {
            get { return (IList<FieldBase>)GetValue(FillDownSourceFieldsProperty); }
            set { SetValue(FillDownSourceFieldsProperty, value); }
        }

        public bool DisableAddDeleteShow
        {
            get { return (bool)GetValue(DisableAddDeleteShowProperty); }
            set { SetValue(DisableAddDeleteShowProperty, value); }
        }

        public bool IsColumnSelectorEnabled
        {
            get { return (bool)GetValue(IsColumnSelectorEnabledProperty); }
            set { SetValue(IsColumnSelectorEnabledProperty, value); }
        }

        private void DgrSets_FieldChooserOpening(object sender, FieldChooserOpeningEventArgs e)
        {
            if (!IsColumnSelectorEnabled)
            {
                e.Cancel = true;
            }
        }

        private void RMEmbeddedSetFieldEditor_Unloaded(object sender, RoutedEventArgs e)
        {
            // After the first unload, a reload no longer re-attaches Sets_CollectionChangedUpdateExport from
            // here.
            Loaded -= RMEmbeddedSetFieldEditor_Loaded;
        }

        /// <summary>
        /// Subscribes the export refresh to the category's Sets and refreshes the export button at
        /// once, so its state matches the current set collection. Does nothing while the category
        /// or its Sets is null.
        /// </summary>
        private void RMEmbeddedSetFieldEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if (EmbeddedSetCategory != null && EmbeddedSetCategory.Sets != null)
            {
                EmbeddedSetCategory.Sets.CollectionChanged += Sets_CollectionChangedUpdateExport;
                ExportCommandButtonEnability();
            }
        }

        private void RMEmbeddedSetFieldEditor_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+E with exactly one selected set records that set's id before the key reaches
            // any input binding, because PreviewKeyDown tunnels first.
            if (e.Key == Key.E)
            {
                if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    if (EmbeddedSetCategory.SelectedSets.Count == 1)
                    {
                        SetLastActiveID();
                    }
                }
            }
        }

        private void RMEmbeddedSetFieldEditor_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Takes the active cell out of edit mode before the right click reaches the grid, so
            // the context menu opens from a non-editing state.
            dgrSets.ActiveCell?.EndEditMode();
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Records the id of the first selected set so its row can be reselected after the next
            // DataContext change.
            SetLastActiveID();
        }

        private void mniEdit_Click(object sender, RoutedEventArgs e)
        {
            // Same as btnEdit_Click, for the context-menu edit item.
            SetLastActiveID();
        }

        /// <summary>
        /// Rows for sets whose IsVisible is false are collapsed as each record is initialized. For
        /// visible rows being prepared for a sort, RefreshSortPosition is queued at Background
        /// priority, so it runs after the current initialization pass rather than inside it.
        /// </summary>
        private void dgrSets_InitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            var set = ((DataRecord)e.Record).DataItem as Set;
            if (set != null && !set.IsVisible)
            {
                e.Record.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (e.IsPreparingForSort)
                {
                    Dispatcher.BeginInvoke((Action)(() => { e.Record.RefreshSortPosition(); }),
                        DispatcherPriority.Background, null);
                }
            }
        }

        /// <summary>
        /// Names of visible, named columns in order of their actual column position; the unnamed
        /// leading label column is left out. Returns null when the grid has no field layout, and
        /// the query is lazy, so it reads the layout only when enumerated.
        /// </summary>
        public IEnumerable<string> GetFieldsInCorrectOrder
        {
            get
            {
                return dgrSets.FieldLayouts.Any() ? dgrSets.FieldLayouts[0].Fields.Where(
                    x => x.Visibility == Visibility.Visible && !string.IsNullOrEmpty(x.Name)).OrderBy(
                    f => f.ActualPosition.Column).Select(x => x.Name) : null;
            }
        }

        /// <summary>
        /// Uses the same filter and order as GetFieldsInCorrectOrder, so the two sequences pair up
        /// index by index; each item is the column's Label as text instead of its Name.
        /// </summary>
        public IEnumerable<string> TranslatedColumnName
        {
            get
            {
                return dgrSets.FieldLayouts.Any() ? dgrSets.FieldLayouts[0].Fields.Where(
                    x => x.Visibility == Visibility.Visible && !string.IsNullOrEmpty(x.Name)).OrderBy(
                    f => f.ActualPosition.Column).Select(x => x.Label.ToString()) : null;
            }
        }

        private void dgrSets_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only a click with exactly Shift or exactly Control held, not both, ends edit mode on
            // the active cell and selects it, so the click acts on the selection rather than on an
            // open editor.
            if (Keyboard.Modifiers == ModifierKeys.Shift || Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (dgrSets.ActiveCell != null && dgrSets.ActiveCell.IsInEditMode)
                {
                    dgrSets.ActiveCell.EndEditMode();
                    dgrSets.ActiveCell.IsSelected = true;
                }
            }
        }

        private void ctmSets_Opened(object sender, RoutedEventArgs e)
        {
            // Skips the refresh when the menu is not visible.
            if (!ctmSets.IsVisible) return;

            // Cells are sorted by record index, so selected cells in rows 5 and 2 give the row-2
            // value first; a cell whose value is not a FieldBase contributes null.
            FillDownSourceFields =
                dgrSets.SelectedItems.Cells.Cast<Cell>().OrderBy(cell => cell.Record.Index).Select(cell =>
                    cell.Value as FieldBase).ToList();

            SetPresenter.FillDownCommand.RaiseCanExecuteChanged();
            
            CopyCommand.RaiseCanExecuteChanged();
            PasteCommand.RaiseCanExecuteChanged();
        }

        private void ctmExtended_Opened(object sender, RoutedEventArgs e)
        {
            // Same CanExecute refresh for the second context menu, without the fill-down work.
            if (!ctmExtended.IsVisible) return;

            CopyCommand.RaiseCanExecuteChanged();
            PasteCommand.RaiseCanExecuteChanged();
        }

        private void SystemEvents_DisplaySettingsChanged(EventArgs e)
        {
            SetMaxWidth();
        }

        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs on each change of the grid's selected records and does nothing before a data
            // source is set or the control is loaded.
            if (dgrSets.DataSource == null || !IsLoaded) return;
            UpdateSelectedItems();

            // The grid's active item becomes the category's ActiveSet only when its Parent is this
            // category; with no active item the ActiveSet is cleared.
            // PreventInvokeActiveSetChangedEvent is set around the assignment and reset right
            // after.
            var lastedSelectSet = dgrSets.ActiveDataItem as Set;
            if (lastedSelectSet != null)
            {
                if (lastedSelectSet.Parent.Equals(EmbeddedSetCategory))
                {
                    EmbeddedSetCategory.PreventInvokeActiveSetChangedEvent = true;
                    EmbeddedSetCategory.ActiveSet = lastedSelectSet;
                    EmbeddedSetCategory.PreventInvokeActiveSetChangedEvent = false;
                }
            }
            else
            {
                EmbeddedSetCategory.ActiveSet = null;
            }

            // Removing before adding keeps exactly one Sets_CollectionChanged subscription,
            // however often the selection changes.
            var sets = dgrSets.DataSource as ObservableCollection<Set>;
            sets.CollectionChanged -= Sets_CollectionChanged;
            sets.CollectionChanged += Sets_CollectionChanged;

            // The selection decides whether the presenter's delete, edit, copy, move and
            // related-sets commands and the local wrappers can run, so each one re-queries
            // CanExecute.
            if (SetPresenter != null)
            {
                SetPresenter.DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
                SetPresenter.EditEmbeddedSetCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                SetPresenter.PrepareCopyEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.PrepareShowEmbeddedSetRelatedSetsCommand.RaiseCanExecuteChanged();
                SetPresenter.PrepareMoveEmbeddedSetCommand.RaiseCanExecuteChanged();
                CopyCommand.RaiseCanExecuteChanged();
                PasteCommand.RaiseCanExecuteChanged();
            }
        }

        private void DgrSets_CellActivated(object sender, CellActivatedEventArgs e)
        {
            // Activating a cell can change the fallback selection (the active row when nothing is
            // selected) and the position the move commands depend on.
            UpdateSelectedItems();
            if (SetPresenter != null)
            {
                MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
            }
        }

        private void UpdateSelectedItems()
        {
            // Compares the presenter's selection with the grid's before rebuilding. Going from no
            // selected sets to some selected grid records raises the enter event, and from some
            // sets to no records the leave event; otherwise neither fires. Example: presenter
            // empty and two selected grid records calls RaiseEnterField.
            if (SetPresenter != null)
            {
                if (!SetPresenter.SelectedSets.Any() && dgrSets.SelectedItems.Records.Count > 0)
                {
                    RaiseEnterField();
                }
                else if (SetPresenter.SelectedSets.Any() && dgrSets.SelectedItems.Records.Count == 0)
                {
                    RaiseLeaveField();
                }
            }
            // SelectedSets is rebuilt from scratch each time, so it mirrors the grid's selected
            // records instead of accumulating them.
            EmbeddedSetCategory.SelectedSets.Clear();
            // The export handler is re-attached with remove-then-add so it stays subscribed
            // exactly once, including after an unload has stopped the Loaded handler from
            // attaching it.
            EmbeddedSetCategory.Sets.CollectionChanged -= Sets_CollectionChangedUpdateExport;
            EmbeddedSetCategory.Sets.CollectionChanged += Sets_CollectionChangedUpdateExport;
            EmbeddedSetCategory.SelectedSets.AddRange(dgrSets.SelectedItems.GetDataItemsFromSelectedRecords<Set>());
            // With no selected records, the row holding the active cell counts as the selection,
            // but only when that record is not deleted and is visible.
            if (!EmbeddedSetCategory.SelectedSets.Any())
            {
                var set = dgrSets?.ActiveCell?.Record?.DataItem as Set;
                if (set != null && !dgrSets.ActiveCell.Record.IsDeleted && ((DataRecord)dgrSets.ActiveCell.Record).Visibility == Visibility.Visible)
                    EmbeddedSetCategory.SelectedSets.Add(set);
            }
        }

        private void Sets_CollectionChangedUpdateExport(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the category's Sets re-evaluates the export button.
            ExportCommandButtonEnability();
        }

        private void DoDataContextChangedJobAfterLoaded(object sender, RoutedEventArgs e)
        {
            // One-shot Loaded handler: it replays the stored DataContextChanged arguments, then
            // removes itself.
            Do_RMGridFieldEditor_DataContextChanged(this, DataContextChangedArgs);
            Loaded -= DoDataContextChangedJobAfterLoaded;
        }

        public void Do_RMGridFieldEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // There are two paths. A DataContext that is not a CollectionField detaches the
            // handlers from the old field and clears the category and presenter. A CollectionField
            // attaches the handlers, builds or refreshes the columns, and shows the toolbar only
            // if a presenter was found.
            if (!(DataContext is CollectionField))
            {
                var oldCollectionField = e.OldValue as CollectionField;
                if (oldCollectionField != null)
                {
                    oldCollectionField.PropertyChanged -= collectionField_PropertyChanged;

                    // Detached only when ForceRefreshSortedField is true, the same condition under
                    // which it is attached below.
                    if (ForceRefreshSortedField)
                      oldCollectionField.PropertyChanged -= collectionField_RefreshSortField;

                    oldCollectionField.SetCategory.FieldVisibilityChanged -=
                        SetCategory_FieldVisibilityChanged;
                }

                EmbeddedSetCategory = null;
                SetValue(SetPresenterProperty, null);
                return;
            }

            // In preview mode the presenter is looked up through the visual tree, otherwise
            // through the logical tree; the null checks further down cover the case where none is
            // found.
            if (IsPreviewMode)
            {
                SetValue(SetPresenterProperty, Utility.FindRMSetPresenterInVisualTree(this));
            }
            else
            {
                SetValue(SetPresenterProperty, Utility.FindRMSetPresenterInLogicTree(this));
            }

            // Columns are built once, while the layout is still empty; later DataContexts keep the
            // columns of that first build and only re-filter the tied-out ones.
            if (!dgrSets.FieldLayouts[0].Fields.Any())
            {
                CreateFieldsLayout();
            }
            else
            {
                RefreshFieldsLayout();
            }

            var collectionField = (CollectionField)DataContext;

            collectionField.PropertyChanged += collectionField_PropertyChanged;

            // The sort-refresh handler is attached only when ForceRefreshSortedField is true,
            // because it walks every record on each property change.
            if (ForceRefreshSortedField)
              collectionField.PropertyChanged += collectionField_RefreshSortField;

            if (EmbeddedSetCategory != null)
            {
                // Unhooks the previous category before EmbeddedSetCategory is overwritten, since
                // the old category is reachable only through that property until the assignment
                // below replaces it.
                EmbeddedSetCategory.FieldVisibilityChanged -= SetCategory_FieldVisibilityChanged;
            }

            collectionField.SetCategory.FieldVisibilityChanged += SetCategory_FieldVisibilityChanged;
            EmbeddedSetCategory = collectionField.SetCategory;
            if (DisableAddDeleteShow)
            {
                EmbeddedSetCategory.IsContextMenuDeleteActionEnabled = false;
            }
            // The new category starts with an empty selection before its property change is
            // raised.
            EmbeddedSetCategory.SelectedSets.Clear();
            EmbeddedSetCategory.RaisePropertyChanged();

            if (SetPresenter != null)
            {
                ToolBarStackPanel.Visibility = Visibility.Visible;
                ctmSets.Visibility = Visibility.Visible;

                SetPresenter.AddEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.AddMultipleSetsCommand.RaiseCanExecuteChanged();
                SetPresenter.EditEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                SetPresenter.PrepareCopyEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.PrepareShowEmbeddedSetRelatedSetsCommand.RaiseCanExecuteChanged();

                // A set id stored by an edit, copy or Ctrl+E reselects that row and makes the
                // presenter scroll to this editor by Name, once; the id is cleared afterwards.
                if (_lastActiveSetId.HasValue)
                {
                    SetActiveRow(_lastActiveSetId.ToString());
                    SetPresenter.ScrollTofieldEditor(this.Name);
                    _lastActiveSetId = null;
                }
            }
            else
            {
                // Without a presenter the toolbar and the set context menu are hidden, since their
                // commands come from it.
                ToolBarStackPanel.Visibility = Visibility.Collapsed;
                ctmSets.Visibility = Visibility.Collapsed;
            }
        }

        public void RMGridFieldEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Until the control is inside a window, the work waits for Loaded; the arguments are
            // stored first so the deferred call sees the latest change.
            DataContextChangedArgs = e;
            if (Window.GetWindow(this) == null)
            {
                Loaded += DoDataContextChangedJobAfterLoaded;
                return;
            }
            Do_RMGridFieldEditor_DataContextChanged(sender, e);
        }

        private void SetCategory_FieldVisibilityChanged(object sender, FieldVisibilityChangedEventArgs e)
        {
            // Events from any category other than EmbeddedSetCategory are ignored. The new visible
            // names are compared with the previous ones: with previous {A, B} and new {B, C}, C is
            // shown, A is collapsed and B is left alone. Names without a built column are skipped.
            if(EmbeddedSetCategory != sender as SetCategory)
            {
               return;
            }

            // Except is lazy, so both differences are evaluated inside the loops below, which run
            // before _visibleFieldList is replaced and so still compare against the old list.
            var toAdd = e.VisibleItems.Except(_visibleFieldList);
            var toHide = _visibleFieldList.Except(e.VisibleItems);
            foreach (var field in toAdd)
            {
                if (_fieldDic.Keys.Contains(field))
                {
                    _fieldDic[field].Visibility = Visibility.Visible;
                }
            }

            foreach (var field in toHide)
            {
                if (_fieldDic.Keys.Contains(field))
                {
                    _fieldDic[field].Visibility = Visibility.Collapsed;
                }
            }

            _visibleFieldList = e.VisibleItems;
        }

        private bool CanEdit()
        {
            var set = EmbeddedSetCategory;
            // Editing needs the presenter's EditEmbeddedSetCommand, a category,
            // IsInGridEditingOnly false, and the presenter command accepting this category.
            return SetPresenter?.EditEmbeddedSetCommand != null && EmbeddedSetCategory != null && !IsInGridEditingOnly &&
                   SetPresenter.EditEmbeddedSetCommand.CanExecute(set);
        }

        private void Edit()
        {
            // The id is stored before the presenter command runs, so the row can be reselected
            // after the next DataContext change.
            SetLastActiveID();
            SetPresenter.EditEmbeddedSetCommand.Execute(EmbeddedSetCategory);
        }
        
        private bool CanCopy()
        {
             // Prefers the presenter's set copy. When that is unavailable, copying is still
             // allowed if the grid has any selected cells, records or fields, or an active cell.
             if (SetPresenter?.CopyEmbeddedSetsCommand != null && EmbeddedSetCategory != null && SetPresenter.CopyEmbeddedSetsCommand.CanExecute(EmbeddedSetCategory))
            {
                return true;
            }
            else
            {
                return dgrSets.SelectedItems.Cells.Count > 0 || dgrSets.SelectedItems.Records.Count > 0 || dgrSets.SelectedItems.Fields.Count > 0 || dgrSets.ActiveCell != null;
            }
        }
        private void Copy()
        {
            // When the presenter can copy sets, whole selected records go through it and anything
            // else is copied by the grid's own Copy command; without the presenter the grid
            // copies. Focus returns to the grid in every case.
            if (SetPresenter?.CopyEmbeddedSetsCommand != null && EmbeddedSetCategory != null && SetPresenter.CopyEmbeddedSetsCommand.CanExecute(EmbeddedSetCategory))
            {
                // Copy set 
                if (dgrSets.SelectedItems.Records.Count > 0)
                {
                    SetLastActiveID();
                    SetPresenter.CopyEmbeddedSetsCommand.Execute(EmbeddedSetCategory);
                }
                    
                // Copy field
                else
                {
                    dgrSets.ExecuteCommand(DataPresenterCommands.Copy);
                }
            }
            else
            {
                 dgrSets.ExecuteCommand(DataPresenterCommands.Copy);
            }
            
            dgrSets.FocusDataPresenter();
        }

        private bool CanPaste()
        {
            // Paste is available only through the presenter's PasteSetsCommand; unlike copy, there
            // is no grid fallback.
            return SetPresenter?.PasteSetsCommand != null && EmbeddedSetCategory != null &&
                   SetPresenter.PasteSetsCommand.CanExecute();
        }

        private void Paste()
        {
            SetPresenter.PasteSetsCommand.Execute();
            dgrSets.FocusDataPresenter();
        }

        private bool CanMoveEmbeddedSetUp(SetCategory setCategory)
        {
            // Both move directions delegate CanExecute to the presenter, passing the category
            // given as the command parameter.
            return SetPresenter?.MoveEmbeddedSetUpCommand != null && SetPresenter.MoveEmbeddedSetUpCommand.CanExecute(setCategory);
        }

        private void MoveEmbeddedSetUpAndFocusDataGrid(SetCategory setCategory)
        {
            if (SetPresenter?.MoveEmbeddedSetUpCommand != null)
            {
                SetPresenter?.MoveEmbeddedSetUpCommand.Execute(setCategory);
                // After a move, both directions re-query because the set's new position changes
                // which ones apply; for example, a set moved to the top can no longer move up.
                MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                dgrSets.FocusDataPresenter();
            }
        }

        private bool CanMoveEmbeddedSetDown(SetCategory setCategory)
        {
            return SetPresenter?.MoveEmbeddedSetDownCommand != null && SetPresenter.MoveEmbeddedSetDownCommand.CanExecute(setCategory);
        }

        private void MoveEmbeddedSetDownAndFocusDataGrid(SetCategory setCategory)
        {
            if (SetPresenter?.MoveEmbeddedSetDownCommand != null)
            {
                SetPresenter.MoveEmbeddedSetDownCommand.Execute(setCategory);
                MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                dgrSets.FocusDataPresenter();
            }
        }

        private void collectionField_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the field's SetCategory property refreshes the presenter's add,
            // edit and delete commands.
            if (e.PropertyName == "SetCategory" && SetPresenter != null)
            {
                SetPresenter.AddEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.AddMultipleSetsCommand.RaiseCanExecuteChanged();
                SetPresenter.EditEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
            }
        }

        private void collectionField_RefreshSortField(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to any property change of the field. Each record whose grid index differs
            // from its set's BLRecord.RecNum gets RefreshSortPosition queued at Background
            // priority; a record at index 3 with RecNum 1 is queued, one at index 2 with RecNum 2
            // is not.
            foreach (var record in dgrSets.Records)
            {
                var set = ((DataRecord)record).DataItem as Set;

                if (set != null && record.Index != set.BLRecord.RecNum)
                {
                    Dispatcher.BeginInvoke((Action)(() => { record.RefreshSortPosition(); }),
                        DispatcherPriority.Background, null);
                }
            }
        }

        private void Sets_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var sets = sender as ObservableCollection<Set>;

            // When a set is added and the grid has no active item, the category's ActiveSet
            // becomes the grid's active item again, provided it is in the changed collection.
            if (EmbeddedSetCategory != null && EmbeddedSetCategory.ActiveSet != null &&
                sets.Contains(EmbeddedSetCategory.ActiveSet))
            {
                if (dgrSets.ActiveDataItem == null && e.Action == NotifyCollectionChangedAction.Add)
                {
                    dgrSets.ActiveDataItem = EmbeddedSetCategory.ActiveSet;
                }
            }
        }

        private void ExportCommandButtonEnability()
        {
            // Acts only when btnGridToFile.Command is data-bound: a DelegateCommandBase behind it
            // re-queries CanExecute, and the binding target is refreshed.
            var bindingExp = btnGridToFile.GetBindingExpression(Button.CommandProperty);
            if (bindingExp != null)
            {
                var delegateCommand = btnGridToFile.Command as DelegateCommandBase;
                if (delegateCommand != null)
                    delegateCommand.RaiseCanExecuteChanged();
                bindingExp.UpdateTarget();
            }
        }

        private void CreateFieldsLayout()
        {
            var collectionField = (CollectionField)DataContext;

            // Looks up the set editor by the category's Name and TelePortMode, applies its button
            // rules, then builds the columns from its field editors.
            var setEditor = SetEditorLibrary.GetSetEditor(collectionField.SetCategory.Name, collectionField.SetCategory.TelePortMode, false);

            ConfigureEditorLayout(setEditor);
            CreateFields(collectionField, setEditor);
        }

        private void CreateFields(CollectionField collectionField, RMSetEditor setEditor)
        {
            // Running column index. Example: the label column gets 0, SetName 1 when shown, then
            // field-editor columns from 2; a field editor for which GetUnboundField returns null
            // gives its index back, so the next field takes it. The Position column gets no
            // explicit Column and does not advance the counter.
            var column = 0;

            // Clear field list
            _allFieldList.Clear();
            // Both collections and the layout are cleared so a rebuild starts from nothing.
            _fieldDic.Clear();
            dgrSets.FieldLayouts[0].Fields.Clear();
            // The leading unbound column has no Name, can never be hidden and ignores label
            // clicks; having no Name keeps it out of GetFieldsInCorrectOrder and
            // TranslatedColumnName.
            var labelfield = new Field
            {
                BindingType = BindingType.Unbound,
                Column = column++,
                Settings = new FieldSettings
                {
                    AllowHiding = AllowFieldHiding.Never,
                    CellValuePresenterStyle = (Style)Application.Current.Resources["InvalidCellValuePresenterStyle"],
                    LabelClickAction = LabelClickAction.Nothing,
                    CellMinWidth = 20
                }
            };

            _allFieldList.Add(labelfield);

            dgrSets.FieldLayouts[0].Fields.Add(labelfield);

            // A Position column is added only when the editor's OrderStartIndex is not -1; its
            // converter receives that index as parameter.
            if (setEditor.OrderStartIndex != -1)
            {
                var field3 = new Field
                {
                    Converter = new PostitionConverter(),
                    ConverterParameter = setEditor.OrderStartIndex,
                    Name = "Position",
                    Label = ResourceRepository.Resources.RMC_Model_Set_Position
                };

                _allFieldList.Add(field3);
                dgrSets.FieldLayouts[0].Fields.Add(field3);
            }

            // The set-name column appears only in single-personality operation mode with
            // IsShowingSetName true.
            if (RuntimeInfo.OperationMode == OperationMode.SinglePersonality && IsShowingSetName)
            {
                var field2 = DatagridFieldCreator.GetUnboundFieldByFieldName("SetName", ResourceRepository.Resources.RMC_Model_Set_Name, column++, 120, true);
                _allFieldList.Add(field2);
                dgrSets.FieldLayouts[0].Fields.Add(field2);
            }

            // Add fields for the set's field editors
            var fieldEditorAndGroupList = setEditor.GetFieldEditorAndGroupList();
            foreach (var fieldEditor in fieldEditorAndGroupList.Keys)
            {
                // Only cell-presentable field editors that the category allows to display become
                // columns.
                if (fieldEditor is RMCellPresentableFieldEditor && collectionField.SetCategory.IsFieldAllowDisplay(collectionField.SetCategory.Name, fieldEditor.Name))
                {
                    var field = DatagridFieldCreator.GetUnboundField((RMCellPresentableFieldEditor)fieldEditor, column++, true);
                    if (field == null)
                    {
                        column--;
                        continue;
                    }

                    string groupName;
                    // A group name, when present, prefixes the label as group:label.
                    if (fieldEditorAndGroupList.TryGetValue(fieldEditor, out groupName) && groupName != null)
                    {
                        field.Label = groupName + ":" + field.Label;
                    }

                    // Every editor column starts collapsed and is shown only by a later
                    // FieldVisibilityChanged event that names it.
                    field.Visibility = Visibility.Collapsed;
                    _allFieldList.Add(field);
                    // Dictionary.Add throws ArgumentException if two editor columns share a Name.
                    _fieldDic.Add(field.Name, field);

                    // Tied-out columns are recorded in both collections but not added to the
                    // layout.
                    if (!collectionField.SetCategory.IsFieldTiedOut(field.Name, collectionField.SetCategory.Name))
                    {
                        dgrSets.FieldLayouts[0].Fields.Add(field);
                    }
                }
            }
        }

        private void ConfigureEditorLayout(RMSetEditor setEditor)
        {
            // AllowMoveSet shows or hides the move buttons and both move menu items together;
            // AllowHideButtons hides the edit, add, delete and additional buttons and otherwise
            // shows them.
            if (setEditor.AllowMoveSet)
            {
                btnUp.Visibility = Visibility.Visible;
                btnDown.Visibility = Visibility.Visible;
                mniMoveSet.Visibility = Visibility.Visible;
                mniDgrMoveSet.Visibility = Visibility.Visible;
            }
            else
            {
                btnUp.Visibility = Visibility.Collapsed;
                btnDown.Visibility = Visibility.Collapsed;
                mniMoveSet.Visibility = Visibility.Collapsed;
                mniDgrMoveSet.Visibility = Visibility.Collapsed;
            }

            if (setEditor.AllowHideButtons)
            {
                btnEdit.Visibility = Visibility.Collapsed;
                btnAdd.Visibility = Visibility.Collapsed;
                btnDelete.Visibility = Visibility.Collapsed;
                btnAdditional.Visibility = Visibility.Collapsed;
            }
            else
            {
                btnEdit.Visibility = Visibility.Visible;
                btnAdd.Visibility = Visibility.Visible;
                btnDelete.Visibility = Visibility.Visible;
                btnAdditional.Visibility = Visibility.Visible;
            }

            // No else branch: items disabled here stay disabled if the layout is configured again.
            if (DisableAddDeleteShow)
            {
                mniDelete.IsEnabled = false;
                mniAddCopies.IsEnabled = false;
                mniAddMultipleSets.IsEnabled = false;
                mniAddSet.IsEnabled = false;
                mniAddSetCopies.IsEnabled = false;
                mniFillDown.IsEnabled = false;
                mniShowRelatedSets.IsEnabled = false;
            }
        }

        private void RefreshFieldsLayout()
        {
            //Clear all fields, the order of untietout fields is right while tiedout fields is not now.
            dgrSets.FieldLayouts[0].Fields.Clear();

            //Refresh untietout fields
            //Add right fields from "_allFieldList" to field layout, by this way, all untiedout fields is in right order
            var collectionField = (CollectionField)DataContext;
            // _allFieldList holds the creation order, so re-adding from it restores the original
            // order of the columns not currently tied out; the tied-out test is asked again of the
            // current DataContext's category.
            foreach (var field in _allFieldList)
            {
                if (!collectionField.SetCategory.IsFieldTiedOut(field.Name, collectionField.SetCategory.Name))
                {
                    dgrSets.FieldLayouts[0].Fields.Add(field);
                }
            }
        }

        private void SetActiveFieldCell(string activeSetID, string activeFieldName)
        {
            // Linear search comparing each set's ID as a string with activeSetID; it stops at the
            // first match and does nothing when none matches.
            foreach (DataRecord record in dgrSets.Records)
            {
                var set = record.DataItem as Set;
                if (set != null)
                {
                    if (set.ID.ToString() == activeSetID)
                    {
                        dgrSets.BringRecordIntoView(record);

                        // With a field name, the matching cell becomes active and edit mode
                        // starts; if no cell has that field name, FirstOrDefault sets ActiveCell
                        // to null. Without a field name the whole row is selected and made active.
                        if (activeFieldName != null)
                        {
                            dgrSets.ActiveCell = record.Cells.FirstOrDefault(cell => cell.Field.Name == activeFieldName);
                            dgrSets.ExecuteCommand(DataPresenterCommands.StartEditMode);
                        }
                        else
                        {
                            record.IsSelected = true;
                            record.IsActive = true;
                        }
                        break;
                    }
                }
            }
        }

        private void SetLastActiveID()
        {
            // Only the first selected record counts; with nothing selected the stored id stays as
            // it was.
            if (0 < dgrSets.SelectedItems.Records.Count)
            {
                Set set = ((DataRecord)dgrSets.SelectedItems.Records[0]).DataItem as Set;
                _lastActiveSetId = set.ID;
            }
        }

        private void SetMaxWidth()
        {
            // Screens wider than 1200 leave 510 units for the rest of the window, and narrower
            // ones get 90 percent. Example: 1920 gives 1410, 1024 gives 921.6, and exactly 1200
            // takes the second branch, giving 1080.
            if (SystemParameters.PrimaryScreenWidth > 1200)
            {
                MaxWidth = SystemParameters.PrimaryScreenWidth - 510;
            }
            else
            {
                MaxWidth = SystemParameters.PrimaryScreenWidth * 0.9;
            }
        }

        /// <summary>
        /// Selects and activates the row of the set with the given id.
        /// </summary>
        /// <param name="activeSetId"></param>
        public void SetActiveRow(string activeSetId)
        {
            SetActiveCell(activeSetId, null);
        }

        /// <summary>
        /// Activates the given field's cell in the row of the set with the given id.
        /// </summary>
        /// <param name="activeSetID"></param>
        /// <param name="activeFieldName"></param>
        public void SetActiveCell(string activeSetID, string activeFieldName)
        {
            // If the grid is not loaded yet, the activation runs once on its Loaded event, after
            // Utility.ExpandedExpander is called on the grid; a loaded grid is updated at once.
            if (!dgrSets.IsLoaded)
            {
                EventHelper.SubscribeOneShot(handler => dgrSets.Loaded += handler,
                                  handler => dgrSets.Loaded -= handler,
                                  (sender, e) =>
                                  {
                                      Utility.ExpandedExpander(dgrSets);
                                      SetActiveFieldCell(activeSetID, activeFieldName);
                                  });
            }
            else
            {
                SetActiveFieldCell(activeSetID, activeFieldName);
            }
        }

        /// <summary>
        /// Sets the preview mode specific properties.
        /// </summary>
        public override void SetPreviewModeProperties(FrameworkElementFactory cellFieldEditorFactory)
        {
            // Copies the two editor-specific properties onto the factory so editors created from
            // it in preview cells start with this instance's values.
            base.SetPreviewModeProperties(cellFieldEditorFactory);
            cellFieldEditorFactory.SetValue(IsInGridEditingOnlyProperty, IsInGridEditingOnly);
            cellFieldEditorFactory.SetValue(IsShowingSetNameProperty, IsShowingSetName);
        }
    }
}
