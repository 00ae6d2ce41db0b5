namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.DataPresenter.Events;
    using Infragistics.Windows.Helpers;


    /// <summary>
    /// A cell range selection manager
    /// </summary>
    public class CellRangeSelectionManager : ICellRangeSelectionManager
    {
        #region fields
        /// <summary>
        /// The grid
        /// </summary>
        private readonly DataPresenterBase grid;
        
        /// <summary>
        /// Function to determine whether a column selectable or not
        /// </summary>
        private readonly Func<string, bool> IsColumnSelectable;

        /// <summary>
        /// Selection Color
        /// </summary>
        private readonly Color color;

        /// <summary>
        /// Selection Cursor
        /// </summary>
        private readonly Cursor cursor;

        #endregion fields
        
        #region public Fields
        /// <summary>
        /// Initializes a new instance of the <see cref="CellRangeSelectionManager" /> class.
        /// </summary>
        /// <param name="grid">The grid.</param>
        ///<param name="IsColumnSelectable">Function to determine whether a column selectable her eor not</param>
        public CellRangeSelectionManager(DataPresenterBase grid, Func<string, bool> IsColumnSelectable)
            : this(grid, IsColumnSelectable,Colors.SteelBlue, Cursors.Hand)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CellRangeSelectionManager" /> class.
        /// </summary>
        /// <param name="grid">The grid.</param>
        ///<param name="IsColumnSelectable">Function to determine whether a column selectable her eor not</param>
        ///<param name="color">color of the selection adorner</param>
        ///<param name="cursor">cursor image for the selection adorner</param>
        /// <exception cref="System.ArgumentNullException">Raised if the arguments are null.</exception>
        internal CellRangeSelectionManager(DataPresenterBase grid, Func<string, bool> IsColumnSelectable, Color color, Cursor cursor)
        {
            // Color is a value type and cannot be null, so only grid, the predicate and the cursor
            // need checks.
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }

            if (IsColumnSelectable == null)
            {
                throw new ArgumentNullException("IsColumnSelectable");
            }

            if (cursor == null)
            {
                throw new ArgumentNullException("cursor");
            }

            // While these handlers are attached, the grid holds a reference to this instance. Only
            // Dispose() removes them.
            grid.SelectedItemsChanging += this.OnGridSelectedItemsChanging;
            grid.SelectedItemsChanged += this.OnGridSelectedItemsChanged;
            grid.RecordsInViewChanged += this.OnGridRecordsInViewChanged;
            grid.Sorted += this.OnGridSorted;

            this.grid = grid;
            this.IsColumnSelectable = IsColumnSelectable;
            this.color = color;
            this.cursor = cursor;
        }
        #endregion public Fields

        /// <summary>
        /// Finalizes an instance of the <see cref="CellRangeSelectionManager" /> class.
        /// </summary>
        ~CellRangeSelectionManager()
        {
            // The false path leaves the grid and the adorner alone, so only an explicit Dispose()
            // detaches anything.
            this.Dispose(false);
        }

        #region ICellRangeSelectionManager Members
        /// <summary>
        /// Occurs when dragging for a selection starts
        /// </summary>
        public DragSelectionStartedHandler DragSelectionStarted { get; set; }

        /// <summary>
        /// Occurs when dragging for a selection completed
        /// </summary>
        public DragSelectionCompletedHandler DragSelectionEnded { get; set; }

        /// <summary>
        /// Called when [selection adorner loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void OnSelectionAdornerLoaded(object sender, RoutedEventArgs e)
        {
            // Handlers are added on Loaded and removed on Unloaded, so repeated show/hide cycles
            // never stack duplicate callbacks. The redraw picks up the selection current at load
            // time.
            this.SelectionAdorner.DragSelectionStarted += this.OnDragSelectionStarted;
            this.SelectionAdorner.DragSelectionCompleted += this.OnDragSelectionEnded;
            this.SelectionAdorner.InvalidateVisual();
        }

        /// <summary>
        /// Called when [selection adorner unloaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void OnSelectionAdornerUnloaded(object sender, RoutedEventArgs e)
        {
            this.SelectionAdorner.DragSelectionStarted -= this.OnDragSelectionStarted;
            this.SelectionAdorner.DragSelectionCompleted -= this.OnDragSelectionEnded;
        }

        /// <summary>
        /// Called when [drag selection started].
        /// </summary>
        /// <param name="e">The <see cref="DragSelectionStartedEventArgs"/> instance containing the event data.</param>
        private void OnDragSelectionStarted(DragSelectionStartedEventArgs e)
        {
            // This is a settable delegate property, not an event, so assigning it replaces any
            // earlier handler.
            if (this.DragSelectionStarted != null)
            {
                this.DragSelectionStarted.Invoke(e);
            }
        }

        /// <summary>
        /// Called when [drag selection ended].
        /// </summary>
        /// <param name="e">The <see cref="DragSelectionEndedEventArgs"/> instance containing the event data.</param>
        private void OnDragSelectionEnded(DragSelectionEndedEventArgs e)
        {
            // Only multi-cell drags inside one column reach the host. A drag over rows 3 to 7 of
            // one column is reported, but a click on one cell is not.
            if (!e.SelectionRange.IsEmpty && !e.SelectionRange.IsSingleCellRange && e.SelectionRange.IsSingleColumnRange)
            {
                if (this.DragSelectionEnded != null)
                {
                    this.DragSelectionEnded.Invoke(e);
                }
            }
        }
       #endregion

        #region grid events

        /// <summary>
        /// Called when [grid selected items changing].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Infragistics.Windows.DataPresenter.Events.SelectedItemsChangingEventArgs" /> instance containing the event data.</param>
        private void OnGridSelectedItemsChanging(object sender, SelectedItemsChangingEventArgs e)
        {
            // Ctrl+click hides the overlay without cancelling, so the grid's own discontiguous
            // selection still goes through.
            if (e.Type == typeof(Cell))
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    this.UnloadSelectionAdorner();
                    return;
                }
            }

            // Only the first new cell's field goes to the host predicate. The single-column test
            // below judges the rest.
            if (e.Type == typeof(Cell) && e.NewSelection.Cells.Count > 0 && this.IsColumnSelectable(e.NewSelection.Cells[0].Field.Name))
            {
                CellRange newSelectionRange = e.NewSelection.Cells.GetSelectionRange();

                // The range spans the first to the last selected cell. A multi-column range is
                // cancelled, so the grid keeps its previous selection.
                if (!newSelectionRange.IsEmpty && newSelectionRange.IsSingleColumnRange)
                {
                    this.LoadSelectionAdorner();
                }
                else
                {
                    this.UnloadSelectionAdorner();
                    e.Cancel = true;
                }
            }
            else
            {
                // Record selection, an empty selection or a column the host disallows only hides
                // the overlay. The change itself is allowed.
                this.UnloadSelectionAdorner();
            }
        }
        
        /// <summary>
        /// Called when [grid selected items changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs" /> instance containing the event data.</param>
        private void OnGridSelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
           
            // This and the records-in-view handler only redraw and never load the overlay, so the
            // overlay appears only through the Changing path.
            this.RefreshAdorner();
        }

        /// <summary>
        /// Called when [grid records in view changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Infragistics.Windows.DataPresenter.Events.RecordsInViewChangedEventArgs" /> instance containing the event data.</param>
        private void OnGridRecordsInViewChanged(object sender, RecordsInViewChangedEventArgs e)
        {
            this.RefreshAdorner();
        }

        /// <summary>
        /// Called when [grid sorted].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Infragistics.Windows.DataPresenter.Events.SortedEventArgs" /> instance containing the event data.</param>
        private void OnGridSorted(object sender, SortedEventArgs e)
        {
            // The range is built from record indexes, which a sort reorders, so the overlay is
            // removed rather than redrawn.
            this.UnloadSelectionAdorner();
        }
        #endregion

        #region selection adorner methods and properties

        /// <summary>
        /// Gets a value indicating whether this instance is selection adorner loaded.
        /// </summary>
        public bool IsSelectionAdornerLoaded
        {
            get
            {
                // Once created, the adorner is only removed from its layer, never cleared, so
                // IsLoaded tells whether it is shown.
                return this.SelectionAdorner != null && this.SelectionAdorner.IsLoaded;
            }
        }

        /// <summary>
        /// Gets the selection adorner.
        /// </summary>
        public CellRangeSelectionAdorner SelectionAdorner
        {
            get;
            private set;
        }

        /// <summary>
        /// Loads the selection adorner.
        /// </summary>
        public void LoadSelectionAdorner()
        {
            // Created once and reused. Later calls only put it back on the adorner layer.
            if (this.SelectionAdorner == null)
            {
                // This searches the visual tree, so it needs the grid's template to be applied. It
                // picks the first ScrollContentPresenter whose first child is an ItemsPresenter.
                var adornedElement = VisualTreeHelperExtensions.FindFirstChild<ScrollContentPresenter, ItemsPresenter>(this.grid);
                this.SelectionAdorner = new CellRangeSelectionAdorner(adornedElement, this.grid, this.color,this.cursor)
                {ToolTip = Pritatro.CommonCPS.ResourceRepository.Resources.RMC_FillOperation_Tooltip};
                this.SelectionAdorner.Loaded += this.OnSelectionAdornerLoaded;
                this.SelectionAdorner.Unloaded += this.OnSelectionAdornerUnloaded;
                this.SelectionAdorner.Color = this.color;
                this.SelectionAdorner.Cursor = this.cursor;
            }

            // Without this check the same adorner would be added to the layer twice.
            if (!this.SelectionAdorner.IsLoaded)
            {
                (this.SelectionAdorner.AdornedElement as ScrollContentPresenter).AdornerLayer.Add(this.SelectionAdorner);
            }
        }

        /// <summary>
        /// Unloads the selection adorner.
        /// </summary>
        public void UnloadSelectionAdorner()
        {
            // This only detaches the adorner from its layer. The instance and its Loaded/Unloaded
            // handlers stay for the next load.
            if (this.SelectionAdorner != null)
            {
                (this.SelectionAdorner.AdornedElement as ScrollContentPresenter).AdornerLayer.Remove(this.SelectionAdorner);
            }
        }

        /// <summary>
        /// Refreshes the adroner on grid change.
        /// </summary>
        private void RefreshAdorner()
        {
            if (this.IsSelectionAdornerLoaded)
            {
                this.SelectionAdorner.InvalidateVisual();
            }
        }



        /// <summary>
        /// Gets the selection range.
        /// </summary>
        /// <returns>the selection range in the form of a cell range</returns>
        public CellRange GetSelectionRange()
        {
            // Returns Empty while the overlay is hidden, even if the grid still has selected
            // cells, for example after a Ctrl+click.
            if (this.SelectionAdorner != null && this.SelectionAdorner.IsLoaded)
            {
                return this.grid.SelectedItems.Cells.GetSelectionRange();
            }

            return CellRange.Empty;
        }
        #endregion selection adorner methods and properties 

        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // The finalizer is skipped after an explicit dispose, because all detaching has
            // already happened.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Grid events are detached first, so a selection change during teardown cannot put
                // the adorner back.
                this.grid.SelectedItemsChanging -= this.OnGridSelectedItemsChanging;
                this.grid.SelectedItemsChanged -= this.OnGridSelectedItemsChanged;
                this.grid.RecordsInViewChanged -= this.OnGridRecordsInViewChanged;
                this.grid.Sorted -= this.OnGridSorted;

                if (this.SelectionAdorner != null)
                {
                    // Removing a handler that is not attached has no effect, so the detaches below
                    // work whether or not Unloaded already ran.
                    this.UnloadSelectionAdorner();

                    this.SelectionAdorner.DragSelectionStarted -= this.OnDragSelectionStarted;

                    this.SelectionAdorner.DragSelectionCompleted -= this.OnDragSelectionEnded;

                    this.SelectionAdorner.Dispose();
                }
            }
        }
        #endregion
    }
}
