using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Linq;
using Infragistics.Windows;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using System.Diagnostics.CodeAnalysis;

namespace Pritatro.CommonCPS.UI.CellRangeSelect
{
    /// <summary>
    /// Draws the fill handle at the bottom-right of the grid's cell selection and runs the drag
    /// that extends it. A drag starts when the mouse leaves the adorner with the left button still
    /// down, and ends on the grid's left button up or on Escape.
    /// </summary>
    public class CellRangeSelectionAdorner : Adorner, IDisposable
    {
        private readonly VisualCollection visualChildren;
        private Color color;

        internal CellRangeSelectionAdorner(ScrollContentPresenter contentPresenter, DataPresenterBase grid) : this(contentPresenter, grid, Colors.DarkGray, Cursors.Cross)
        {
        }

        internal CellRangeSelectionAdorner(ScrollContentPresenter contentPresenter, DataPresenterBase grid, Color color) : this(contentPresenter, grid, color, Cursors.Cross)
        {
        }

        internal CellRangeSelectionAdorner(ScrollContentPresenter contentPresenter, DataPresenterBase grid, Color color, Cursor cursor) : base(contentPresenter)
        {
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }
            if (cursor == null)
            {
                throw new ArgumentNullException("cursor");
            }

            Grid = grid;
            Color = color;
            Cursor = cursor;

            visualChildren = new VisualCollection(this);
        }

        private RectangleGeometry GetClipGeometry()
        {
            // Uses the first header record found; with none, the clip starts at the top.
            var headers = (from n in VisualTreeHelperExtensions.FindChildren<DataRecordPresenter>(Grid) where n.IsHeaderRecord select n).FirstOrDefault();

            // Get clip rect.
            Point clipStart = new Point(0.0, headers == null ? 0.0 : headers.ActualHeight);
            var scroll =  VisualTreeHelperExtensions.FindFirstChild<ScrollContentPresenter, ItemsPresenter>(Grid);
            Point clipEnd = new Point(scroll.RenderSize.Width, scroll.RenderSize.Height);
            RectangleGeometry geometry = new RectangleGeometry(new Rect(clipStart, clipEnd));
            return geometry;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (!IsLoaded) return;

            SelectedCellCollection cells = Grid.SelectedItems.Cells;
            int count = cells.Count;

            if (count == 0)
                return;

            Rect handleBounds;

            // Get bounds of the handle.
            if (IsDragging)
            {
                // During a drag the handle follows the last cell in the selection collection;
                // otherwise it sits at the bottom-right of the selection range.
                handleBounds = GetHandleBounds(cells[count - 1]);
            }
            else
            {
                var selectionRange = DataPresenterExtensions.GetSelectionRange(cells);
                if (!selectionRange.IsEmpty)
                    handleBounds = GetHandleBounds(selectionRange.BottomRight);
                else
                {
                    handleBounds = Rect.Empty;
                }
              }

            if (!handleBounds.IsEmpty)
            {
                // Prepare canvas.
                Brush brush = new SolidColorBrush(Color);
                Pen pen = new Pen(brush, 1);
                // Clipping to the area below the header record keeps the handle of a cell scrolled
                // under the headers from drawing over them.
                drawingContext.PushClip(GetClipGeometry());

                drawingContext.DrawRectangle(brush, pen, handleBounds);

                drawingContext.Pop();
            }
        }

