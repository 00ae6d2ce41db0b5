/*
 * Connects a data grid to fill operations. A finished drag selection, or a Ctrl+D or Ctrl+Alt+D
 * key press, on a single-column range is matched against that column's filler bindings. Each
 * matching filler becomes a fill context, which runs at once if it is the only one; otherwise the
 * contexts are offered in a context menu. Each run disables grid sorting and brackets the filler
 * with CellFillStarted and CellFillEnded. It then asks the post-fill resolver whether to undo,
 * commit or do nothing, and finally resets UndoManager and CommitManager, re-enables sorting and
 * refocuses the grid. A column needs a value setter binding before a fill on it can start; its
 * constraint binding is optional.
 */
namespace Pritatro.CommonCPS.UI.CellRangeFill
{
    using System;
    using System.Collections.Generic;
    using Infragistics.Windows.DataPresenter;
    using Pritatro.CommonCPS.UI.CellRangeSelect;
    using System.Windows.Input;
    using System.Windows.Controls;
    using Pritatro.CommonCPS.RadioManagement.Controls;
    using System.Windows;
    using Pritatro.CommonCPS.UI.CellRangeFill.UndoRedo;
    using System.Linq;
    using Pritatro.Common.LogUtility;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using Pritatro.CommonCPS.UI.CellRangeFill.Constraints;
    using Pritatro.Common.LogUtility.PerformanceMeasurement;

    public class CellRangeFillManager : IDisposable
    {
        /// <summary>
        /// Per-column value constraints, looked up by column name when contexts are built; a column
        /// without an entry gets a null constraint.
        /// </summary>
        private readonly CellValueConstraintBindingCollection _valueConstraintBindings;
        /// <summary>
        /// Backing store for SeriesFillKeyGesture, read directly by GetMatchingBindings on every
        /// key press.
        /// </summary>
        private KeyGesture _seriesFillKeyGesture;
        /// <summary>
        /// Left click with no modifiers; GetMatchingBindings tests it before either key gesture.
        /// </summary>
        private readonly MouseGesture _mouseGesture;
        /// <summary>
        /// Left-button MouseUp arguments built once and passed for every completed drag, so drags
        /// go through the same OnInputEvent path as key presses and are tested against
        /// _mouseGesture.
        /// </summary>
        private readonly MouseButtonEventArgs _mouseFillEventArgs;
        /// <summary>
        /// Held so ExecuteFill can disable sorting for a fill and OnFillExecuted can enable it
        /// again.
        /// </summary>
        private readonly IGridSorting _gridSorting;

        /// <summary>
        /// Raised before a fill runs, and again before a post-fill undo, with the range being
        /// filled.
        /// </summary>
        public CellRangeFillStartedEventHandler CellFillStarted;
        /// <summary>
        /// Raised after every fill attempt, including one that threw, and again after a post-fill
        /// undo.
        /// </summary>
        public CellRangeFillEndedEventHandler CellFillEnded;

        /// <summary>
        /// All three arguments are required and null throws ArgumentNullException. The grid is
        /// taken from gridSorting. The grid's KeyDown and the selection manager's drag events are
        /// subscribed here and removed again by Dispose. Copy fill defaults to Ctrl+D and series
        /// fill to Ctrl+Alt+D.
        /// </summary>
        public CellRangeFillManager(IGridSorting gridSorting, Type setCellValueTaskType, IPostFillActionResolver postFillActionResolver)
        {
            if (gridSorting == null)
            {
                throw new ArgumentNullException(nameof(gridSorting));
            }

            if (setCellValueTaskType == null)
            {
                throw new ArgumentNullException(nameof(setCellValueTaskType));
            }

            if (postFillActionResolver == null)
            {
                throw new ArgumentNullException(nameof(postFillActionResolver));
            }

            this.Grid = gridSorting.Grid;
            _gridSorting = gridSorting;

            this.Grid.KeyDown += this.OnGridKeyDown;
            this.CellValueSetterBindings = new CellValueSetterBindingCollection();
            this.CellRangeFillerBindings = new CellRangeFillerBindingCollection();

            _valueConstraintBindings = new CellValueConstraintBindingCollection();
            this.CopyFillKeyGesture = new KeyGesture(Key.D, ModifierKeys.Control);
            _seriesFillKeyGesture =
                new KeyGesture(Key.D, ModifierKeys.Control | ModifierKeys.Alt);

            _mouseGesture = new MouseGesture(MouseAction.LeftClick);

            _mouseFillEventArgs =
                new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left) 
                { RoutedEvent = Mouse.MouseUpEvent };

