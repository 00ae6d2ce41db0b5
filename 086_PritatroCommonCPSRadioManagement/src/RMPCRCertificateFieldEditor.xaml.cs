/*
 * Shows the sets of an embedded set category as rows of a data grid and forwards edit, move, copy
 * and delete actions to commands on the parent set presenter. A data-context change is the entry
 * point: when the context is a collection field, the handler finds the parent presenter, builds
 * the column layout once from the category's set editor, and subscribes to field visibility
 * changes. If the control is not yet inside a window, that work is deferred until Loaded. Grid
 * selection changes rebuild the category's selected sets, update its active set and refresh the
 * presenter's command states. The id of the set being edited is saved first and reselected on the
 * next data-context change.
 */
#region Using Directives

using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.Controls.UiHelpers;
using Pritatro.CommonCPS.RadioManagement.Converters;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Practices.Prism;
using CommonServiceLocator;
using System.Windows.Threading;
using RefreshPropertiesOperations = Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties.RefreshPropertiesOperations;
#endregion Using Directives

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Interaction logic for RMPCRCertificateFieldEditor.xaml
    /// </summary>    
    public partial class RMPCRCertificateFieldEditor : RMCellPresentableFieldEditor
    {
        #region Properties
        /// <summary>
        /// Has no public setter; the value is written only with SetValue during data-context
        /// handling, where it is located by walking the visual or logical tree.
        /// </summary>
        public static readonly DependencyProperty SetPresenterProperty =
                    DependencyProperty.Register("SetPresenter", typeof(RMSetPresenter), typeof(RMPCRCertificateFieldEditor),
                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Maps a column name to its grid Field, but only for the field-editor columns built in
        /// CreateFieldsLayout, not the Id, Position or SetName columns. FieldVisibilityChanged uses
        /// it to show and hide columns.
        /// </summary>
        private readonly Dictionary<string, Field> _fieldDic =
           new Dictionary<string, Field>();

        /// <summary>
        /// Names reported visible by the last FieldVisibilityChanged event. It starts empty, so the
        /// first event shows every listed column that exists in _fieldDic.
        /// </summary>
        private IEnumerable<string> _visibleFieldList = new List<string>();

        /// <summary>
        /// Built in the constructor from Edit and CanEdit.
        /// </summary>
        public ICommand EditCommand { get; private set; }

        /// <summary>
        /// Parent SetPresenter
        /// </summary>
        public RMSetPresenter SetPresenter
        {
            get { return (RMSetPresenter)GetValue(SetPresenterProperty); }
        }

        /// <summary>
        /// Binds two-way by default, so assignments made during data-context handling flow back to
        /// a bound source.
        /// </summary>
        public static readonly DependencyProperty EmbeddedSetCategoryProperty = DependencyProperty.Register("EmbeddedSetCategory", typeof(SetCategory), typeof(RMPCRCertificateFieldEditor),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public SetCategory EmbeddedSetCategory
        {
            get { return (SetCategory)GetValue(EmbeddedSetCategoryProperty); }
            set { SetValue(EmbeddedSetCategoryProperty, value); }
        }

        #region IsInGridEditingOnly

        public static readonly DependencyProperty IsInGridEditingOnlyProperty =
                 DependencyProperty.Register("IsInGridEditingOnly", typeof(bool), typeof(RMPCRCertificateFieldEditor), new FrameworkPropertyMetadata(IsInGridEditingOnlyPropertyChangedCallback));

        public bool IsInGridEditingOnly
        {
            get { return (bool)GetValue(IsInGridEditingOnlyProperty); }
            set { SetValue(IsInGridEditingOnlyProperty, value); }
        }

        /// <summary>
        /// Only a change to true has an effect. It detaches the edit button and menu item from
        /// their commands, disables both, and removes the input binding at index 2. RemoveAt throws
        /// if fewer than three input bindings exist, and setting the property back to false
        /// restores nothing.
        /// </summary>
        private static void IsInGridEditingOnlyPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var s = sender as RMPCRCertificateFieldEditor;

            if ((bool)e.NewValue)
            {
                System.Windows.Data.BindingOperations.ClearBinding(s.btnEdit, Button.CommandProperty);
                s.btnEdit.IsEnabled = false;

                System.Windows.Data.BindingOperations.ClearBinding(s.mniEdit, MenuItem.CommandProperty);
                s.mniEdit.IsEnabled = false;

                s.InputBindings.RemoveAt(2);
            }
        }

        #endregion IsInGridEditingOnly

        #region IsShowingSetName

        /// <summary>
        /// Defaults to true. It is read only while the column layout is built, so changing it
        /// afterwards does not add or remove the SetName column.
        /// </summary>
        public static readonly DependencyProperty IsShowingSetNameProperty =
                 DependencyProperty.Register("IsShowingSetName", typeof(bool), typeof(RMPCRCertificateFieldEditor),
                 new FrameworkPropertyMetadata(true));

        public bool IsShowingSetName
        {
            get { return (bool)GetValue(IsShowingSetNameProperty); }
            set { SetValue(IsShowingSetNameProperty, value); }
        }

        #endregion IsShowingSetName

        public RMDataGridInfo GetGridInfo()
        {
            return dgrSets.GetGridInfo();
        }

        /// <summary>
        /// Refilled from the selected cells each time the context menu opens; the presenter's
        /// FillDown command reads it.
        /// </summary>
        public static readonly DependencyProperty FillDownSourceFieldsProperty =
           DependencyProperty.Register("FillDownSourceFields", typeof(IList<FieldBase>), typeof(RMPCRCertificateFieldEditor),
               new FrameworkPropertyMetadata(null));
        public IList<FieldBase> FillDownSourceFields
        {
            get { return (IList<FieldBase>)GetValue(FillDownSourceFieldsProperty); }
            set { SetValue(FillDownSourceFieldsProperty, value); }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Wires the lifecycle, keyboard and mouse handlers, subscribes to display-setting changes
        /// through the event aggregator, and hooks grid selection changes to
        /// Records_CollectionChanged.
        /// </summary>
        public RMPCRCertificateFieldEditor()
        {
            InitializeComponent();

            DataContextChanged += RMGridFieldEditor_DataContextChanged;
            PreviewKeyDown += RMEmbeddedSetFieldEditor_PreviewKeyDown;
            PreviewMouseRightButtonDown += RMEmbeddedSetFieldEditor_PreviewMouseRightButtonDown;
            Loaded += RMEmbeddedSetFieldEditor_Loaded;
            Unloaded += RMEmbeddedSetFieldEditor_Unloaded;

            // The width cap depends on screen width, so it is computed now and again whenever
            // display settings change.
            SetMaxWidth();
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<DisplaySettingsChangedEvent>().Subscribe(SystemEvents_DisplaySettingsChanged);

            dgrSets.SelectedItems.Records.CollectionChanged += Records_CollectionChanged;
            dgrSets.PreviewMouseLeftButtonDown += dgrSets_PreviewMouseLeftButtonDown;

            EditCommand = new DelegateCommand(Edit, CanEdit);
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Removes the Loaded handler, so after the first unload the export-refresh subscription is
        /// not redone when the control loads again.
        /// </summary>
        private void RMEmbeddedSetFieldEditor_Unloaded(object sender, RoutedEventArgs e)
        {
            Loaded -= RMEmbeddedSetFieldEditor_Loaded;
        }

        /// <summary>
        /// Keeps the export button's can-execute state in step with the number of sets, and
        /// refreshes it once now.
        /// </summary>
        private void RMEmbeddedSetFieldEditor_Loaded(object sender, RoutedEventArgs e)
        {
            if (EmbeddedSetCategory != null && null != EmbeddedSetCategory.Sets)
            {
                EmbeddedSetCategory.Sets.CollectionChanged += Sets_CollectionChangedUpdateExport;
                ExportCommandButtonEnability();
            }
        }

        /// <summary>
        /// Handles Ctrl+E in the preview phase, before child elements see it. It saves the id only
        /// when exactly one set is selected, and assumes EmbeddedSetCategory is not null.
        /// </summary>
        private void RMEmbeddedSetFieldEditor_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.E && ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control) && EmbeddedSetCategory.SelectedSets.Count == 1)
            {
                SetLastActiveID();
            }
        }

        /// <summary>
        /// Commits any cell being edited before the right click reaches the grid.
        /// </summary>
        private void RMEmbeddedSetFieldEditor_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            dgrSets.ActiveCell?.EndEditMode();
        }

        /// <summary>
        /// Saves the first selected set's id, so the row can be reselected after the data context
        /// is replaced.
        /// </summary>
        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            SetLastActiveID();
        }

        private void mniEdit_Click(object sender, RoutedEventArgs e)
        {
            SetLastActiveID();
        }

        /// <summary>
        /// Collapses records whose set reports IsVisible as false and returns early, so hidden
        /// records skip the sort refresh. Records prepared for sorting have their position
        /// refreshed at Background priority, which runs after record initialization has finished.
        /// </summary>
        private void dgrSets_InitializeRecord(object sender, InitializeRecordEventArgs e)
        {
            Set set = ((DataRecord)e.Record).DataItem as Set;
            if (null != set && null != set.IsVisible && !set.IsVisible)
            {
                e.Record.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }

            if (e.IsPreparingForSort)
            {
                Dispatcher.BeginInvoke((Action)(() => e.Record.RefreshSortPosition()),
                                       DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Names of visible, named columns of the first layout, ordered by displayed column. The
        /// unnamed Id column is left out, and the result is null when there is no layout.
        /// </summary>
        public IEnumerable<string> GetFieldsInCorrectOrder
        {
            get
            {
                if (dgrSets.FieldLayouts.Any())
                {
                    return dgrSets.FieldLayouts[0].Fields.Where(x => (x.Visibility == System.Windows.Visibility.Visible)
                                                     && !string.IsNullOrEmpty(x.Name)).OrderBy(f => f.ActualPosition.Column).Select(x => x.Name);
                }
                return null;
            }
        }

        /// <summary>
        /// Uses the same filter and ordering as GetFieldsInCorrectOrder, so the labels line up
        /// index by index with those names.
        /// </summary>
        public IEnumerable<string> TranslatedColumnName
        {
            get
            {
                if (dgrSets.FieldLayouts.Any())
                {
                    return dgrSets.FieldLayouts[0].Fields.Where(x => (x.Visibility == System.Windows.Visibility.Visible)
                                                     && !string.IsNullOrEmpty(x.Name)).OrderBy(f => f.ActualPosition.Column).Select(x => x.Label.ToString());
                }
                return null;
            }
        }

        /// <summary>
        /// Acts only when Shift alone or Control alone is held, because both modifiers together
        /// fail the equality test. A cell in edit mode is committed and marked selected before the
        /// grid processes the click.
        /// </summary>
        private void dgrSets_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            if (Keyboard.Modifiers == ModifierKeys.Shift || Keyboard.Modifiers == ModifierKeys.Control)
            {


                if (dgrSets.ActiveCell != null && dgrSets.ActiveCell.IsInEditMode)
                {
                    dgrSets.ActiveCell.EndEditMode();
                    dgrSets.ActiveCell.IsSelected = true;
                }

            }

        }
        /// <summary>
        /// Skips the work when the menu is not visible, which is the case when it was collapsed for
        /// lack of a presenter.
        /// </summary>
        private void ctmSets_Opened(object sender, RoutedEventArgs e)
        {
            if (!ctmSets.IsVisible)
            {
                return;
            }

            // Sorts selected cell values by record index, so cells from records 3 and 1 give
            // [record 1 value, record 3 value]. A value that is not a FieldBase becomes a null
            // entry, which keeps positions aligned.
            FillDownSourceFields = dgrSets.SelectedItems.Cells
                                    .Cast<Cell>()
                                    .OrderBy(cell => cell.Record.Index)
                                    .Select(cell => cell.Value is FieldBase ? (FieldBase)cell.Value : null)
                                    .ToList();
            SetPresenter.FillDownCommand.RaiseCanExecuteChanged();
        }

        private void SystemEvents_DisplaySettingsChanged(EventArgs e)
        {
            SetMaxWidth();
        }

        /// <summary>
        /// Does nothing until a data source exists and the control is loaded.
        /// </summary>
        private void Records_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.dgrSets.DataSource == null || !IsLoaded)
            {
                return;
            }

            if (null != SetPresenter)
            {
                // Raises enter when the grid gains a selection while the presenter has none, and
                // raises leave when the grid loses its last selected record while the presenter
                // still has selected sets.
                if (!SetPresenter.SelectedSets.Any() && this.dgrSets.SelectedItems.Records.Count > 0)
                {
                    RaiseEnterField();
                }
                else if (SetPresenter.SelectedSets.Any() && this.dgrSets.SelectedItems.Records.Count == 0)
                {
                    RaiseLeaveField();
                }
            }
            // SelectedSets is rebuilt from the grid each time instead of patched, so it always
            // mirrors the grid selection exactly. Removing the Sets handler before adding it keeps
            // exactly one attached however often the selection changes.
            EmbeddedSetCategory.SelectedSets.Clear();
            EmbeddedSetCategory.Sets.CollectionChanged -= Sets_CollectionChangedUpdateExport;
            EmbeddedSetCategory.Sets.CollectionChanged += Sets_CollectionChangedUpdateExport;
            EmbeddedSetCategory.SelectedSets.AddRange(dgrSets.SelectedItems.GetDataItemsFromSelectedCellsOrRecords<Set>());

            // The active set is copied into the category only when it belongs to this category.
            // The suppression flag is set around the assignment so no ActiveSetChanged event
            // fires, and it is cleared afterwards.
            Set set = dgrSets.ActiveDataItem as Set;
            if (set != null)
            {
                if (set.Parent.Equals(EmbeddedSetCategory))
                {
                    EmbeddedSetCategory.PreventInvokeActiveSetChangedEvent = true;
                    EmbeddedSetCategory.ActiveSet = set;
                    EmbeddedSetCategory.PreventInvokeActiveSetChangedEvent = false;
                }
            }
            else
            {
                // With no active grid item, the active set is cleared without suppression, so the
                // change event fires normally.
                EmbeddedSetCategory.ActiveSet = null;
            }

            // Removes the handler before adding it, so exactly one stays attached to the grid's
            // data source however often selection changes.
            ObservableCollection<Set> sets = this.dgrSets.DataSource as ObservableCollection<Set>;
            sets.CollectionChanged -= Sets_CollectionChanged;
            sets.CollectionChanged += Sets_CollectionChanged;
            // Selection affects which embedded-set actions apply, so their can-execute states are
            // refreshed.
            if (null != SetPresenter)
            {
                SetPresenter.DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
                SetPresenter.EditEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                SetPresenter.MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                SetPresenter.PrepareCopyEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.PrepareShowEmbeddedSetRelatedSetsCommand.RaiseCanExecuteChanged();
                SetPresenter.RecalculateEmbeddedSetCommand.RaiseCanExecuteChanged();
            }
        }

        void Sets_CollectionChangedUpdateExport(object sender, NotifyCollectionChangedEventArgs e)
        {
            ExportCommandButtonEnability();
        }

        /// <summary>
        /// Holds the latest data-context arguments for the deferred run in
        /// DoDataContextChangedJobAfterLoaded.
        /// </summary>
        private DependencyPropertyChangedEventArgs DataContextChangedArgs;
        /// <summary>
        /// Runs the stored data-context work once, then detaches itself from Loaded.
        /// </summary>
        private void DoDataContextChangedJobAfterLoaded(object sender, RoutedEventArgs e)
        {
            Do_RMGridFieldEditor_DataContextChanged(this, DataContextChangedArgs);
            Loaded -= DoDataContextChangedJobAfterLoaded;
        }
        public void Do_RMGridFieldEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // For any context other than a collection field, it unsubscribes from the previous
            // collection and its category, then clears the category and presenter, which hides
            // nothing else.
            if (!(DataContext is CollectionField))
            {
                if (e.OldValue is CollectionField oldCollection)
                {
                    oldCollection.PropertyChanged -= collectionField_PropertyChanged;
                    oldCollection.SetCategory.FieldVisibilityChanged -= SetCategory_FieldVisibilityChanged;
                }
                EmbeddedSetCategory = null;
                SetValue(SetPresenterProperty, null);
                return;
            }

            // In preview mode the presenter is searched in the visual tree; otherwise it is
            // searched in the logical tree.
            if (IsPreviewMode)
            {
                SetValue(SetPresenterProperty, Utility.FindRMSetPresenterInVisualTree(this));
            }
            else
            {
                SetValue(SetPresenterProperty, Utility.FindRMSetPresenterInLogicTree(this));
            }

            // The layout is built only when the first layout has no fields. A later context with
            // another category keeps the existing columns.
            if (!dgrSets.FieldLayouts[0].Fields.Any())
            {
                CreateFieldsLayout();
            }

            var newCollection = (CollectionField)DataContext;
            newCollection.PropertyChanged += collectionField_PropertyChanged;

            //since it's possible that create from same field editor resource
            //in the datagrid column, so need to unsubscribe first.
            if (null != EmbeddedSetCategory)
            {
                EmbeddedSetCategory.FieldVisibilityChanged -= SetCategory_FieldVisibilityChanged;
            }
            newCollection.SetCategory.FieldVisibilityChanged += SetCategory_FieldVisibilityChanged;
            EmbeddedSetCategory = newCollection.SetCategory;

            // Starts with an empty selection and asks the category to refresh its properties with
            // the default operation.
            EmbeddedSetCategory.SelectedSets.Clear();
            EmbeddedSetCategory.RaisePropertyChanged(RefreshPropertiesOperations.Default);

            // The toolbar and context menu appear only when a presenter exists, since their
            // actions are the presenter's commands.
            if (null != SetPresenter)
            {
                ToolBarStackPanel.Visibility = System.Windows.Visibility.Visible;
                ctmSets.Visibility = System.Windows.Visibility.Visible;

                SetPresenter.AddEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.AddMultipleSetsCommand.RaiseCanExecuteChanged();
                SetPresenter.EditEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
                SetPresenter.MoveEmbeddedSetDownCommand.RaiseCanExecuteChanged();
                SetPresenter.MoveEmbeddedSetUpCommand.RaiseCanExecuteChanged();
                SetPresenter.PrepareCopyEmbeddedSetCommand.RaiseCanExecuteChanged();
                SetPresenter.PrepareShowEmbeddedSetRelatedSetsCommand.RaiseCanExecuteChanged();
                // Restores the row saved by SetLastActiveID, scrolls the presenter to this editor,
                // and consumes the id so it is used once.
                if (_lastActiveSetId.HasValue)
                {
                    SetActiveRow(_lastActiveSetId.ToString());
                    this.SetPresenter.ScrollTofieldEditor(this.Name);
                    _lastActiveSetId = null;
                }

            }
            else
            {
                ToolBarStackPanel.Visibility = System.Windows.Visibility.Collapsed;
                ctmSets.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Stores the arguments first. Before the control is in a window, the presenter lookup and
        /// layout work are postponed to Loaded.
        /// </summary>
        public void RMGridFieldEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DataContextChangedArgs = e;
            if (Window.GetWindow(this) == null)
            {
                Loaded += DoDataContextChangedJobAfterLoaded;
                return;
            }
            Do_RMGridFieldEditor_DataContextChanged(sender, e);
        }

        /// <summary>
        /// Ignores events raised by categories other than the current one.
        /// </summary>
        private void SetCategory_FieldVisibilityChanged(object sender, FieldVisibilityChangedEventArgs e)
        {
            if (EmbeddedSetCategory != sender as SetCategory)
            {
                return;
            }

            //Below statement will get the field visibility change

            IEnumerable<string> itemToShow = e.VisibleItems.Except(_visibleFieldList);
            // Diffs the old and new visible lists. For example, old {A, B} and new {B, C} show C
            // and hide A, and names without a column in _fieldDic are skipped.
            IEnumerable<string> itemToHide = _visibleFieldList.Except(e.VisibleItems);

            foreach (string item in itemToShow)
            {
                if (_fieldDic.Keys.Contains(item))
                {
                    _fieldDic[item].Visibility = System.Windows.Visibility.Visible;
                }
            }

            foreach (string item in itemToHide)
            {
                if (_fieldDic.Keys.Contains(item))
                {
                    _fieldDic[item].Visibility = System.Windows.Visibility.Collapsed;
                }
            }

            // Stores the new list only after both loops, because the deferred Except queries still
            // read the old list.
            _visibleFieldList = e.VisibleItems;
        }

        /// <summary>
        /// Requires a presenter with an edit command, a category, and IsInGridEditingOnly being
        /// false, and then defers to the presenter's own check on the category.
        /// </summary>
        private bool CanEdit()
        {
            return this.SetPresenter?.EditEmbeddedSetCommand != null
                && EmbeddedSetCategory != null
                && !IsInGridEditingOnly
                && this.SetPresenter.EditEmbeddedSetCommand.CanExecute(this.EmbeddedSetCategory);
        }

        /// <summary>
        /// Saves the selected set id before executing, so the row can be reselected when the edited
        /// context comes back.
        /// </summary>
        private void Edit()
        {
            SetLastActiveID();
            this.SetPresenter.EditEmbeddedSetCommand.Execute(EmbeddedSetCategory);
        }

        /// <summary>
        /// Only a change to the SetCategory property refreshes the add, add-multiple, edit and
        /// delete command states.
        /// </summary>
        private void collectionField_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SetCategory")
            {
                if (null != this.SetPresenter)
                {
                    this.SetPresenter.AddEmbeddedSetCommand.RaiseCanExecuteChanged();
                    this.SetPresenter.AddMultipleSetsCommand.RaiseCanExecuteChanged();
                    this.SetPresenter.EditEmbeddedSetCommand.RaiseCanExecuteChanged();
                    this.SetPresenter.DeleteEmbeddedSetsCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// When a set is added while the grid has no active item, and the category's active set is
        /// in the collection, that set is made active in the grid again.
        /// </summary>
        private void Sets_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ObservableCollection<Set> sets = sender as ObservableCollection<Set>;
            if (null != EmbeddedSetCategory
                && null != EmbeddedSetCategory.ActiveSet
                && sets.Contains(EmbeddedSetCategory.ActiveSet)
                && null == this.dgrSets.ActiveDataItem
                && e.Action == NotifyCollectionChangedAction.Add)
            {
                this.dgrSets.ActiveDataItem = EmbeddedSetCategory.ActiveSet;
            }
        }

        /// <summary>
        /// Acts only when the export button's Command is bound. It raises can-execute on a
        /// DelegateCommandBase command and re-reads the binding target.
        /// </summary>
        private void ExportCommandButtonEnability()
        {
            var expression = btnGridToFile.GetBindingExpression(Button.CommandProperty);
            if (null != expression)
            {
                var exportCommand = btnGridToFile.Command as DelegateCommandBase;
                if (null != exportCommand)
                {
                    exportCommand.RaiseCanExecuteChanged();
                }
                expression.UpdateTarget();
            }
        }

        /// <summary>
        /// Builds the columns in this order: an unnamed Id column that cannot be hidden, an
        /// optional Position column, an optional SetName column, then one column per displayable
        /// cell-presentable field editor. With a Position column and the set name shown, the
        /// indices are Id 0, Position 1, SetName 2, and the first editor 3.
        /// </summary>
        private void CreateFieldsLayout()
        {
            int colIndex = 0;

            dgrSets.FieldLayouts[0].Fields.Clear();
            _fieldDic.Clear();

            var collectionField = (CollectionField)DataContext;
            RMSetEditor setEditor = SetEditorLibrary.GetSetEditor(collectionField.SetCategory.Name, collectionField.SetCategory.TelePortMode, false);

            // BindingType must be set to OneTime to improve performance, because the datasource
            // of this field has been binded already, there is no need to bind it again.
            Field Id_Field = new Field
            {
                BindingType = BindingType.OneTime,
                Column = colIndex++,
                Settings =
                {
                     AllowHiding = AllowFieldHiding.Never,
                     CellValuePresenterStyle = (Style)Application.Current.Resources["InvalidCellValuePresenterStyle"],
                     LabelClickAction = LabelClickAction.Nothing,
                     CellMinWidth = 20
                 }
            };
            dgrSets.FieldLayouts[0].Fields.Add(Id_Field);

            // An OrderStartIndex of -1 means no Position column. Otherwise the index is passed to
            // the converter as its parameter.
            if (setEditor.OrderStartIndex != -1)
            {
                Field positionfield = new Field
                {
                    Converter = new PostitionConverter(),
                    ConverterParameter = setEditor.OrderStartIndex,
                    Name = "Position",
                    Label = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Model_Set_Position
                };
                dgrSets.FieldLayouts[0].Fields.Insert(colIndex++, positionfield);
            }
            if (setEditor.AllowMoveSet)
            {
                btnUp.Visibility = Visibility.Visible;
                btnDown.Visibility = Visibility.Visible;
            }
            else
            {
                btnUp.Visibility = Visibility.Collapsed;
                btnDown.Visibility = Visibility.Collapsed;
            }
            if (IsShowingSetName)
            {
                dgrSets.FieldLayouts[0].Fields.Add(DatagridFieldCreator.GetUnboundFieldByFieldName(
                    "SetName", Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Model_Set_Name, colIndex++, 120, true));
            }

            Dictionary<RMFieldEditor, string> fieldEditorAndGroupMap = setEditor.GetFieldEditorAndGroupList();
            foreach (var fieldEditor in fieldEditorAndGroupMap.Keys)
            {
                // Skips editors that cannot present a cell and fields the category does not allow
                // to display; neither consumes a column index.
                if (!(fieldEditor is RMCellPresentableFieldEditor) ||
                    !collectionField.SetCategory.IsFieldAllowDisplay(collectionField.SetCategory.Name, fieldEditor.Name))
                    continue;

                Field field = DatagridFieldCreator.GetUnboundField((RMCellPresentableFieldEditor)fieldEditor, colIndex++, true);
                if (field == null)
                {
                    // Gives back the index taken for a field that could not be created, so the
                    // column numbers stay without gaps.
                    colIndex--;
                    continue;
                }

                string group = fieldEditorAndGroupMap[fieldEditor];
                if (group != null)
                {
                    // Prefixes the label with its group, so group "G" and label "Power" give
                    // "G:Power".
                    field.Label = group + ":" + (field.Label)?.ToString();
                }
                dgrSets.FieldLayouts[0].Fields.Add(field);
                // Field-editor columns start collapsed and stay so until FieldVisibilityChanged
                // shows them. Add throws if two editors produce the same field name.
                field.Visibility = Visibility.Collapsed;
                _fieldDic.Add(field.Name, field);

            }
        }

        /// <summary>
        /// Scans only the top-level records for the first set whose ID string equals activeSetID.
        /// With no field name it selects and activates the row; otherwise it activates the named
        /// cell and starts edit mode.
        /// </summary>
        private void SetActiveFieldCell(string activeSetID, string activeFieldName)
        {
            foreach (Record r in this.dgrSets.Records)
            {
                Set set = ((DataRecord)r).DataItem as Set;
                if (null != set)
                {
                    if (set.ID.ToString() == activeSetID)
                    {
                        this.dgrSets.BringRecordIntoView(r);
                        if (null == activeFieldName)
                        {
                            r.IsSelected = true;
                            r.IsActive = true;
                        }
                        else
                        {
                            this.dgrSets.ActiveCell = ((DataRecord)r).Cells.FirstOrDefault(cell => cell.Field.Name == activeFieldName);
                            this.dgrSets.ExecuteCommand(DataPresenterCommands.StartEditMode);
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Set by SetLastActiveID and consumed during the next data-context handling.
        /// </summary>
        Guid? _lastActiveSetId = null;
        /// <summary>
        /// Takes the first selected record, which does not have to be the active one. Nothing is
        /// stored when the selection is empty.
        /// </summary>
        private void SetLastActiveID()
        {
            if (this.dgrSets.SelectedItems.Records.Count > 0)
            {
                Set set = ((DataRecord)this.dgrSets.SelectedItems.Records[0]).DataItem as Set;
                _lastActiveSetId = set.ID;
            }
        }

        /// <summary>
        /// Screens wider than 1200 keep a fixed 510 margin, so a width of 1920 gives 1410. Narrower
        /// screens use 90 percent, so a width of 1024 gives 921.6.
        /// </summary>
        private void SetMaxWidth()
        {
            if (SystemParameters.PrimaryScreenWidth > 1200)
            {
                MaxWidth = SystemParameters.PrimaryScreenWidth - 510;
            }
            else
            {
                MaxWidth = SystemParameters.PrimaryScreenWidth * 0.9;
            }
        }

        #endregion Private Methods

        #region Public methods

        /// <summary>
        /// Set ActiveRow
        /// </summary>
        /// <param name="activeSetId">Set Id</param>
        public void SetActiveRow(string activeSetId)
        {
            SetActiveCell(activeSetId, null);
        }

        /// <summary>
        /// Set ActiveRow
        /// </summary>
        /// <param name="activeSetID">Set Id</param>
        /// <param name="activeFieldName"> field that need to be active</param>
        public void SetActiveCell(string activeSetID, string activeFieldName)
        {
            // Before the grid has loaded, a one-shot Loaded handler expands the grid's expander
            // and then selects the row. An already loaded grid is updated at once, without
            // expanding.
            if (!dgrSets.IsLoaded)
            {
                EventHelper.SubscribeOneShot(handler => dgrSets.Loaded += handler,
                                            handler => dgrSets.Loaded -= handler,
                                            (sender, e) =>
                                            {
                                                Utility.ExpandedExpander(dgrSets);
                                                SetActiveFieldCell(activeSetID, activeFieldName);
                                            }
                                            );
            }
            else
            {
                SetActiveFieldCell(activeSetID, activeFieldName);
            }

        }

        /// <summary>
        /// Copies the two properties into the factory, so editors created from it in preview cells
        /// carry the same values.
        /// </summary>
        public override void SetPreviewModeProperties(FrameworkElementFactory cellFieldEditorFactory)
        {
            base.SetPreviewModeProperties(cellFieldEditorFactory);

            cellFieldEditorFactory.SetValue(IsInGridEditingOnlyProperty, IsInGridEditingOnly);
            cellFieldEditorFactory.SetValue(IsShowingSetNameProperty, IsShowingSetName);
        }

        #endregion

    }
}