        /// <summary>
        /// Provides the behavior for the Arrange pass of layout. Classes can override this method to define their own Arrange pass behavior.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            if (IsLoaded)
            {
                Rect handleBounds = GetHandleBoundsForLastSelectedCell();
                // The child is arranged and measured only when exactly one visual child exists;
                // otherwise the parent's size passes through.
                if (!handleBounds.IsEmpty && visualChildren.Count == 1)
                {
                    FrameworkElement handle = visualChildren[0] as FrameworkElement;
                    handle.Arrange(new Rect(handleBounds.BottomRight, finalSize));

                    return new Size(handle.ActualWidth, handle.ActualHeight);
                }
            }
            return finalSize;
        }

        private  Rect GetHandleBoundsForLastSelectedCell()
        {
            Rect handleBounds;

            if (IsDragging)
            {
                int count = Grid.SelectedItems.Cells.Count;
                if (count > 0)
                {
                    handleBounds = GetHandleBounds(Grid.SelectedItems.Cells[count - 1]);
                }
                else
                {
                    handleBounds = Rect.Empty;
                }
            }
            else
            {
                var selectionRange = DataPresenterExtensions.GetSelectionRange(Grid.SelectedItems.Cells);
                if (!selectionRange.IsEmpty)
                    handleBounds = GetHandleBounds(selectionRange.BottomRight);
                else
                {
                    handleBounds = Rect.Empty;
                }
            }
            return handleBounds;
        }

        /// <summary>
        /// Provides the behavior for the Measure pass of layout. Classes can override this method to define their own Measure pass behavior.
        /// </summary>
        /// <param name="constraint">The available size that has been given by the parent. Child elements can determine the upper bounds of their render size by being measured against this available size.</param>
        /// <returns>
        /// A <see cref="T:System.Windows.Size"/> representing the minimum size that is required by the child.
        /// </returns>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size constraint)
        {
            if (IsLoaded)
            {
                Rect handleBounds = GetHandleBoundsForLastSelectedCell();
                if (!handleBounds.IsEmpty && visualChildren.Count == 1)
                {
                    FrameworkElement handle = visualChildren[0] as FrameworkElement;
                    handle.Measure(constraint);
                   
                    return new Size(handle.DesiredSize.Width + handleBounds.Size.Width, handle.DesiredSize.Height + handleBounds.Size.Height);
                }
            }

            // Child will be measured against an infinite size, so return Size.Empty if any of the constraints is infinity. (I.e. we need to be aggressive.)
            if (constraint.Width == Double.PositiveInfinity || constraint.Height == Double.PositiveInfinity)
                return Size.Empty;

            return constraint; // Child doesn't matter. Return the available space from the parent. (I.e. we can be passive.)
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            // Attached to a parent (old parent null), it listens for selection and scroll changes;
            // detached, it stops. Both handlers only invalidate the visual, so the handle moves
            // with scrolling and selection.
            if (oldParent == null)
            {
                SubscribeToGridEvents();
            }
            else
            {
                UnsubscribeFromGridEvents();
            }

        }

        #region Visual Children

        /// <summary>
        /// Gets the number of visual child elements within this element.
        /// </summary>
        /// <returns>The number of visual child elements for this element.</returns>
        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        /// <summary>
        /// Overrides <see cref="M:System.Windows.Media.Visual.GetVisualChild(System.Int32)"/>, and returns a child at the specified index from a collection of child elements.
        /// </summary>
        /// <returns>The requested child element. This should not return null; if the provided index is out of range, an exception is thrown.</returns>
        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }

        #endregion

        #region Event Handling

        private void SubscribeToGridEvents()
        {
            var grid = Grid;
            grid.SelectedItemsChanged += OnGridSelectedItemsChanged;
            grid.ScrollInfo.ScrollOwner.ScrollChanged += OnGridScrollChanged;
        }

        private void UnsubscribeFromGridEvents()
        {
            var grid = Grid;
            grid.SelectedItemsChanged -= OnGridSelectedItemsChanged;
            grid.ScrollInfo.ScrollOwner.ScrollChanged -= OnGridScrollChanged;
        }

        private void OnGridScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            InvalidateVisual();
        }

        private void OnGridSelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            InvalidateVisual();
        }

        private void OnGridPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Ends the drag as completed, not cancelled; any exception is discarded and the
                // handle is redrawn.
                EndDragSelection(false);
            }
            catch
            {
            }
            finally
            {
                InvalidateVisual();
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a handler that is not attached does nothing, so this is harmless after
                // the visual parent has already unsubscribed.
                UnsubscribeFromGridEvents();
            }
        }

        ~CellRangeSelectionAdorner()
        {
            // The finalizer path leaves the grid events alone, since disposing is false.
            Dispose(false);
        }

        #endregion

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
            }
        }


        public DataPresenterBase Grid { get; private set; }

        public bool IsDragging { get; protected set; }

        private Cursor OldCursor { get; set; }

        /// <summary>
        /// Occurs when the mouse enters cell range selection adorner bounds.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            IsDragging = false;
            base.OnMouseEnter(e);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            // Leaving with the button pressed means the user grabbed the handle and pulled out of
            // it; this is the only place a drag starts.
            IsDragging = e.LeftButton == MouseButtonState.Pressed;

            if (IsDragging)
                StartDragSelection();
        }

        /// <summary>
        /// Invoked when an unhandled MouseLeftButtonDown routed event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event. To make event occurs in the cell range selection adorner just after the PreviewMouseLeftButtonDown is raised on the grid, we must make it undetectable to hit testing.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // Once hidden from hit testing, further mouse input goes to the grid underneath, so
            // the grid itself receives the drag.
            IsHitTestVisible = false;
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            IsDragging = false;
            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>
        /// Disable selected cell context menu. The app may be able to provide it's own context menu somehow.
        /// </summary>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            // Cleared before the base call so no context menu opens from the handle.
            ContextMenu = null;
            base.OnMouseRightButtonDown(e);
        }

        #region Handle Geometry

        private Rect GetCellBounds(Cell cell)
        {
            CellValuePresenter cvp = CellValuePresenter.FromCell(cell);

            // A cell with no presenter, or a hidden one, has no bounds, so no handle is drawn for
            // it.
            if (cvp == null || !cvp.IsVisible)
                return Rect.Empty;

            // Get element offset.
            Point offset = cvp.TransformToAncestor(AdornedElement).Transform(new Point(0.0, 0.0));
            var cellBounds = VisualTreeHelper.GetDescendantBounds(cvp);
            cellBounds.Offset(offset.X, offset.Y);
            return cellBounds;
        }

        private Cell GetCell(CellPosition position)
        {
            var records = Grid.Records as DataRecordCollection;

            Cell ret = null;


            // Row indexes the grid's top-level records and column indexes that record's cells;
            // either one out of range gives null and so no handle.
            if (position.Row < records.Count)
            {
                var cells = records[position.Row].Cells;
                if (position.Column < cells.Count)
                {
                    ret = cells[position.Column];
                }
            }

            return ret;
        }

        // Returns the rectangle to use when draw the handle.
        private Rect GetHandleBounds(Cell cell)
        {
            Rect ret = GetCellBounds(cell);

            if (ret.IsEmpty)
            {
                return Rect.Empty;
            }

            // A 5 by 5 square set 6 pixels in from the cell's bottom-right corner. For example, a
            // corner at (100,40) gives a square from (94,34) to (99,39), one pixel inside the cell
            // edge.
            ret.Location = new Point(ret.BottomRight.X - 6, ret.BottomRight.Y - 6);
            ret.Width = 5;
            ret.Height = 5;
            return ret;
        }

        private Rect GetHandleBounds(CellPosition position)
        {
            Cell cell = GetCell(position);

            if (cell != null)
                return GetHandleBounds(cell);
            else
                return Rect.Empty;
        }

        #endregion

        #region DragSelection

        // Start drags selection mode by wiring up events and changing the cursor.
        private void StartDragSelection()
        {
            // Saves the grid cursor before replacing it so EndDragSelection can put it back. Mouse
            // up is watched on the grid because the adorner no longer receives hit tests.
            IsHitTestVisible = false;
            OldCursor = Grid.Cursor;
            Grid.Cursor = Cursor;
            
            Grid.PreviewMouseLeftButtonUp += OnGridPreviewMouseLeftButtonUp;
            Grid.PreviewKeyUp += OnDataPresenterPreviewKeyUp;

            // Listeners get the range as it stands when the drag starts.
            if (DragSelectionStarted != null)
            {
                CellRange range = Grid.SelectedItems.Cells.GetSelectionRange();
                DragSelectionStarted(new DragSelectionStartedEventArgs(range));
            }
        }

        // End drag selection mode by unwiring event handlers and restoring the cursor.
        private void EndDragSelection(bool isCancel)
        {
            // Unhooked first, so a later mouse up or key up does not end the drag again.
            Grid.PreviewMouseLeftButtonUp -= OnGridPreviewMouseLeftButtonUp;
            Grid.PreviewKeyUp -= OnDataPresenterPreviewKeyUp;
            IsDragging = false;
            Grid.Cursor = OldCursor;
            OldCursor = null;
            IsHitTestVisible = true;

            // Exceptions from listeners or from clearing are discarded; the finally still
            // invalidates so the handle is redrawn at its new place.
            try
            {
                if (DragSelectionCompleted != null)
                {
                    CellRange range;
                    // Cancelling clears the grid selection and reports Empty instead of a range.
                    if (isCancel)
                    {
                        // Clear selection.
                        range = CellRange.Empty;
                        Grid.SelectedItems.Cells.Clear();
                    }
                    else
                        range = Grid.SelectedItems.Cells.GetSelectionRange();
                    DragSelectionCompleted(new DragSelectionEndedEventArgs(range));
                }
                else
                {
                    // With no listener the selection is cleared whether or not the drag was
                    // cancelled.
                    Grid.SelectedItems.Cells.Clear();
                }
            }
            catch
            {
            }
            finally { this.InvalidateVisual(); } // recalculate the handle position
        }

        //  See http://msdn.microsoft.com/en-us/library/ms605710.aspx
        // Catch the PreviewKeyUp event to see if the user hits the escape key.
        private void OnDataPresenterPreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Escape is read on key up and cancels the drag; other keys pass through untouched.
            if (e.Key == Key.Escape)
            {
                EndDragSelection(true);
            }
        }

       

        internal event DragSelectionStartedHandler DragSelectionStarted;

        internal event DragSelectionCompletedHandler DragSelectionCompleted;

        #endregion
    }
}