            // The selection manager lets the user select only in columns that IsColumnSelectable
            // accepts, that is, columns with a filler binding.
            this.SelectionManager =
                new CellRangeSelectionManager(this.Grid, this.IsColumnSelectable);
            this.SelectionManager.DragSelectionStarted +=
                this.OnDragSelectionStarted;
            this.SelectionManager.DragSelectionEnded +=
                this.OnDragSelectionCompleted;

            this.SetCellValueTaskType = setCellValueTaskType;
            this.PostFillActionResolver = postFillActionResolver;
        }

        ~CellRangeFillManager()
        {
            this.Dispose(false);
        }

        #region Public Properties - SetCellValue Task Type

        /// <summary>
        /// Type that the series filler creates through Activator.CreateInstance for each cell it
        /// writes; the result is cast to SetCellValueTask, and the type's constructor must accept
        /// the arguments passed there.
        /// </summary>
        public Type SetCellValueTaskType { get; }

        #endregion //Public Properties - SetCellValue Task Type

        #region Public Properties - Post Fill Action Resolver

        /// <summary>
        /// Decides after each fill, from UndoManager.CanUndo and the fill's exception, whether to
        /// undo, commit or do nothing.
        /// </summary>
        public IPostFillActionResolver PostFillActionResolver { get; }

        #endregion //Public Properties - Post Fill Action Resolver

        #region Public Properties - Grid

        public DataPresenterBase Grid { get; }

        #endregion //Public Properties - Grid

        #region Public Properties - Selection Manager

        public CellRangeSelectionManager SelectionManager { get; }

        #endregion //Public Properties - Selection Manager

        #region Public Properties - Copy Key Gesture

        /// <summary>
        /// Read on each key press, so a new gesture takes effect on the next one.
        /// </summary>
        public KeyGesture CopyFillKeyGesture { get; set; }

        #endregion //Public Properties - Copy Key Gesture

        #region Public Properties - Series Key Gesture

        public KeyGesture SeriesFillKeyGesture
        {
            get
            {
                return _seriesFillKeyGesture;
            }
            set
            {
                _seriesFillKeyGesture = value;
            }
        }

        #endregion //Public Properties - Series Key Gesture

        #region Public Properties - Value Constraint Bindings

        public CellValueConstraintBindingCollection CellValueConstraintBindings
        {
            get
            {
                return _valueConstraintBindings;
            }
        }

        #endregion //Public Properties - Value Constraint Bindings

        #region Public Properties - Value Setter Bindings

        public CellValueSetterBindingCollection CellValueSetterBindings
        {
            get;
        }

        #endregion //Public Properties - Value Setter Bindings

        #region Public Properties - Filler Bindings

        public CellRangeFillerBindingCollection CellRangeFillerBindings
        {
            get;
        }

        #endregion //Public Properties - Filler Bindings

        #region Event Handling

        private void OnDragSelectionStarted(DragSelectionStartedEventArgs e)
        {

        }

        /// <summary>
        /// An empty drag result is ignored; otherwise the range is handled as mouse input through
        /// OnInputEvent.
        /// </summary>
        private void OnDragSelectionCompleted(DragSelectionEndedEventArgs e)
        {
            if (!e.SelectionRange.IsEmpty)
            {
                this.OnInputEvent(_mouseFillEventArgs, e.SelectionRange);
            }
        }
        
        /// <summary>
        /// Predicate handed to the selection manager; a column is selectable when
        /// CellRangeFillerBindings.Contains accepts its name.
        /// </summary>
        private bool IsColumnSelectable(string columnName)
        {
            return CellRangeFillerBindings.Contains(columnName);
        }

        #endregion //Event Handling

        /// <summary>
        /// Only ranges of two or more cells within one column are filled. For example, rows 3 to 7
        /// of one column pass, while a single cell or a two-column block returns at once.
        /// </summary>
        private void OnInputEvent(InputEventArgs eventArgs, CellRange selectionRange)
        {
            if (selectionRange.IsEmpty ||
                selectionRange.IsSingleCellRange ||
                !selectionRange.IsSingleColumnRange)
            {
                return;
            }

            // The column is found by the range's start column index in the grid's default field
            // layout.
            Field column = GetColumn(selectionRange);

            CellRangeFillerBinding[] bindings =
                GetMatchingBindings(column.Name, eventArgs);
            // Null means the input matched none of the three gestures; an empty array means the
            // column has no binding for the gesture that matched.
            if (bindings == null ||
                bindings.Length == 0)
            {
                return;
            }

            // A lone series binding is dropped when the anchor cell has no text, since there is no
            // value to start from; when several bindings match, the menu is shown and its series
            // items are disabled instead.
            if (bindings.Length == 1 &&
                bindings[0].Filler.Operation == FillOperation.FillSeries &&
                !this.AllowFillSeries(selectionRange))
            {
                return;
            }

            CellRangeFillContext[] contexts =
                CreateFillContexts(column.Name, bindings, selectionRange);
            // One context runs immediately. A mouse drag can yield several, because its binding
            // filter ignores the operation, and those are offered in a menu for the user to
            // choose.
            if (contexts.Length == 1)
            {
                this.ExecuteFill(contexts[0]);
            }
            else
            {
                this.ShowContextMenu(contexts);
            }
        }

        private Field GetColumn(CellRange range)
        {
            return this.Grid.DefaultFieldLayout.Fields[range.StartColumn];
        }

        /// <summary>
        /// Returns null when the column has no setter binding; CreateFillContexts turns that into
        /// an exception.
        /// </summary>
        private ICellValueSetter GetValueSetter(string columnName)
        {
            if (this.CellValueSetterBindings.Contains(columnName))
            {
                return this.CellValueSetterBindings[columnName].ValueSetter;
            }

            return null;
        }

        /// <summary>
        /// Returns null when the column has no constraint, and that null is passed on into the fill
        /// parameter.
        /// </summary>
        private ICellValueConstraint GetValueConstraint(string columnName)
        {
            if (_valueConstraintBindings.Contains(columnName))
            {
                return _valueConstraintBindings[columnName].Constraint;
            }

            return null;
        }

        /// <summary>
        /// Builds one context per filler binding, in binding order. Each context gets its own
        /// parameter object, but all of them carry the same records, column, normalized range,
        /// direction, setter, constraint, task type and current grid selection indexes.
        /// </summary>
        private CellRangeFillContext[] CreateFillContexts(
            string columnName, CellRangeFillerBinding[] fillerBindings, CellRange selectionRange)
        {
            CellRangeFillContext[] contexts =
                new CellRangeFillContext[fillerBindings.Length];
            // Direction comes from the range's row order and is read before Normalize is called:
            // an ascending selection fills Down, and anything else fills Up.
            FillDirection direction =
                selectionRange.RowOrder == CellRangeOrder.Ascending
                ? FillDirection.Down : FillDirection.Up;
            DataRecordCollection records = this.Grid.Records as DataRecordCollection;

            ICellValueSetter valueSetter = this.GetValueSetter(columnName);
            // A column with a filler binding but no setter binding cannot be filled; the exception
            // propagates out of the key or drag handler.
            if (valueSetter == null)
            {
                throw new InvalidOperationException();
            }

            ICellValueConstraint constraint = this.GetValueConstraint(columnName);

            selectionRange.Normalize();
            for (int index = 0; index < contexts.Length; index++)
            {                
                CellRangeFillParameter parameter =
                    new CellRangeFillParameter(
                        records,
                        columnName,
                        selectionRange,
                        direction,
                        valueSetter,
                        constraint,
                        this.SetCellValueTaskType,
                        this.Grid.SelectedItems.Cells.GetSelectionIndexes());

                CellRangeFillerBinding fillerBinding = fillerBindings[index];
                contexts[index] =
                    new CellRangeFillContext(fillerBinding.Filler, parameter);
            }

            return contexts;
        }

        /// <summary>
        /// Gestures are tested in the order mouse, copy, series, and only the first match is used.
        /// Mouse input takes every mouse binding of the column whatever its operation, while each
        /// key gesture takes only the keyboard bindings of its own operation. Returns null when no
        /// gesture matches.
        /// </summary>
        private CellRangeFillerBinding[] GetMatchingBindings(
            string columnName, InputEventArgs eventArgs)
        {
            IEnumerable<CellRangeFillerBinding> enumerable = null;
            if (_mouseGesture.Matches(null, eventArgs))
            {
                enumerable = this.CellRangeFillerBindings.Where(
                    c => c.ColumnName == columnName && c.InputType == InputType.Mouse);
            }
            else if (this.CopyFillKeyGesture.Matches(null, eventArgs))
            {
                enumerable = this.CellRangeFillerBindings.Where(
                    c => c.ColumnName == columnName &&
                        c.InputType == InputType.Keyboard &&
                        c.Filler.Operation == FillOperation.FillCopy);
            }
            else if (_seriesFillKeyGesture.Matches(null, eventArgs))
            {
                enumerable = this.CellRangeFillerBindings.Where(
                    c => c.ColumnName == columnName &&
                        c.InputType == InputType.Keyboard &&
                        c.Filler.Operation == FillOperation.FillSeries);
            }

            if (enumerable == null)
            {
                return null;
            }

            return enumerable.ToArray();
        }

        /// <summary>
        /// Each key press is passed on while a selection exists, and gesture matching in
        /// OnInputEvent filters out unrelated keys; the event is not marked handled here.
        /// </summary>
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            CellRange range = this.SelectionManager.GetSelectionRange();
            if (!range.IsEmpty)
            {
                this.OnInputEvent(e, range);
            }
        }

        /// <summary>
        /// Each item stores its context in Tag for the click handler. Copy items are always
        /// enabled; series items are enabled only when allowFillSeries is true.
        /// </summary>
        private ContextMenu CreateContextMenu(CellRangeFillContext[] contexts, bool allowFillSeries)
        {
            this.DestroyContextMenu();

            ContextMenu menu = new ContextMenu();
            foreach (CellRangeFillContext context in contexts)
            {
                MenuItem menuItem =
                    new MenuItem()
                    {
                        Header = this.CreateMenuItemHeader(context),
                        InputGestureText = this.CreateInputGestureText(context),
                        Tag = context
                    };
                menuItem.Click += this.OnContextMenuClick;

                if(context.Filler.Operation == FillOperation.FillCopy)
                {
                    menuItem.IsEnabled = true;
                }
                else
                {
                    menuItem.IsEnabled = allowFillSeries;
                }

                menu.Items.Add(menuItem);
            }
            
            return menu;
        }

        private string CreateMenuItemHeader(CellRangeFillContext context)
        {
            return context.Filler.Name;
        }

        private string CreateInputGestureText(CellRangeFillContext context)
        {
            return context.Filler.Operation == FillOperation.FillCopy
                ? "Ctrl+D" : "Ctrl+Alt+D";
        }

        /// <summary>
        /// Returns null for an empty or multi-column range; otherwise StartRow and StartColumn are
        /// used as indexes into the grid's top-level data records and their cells.
        /// </summary>
        private Cell GetStartCell(CellRange range)
        {
            if (range.IsEmpty || !range.IsSingleColumnRange)
            {
                return null;
            }

            // Get the cell of the first record of the range and return it.
            return (this.Grid.Records as DataRecordCollection)[range.StartRow].Cells[range.StartColumn];
        }

        /// <summary>
        /// A series needs a starting value. Returns false when there is no start cell or its value
        /// is null or formats to an empty string; for example, a start cell holding 0 gives "0" and
        /// allows the fill, while a blank cell does not.
        /// </summary>
        private bool AllowFillSeries(CellRange range)
        {
            Cell startCell = this.GetStartCell(range);
            string value = startCell?.Value?.ToString();

            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Replaces the selection adorner's menu after detaching the old items' handlers. The new
        /// menu opens relative to the grid at the bottom-right corner of the selection's
        /// bottom-right cell. Series availability comes from the grid's current cell selection, not
        /// from the contexts passed in.
        /// </summary>
        private void ShowContextMenu(CellRangeFillContext[] contexts)
        {
            this.DestroyContextMenu();

            CellRange selectionRange =
                this.Grid.SelectedItems.Cells.GetSelectionRange();

            this.SelectionManager.SelectionAdorner.ContextMenu =
                this.CreateContextMenu(contexts, this.AllowFillSeries(selectionRange));
            this.SelectionManager.SelectionAdorner.ContextMenu.PlacementTarget = this.Grid;
            this.SelectionManager.SelectionAdorner.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;

            Cell cell =
                (this.Grid.Records as DataRecordCollection)[
                    selectionRange.BottomRight.Row].Cells[selectionRange.BottomRight.Column];
            Rect rect = cell.GetBounds();
            this.SelectionManager.SelectionAdorner.ContextMenu.HorizontalOffset = rect.BottomRight.X;
            this.SelectionManager.SelectionAdorner.ContextMenu.VerticalOffset = rect.BottomRight.Y;
            this.SelectionManager.SelectionAdorner.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// Detaches the click handler from each item and empties the menu, so an old menu can no
        /// longer run a stale context; the menu object stays on the adorner until it is replaced.
        /// </summary>
        private void DestroyContextMenu()
        {
            ContextMenu contextMenu = this.SelectionManager.SelectionAdorner.ContextMenu;
            if (contextMenu != null)
            {
                foreach (MenuItem item in contextMenu.Items)
                {
                    item.Click -= this.OnContextMenuClick;
                }

                contextMenu.Items.Clear();
            }
        }

        /// <summary>
        /// Runs the context that CreateContextMenu stored in the clicked item's Tag.
        /// </summary>
        private void OnContextMenuClick(object sender, RoutedEventArgs e)
        {
            MenuItem item = e.OriginalSource as MenuItem;
            this.ExecuteFill((CellRangeFillContext)item.Tag);
        }

        /// <summary>
        /// Sorting stays disabled from here until OnFillExecuted enables it again. A filler
        /// exception is caught and handed to OnFillExecuted instead of propagating. CellFillEnded
        /// is raised in the finally block, so listeners see an end for every start. OnFillExecuted
        /// runs inside the performance session, so undo or commit time is measured with the fill.
        /// </summary>
        private void ExecuteFill(CellRangeFillContext context)
        {
            Exception ex = null;
            this._gridSorting.Disable();

            using (var performanceSession = PerformanceMeasure.StartNewAutomatic(new OperationInfo(PerformanceOperations.PerFileFillUpDown, "Fill Up/Down"), null))
            {
                try
                {
                    this.CellFillStarted?.Invoke(new CellRangeFillStartedEventArgs(context.Parameter.Range));

                    // Wait cursor for the duration of the fill
                    using (new WaitCursor())
                    {
                        using (var submeasurer = performanceSession?.StartAutomaticSubMeasurer(new OperationInfo(PerformanceOperations.PerFileFillUpDown, "Execute Fill")))
                        {                            
                            context.Filler.Execute(context.Parameter);
                        }
                    }
                }
                catch (Exception e)
                {
                    ex = e;
                }
                finally
                {
                    this.CellFillEnded?.Invoke(new CellRangeFillEndedEventArgs(context.Parameter.Range));
                }

                this.OnFillExecuted(context, ex, performanceSession);
            }
        }

        /// <summary>
        /// Measurement is paused while the resolver decides, so that time is not counted. An undo
        /// gets its own CellFillStarted and CellFillEnded pair; a commit runs only when
        /// CommitManager.CanCommit is true.
        /// </summary>
        private void OnFillExecuted(CellRangeFillContext context, Exception fillException, IPerformanceMeasurer measurer)
        {
            measurer?.Pause();
            PostFillAction action = this.QueryPostFillAction(fillException);
            measurer?.Resume();

            if (action != PostFillAction.None)
            {
                try
                {
                    // Wait cursor for the duration of the undo or commit
                    using (new WaitCursor())
                    {
                        using (var submeasurer = measurer?.StartAutomaticSubMeasurer(new OperationInfo(PerformanceOperations.PerFileFillUpDown, action + " Fill")))
                        {
                            if (action == PostFillAction.Undo)
                            {
                                this.CellFillStarted?.Invoke(new CellRangeFillStartedEventArgs(context.Parameter.Range));
                                UndoManager.Undo();
                            }
                            else
                            {
                                if (CommitManager.CanCommit)
                                {
                                    CommitManager.CommitAll();
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logged, not raised: this runs in a grid event handler; the fill is still
                    // cleaned up below.
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error(e, "Undo or commit after a fill failed");
                }

                // Raised even when the undo threw, pairing the CellFillStarted raised before it.
                if (action == PostFillAction.Undo)
                {
                    this.CellFillEnded?.Invoke(new CellRangeFillEndedEventArgs(context.Parameter.Range));
                }
            }

            // Reset after every fill, including None and failed fills, so no tasks carry over
            // into the next fill.
            UndoManager.Reset();
            CommitManager.Reset();
            this._gridSorting.Enable(true);
            this.Grid.Focus();
        }

        /// <summary>
        /// The resolver receives whether anything can be undone and the fill's exception, which is
        /// null on success.
        /// </summary>
        private PostFillAction QueryPostFillAction(Exception fillException)
        {
            return this.PostFillActionResolver.Resolve(
                UndoManager.CanUndo, fillException);
        }

        #region IDisposable Implementation

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed path does work: it removes the grid KeyDown and drag-event handlers and
        /// disposes the selection manager.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Grid.KeyDown -= this.OnGridKeyDown;

                if (this.SelectionManager != null)
                {
                    this.SelectionManager.DragSelectionStarted -=
                        this.OnDragSelectionStarted;
                    this.SelectionManager.DragSelectionEnded -=
                        this.OnDragSelectionCompleted;
                    this.SelectionManager.Dispose();
                }
            }
        }

        #endregion //IDisposable Implementation

        /// <summary>
        /// Prepares a field layout for range filling: cells select as ranges, records use extended
        /// selection, and clicking a cell enters edit mode when the field allows it. Only fields
        /// already in the layout are changed. A null layout throws.
        /// </summary>
        public void ProcessFieldLayout(FieldLayout fieldLayout)
        {
            if (fieldLayout == null)
            {
                throw new ArgumentNullException(nameof(fieldLayout));
            }

            fieldLayout.Settings.SelectionTypeCell =
               Infragistics.Windows.Controls.SelectionType.Range;
            fieldLayout.Settings.SelectionTypeRecord =
                Infragistics.Windows.Controls.SelectionType.Extended;

            foreach (Field field in fieldLayout.Fields)
            {
                field.Settings.CellClickAction =
                    Infragistics.Windows.DataPresenter.CellClickAction.EnterEditModeIfAllowed;
            }
        }
    }
}
