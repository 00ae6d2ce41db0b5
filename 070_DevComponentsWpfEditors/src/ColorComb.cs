using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Displays a color comb.
    /// </summary>
    [DesignTimeVisible(true)]
    public class ColorComb : Canvas
    {
        #region SelectedColor property.

        /// <summary>
        /// Identifies the <see cref="SelectedColor"/> property.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty
            = DependencyProperty.Register("SelectedColor", typeof(Color?), typeof(ColorComb),
            new FrameworkPropertyMetadata(default(Color?), 
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));

        /// <summary>
        /// Called when the selected color changes.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <param name="e">Instance of <see cref="DependencyPropertyChangedEventArgs"/> containing the event data.</param>
        private static void OnSelectedColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ColorComb me = o as ColorComb;
            
            if (me != null)
                me.OnSelectedColorChanged((Color?)e.OldValue, (Color?)e.NewValue);
        }

        /// <summary>
        /// Called when the selected color changes.
        /// </summary>
        protected virtual void OnSelectedColorChanged(Color? oldValue, Color? newValue)
        {
            // Selecting a cell with a matching color makes it report itself through the Selector
            // selection events, so the comb need not clear anything else here.
            bool updateSelection = false;

            if (newValue.HasValue)
            {
                foreach(object o in Children)
                {
                    CombCell c=o as CombCell;
                    // Only the first cell with exactly this color is selected; a color not in the
                    // comb clears the selection.
                    if (c != null && c.Color.Equals(newValue))
                    {
                        c.IsSelected = true;
                        updateSelection = true;
                        break;
                    }
                }
            }

            if(!updateSelection)
               Selection.ClearSelection();            

            // Raised after the cells reflect the new value, and also when the change came from a
            // cell click.
            OnSelectedColorChanged();
        }

        /// <summary>
        /// Gets or sets the selected color.
        /// </summary>
        /// <value>The selected color.</value>
        [Category("Appearance")]
        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        #endregion

        #region SelectedColorChanged

        /// <summary>
        /// Identifies the <see cref="SelectedColorChanged"/> event.
        /// </summary>
        public static readonly RoutedEvent SelectedColorChangedEvent
            = EventManager.RegisterRoutedEvent("SelectedColorChanged", RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(ColorComb));

        /// <summary>
        /// Occurs when the selected color has changed.
        /// </summary>
        public event RoutedEventHandler SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        /// <summary>
        /// Raises the SelectedColorChanged Routed event.
        /// </summary>
        protected virtual void OnSelectedColorChanged()
        {
            RoutedEventArgs args = new RoutedEventArgs(SelectedColorChangedEvent);
            RaiseEvent(args);
        }

        #endregion
    
        // Array of offsets from the starting point in the next row down.  This gets set up for going up an
        // down rows.
        float[] arrXOffset = new float[] { -0.50F, -1.00F, -0.50F, 0.50F, 1.00F, 0.50F };
        /// <summary>
        /// Steps for walking the six edges of a hexagonal ring, in cell widths; 0.68 is the
        /// vertical distance between neighbouring rows.
        /// </summary>
        float[] arrYOffset = new float[] { 0.68F, 0.00F, -0.68F, -0.68F, 0.00F, 0.68F };
        const float YOffset = 0.68F;
        /// <summary>
        /// Number of rings including the centre; 1 + 6 * (1 + 2 + ... + 6) = 127 hue cells.
        /// </summary>
        int CombDepth = 7;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorComb"/> class.
        /// </summary>
        public ColorComb()
        {            
            // 127 hue cells plus 15 grey cells; InitializeColorComb indexes all 142 by position,
            // so the count must match what it fills.
            for(int i=0;i<142;i++)
                Children.Add(new CombCell());
        }

        /// <summary>
        /// Initializes the <see cref="ColorComb"/> class.
        /// </summary>
        static ColorComb()
        {
            // Cell selection events bubble up to the comb, which turns them into SelectedColor.
            EventManager.RegisterClassHandler(typeof(ColorComb), System.Windows.Controls.Primitives.Selector.SelectedEvent, new RoutedEventHandler(OnSelected));
            EventManager.RegisterClassHandler(typeof(ColorComb), System.Windows.Controls.Primitives.Selector.UnselectedEvent, new RoutedEventHandler(OnUnselected));
        }

        /// <summary>
        /// Provides the behavior for the Measure pass of WPF layout. Classes can override this method to define their own Measure pass behavior.
        /// </summary>
        /// <param name="constraint">The available size that was given by the layout system.</param>
        /// <returns>The size that this object determines it needs during layout, based on its calculations of the allocated sizes for the object's child objects.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            base.MeasureOverride(constraint);

            // An explicit Width or Height makes the comb square unless both are given.
            if (!double.IsNaN(Width)) //width is set
            {
                if (!double.IsNaN(Height)) //height is set
                    return new Size(Width, Height);
                return new Size(Width, Width);
            }
            if (!double.IsNaN(Height)) //width is not set and height is set
                return new Size(Height, Height);
            if (constraint.Width == double.PositiveInfinity && constraint.Height == double.PositiveInfinity)//neither width nor height is constrained
                return new Size(184 - 20, 184 - 20);
            if (double.IsPositiveInfinity(constraint.Width))//only width is not set
            {
                double border = GetCellSize(constraint.Height);
                return new Size(CombDepth * border, constraint.Height);
            }
            if (double.IsPositiveInfinity(constraint.Height))//only height is not set
            {
                double border = GetCellSize(constraint.Width) * 2;
                return new Size(constraint.Width, border * CombDepth);
            }

            return new Size(Math.Min(constraint.Width, constraint.Height), Math.Min(constraint.Width, constraint.Height));
        }

        /// <summary>
        /// When implemented in a derived class, returns class-specific arrangement overlay information.
        /// </summary>
        /// <param name="arrangeSize">The computed size that is used to determine the final size of the object.</param>
        /// <returns>The size that the object determines it actually needs in layout, based upon the results of the layout pass.</returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            return base.ArrangeOverride(arrangeSize);
        }

        /// <summary>
        /// Invoked when the size of this element changes while it is being arranged.
        /// </summary>
        /// <param name="sizeInfo">Encapsulates the prior size, new size, and dimension change information of an element's size change event.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            InitializeColorComb(new Rect(RenderSize));            
            base.OnRenderSizeChanged(sizeInfo);
        }

        /// <summary>
        /// Gets the size of the cell.
        /// </summary>
        /// <param name="height">The height.</param>
        private double GetCellSize(double height)
        {
            // Cells that fit across the comb's diameter, 2 * depth - 1 = 13, never smaller than
            // one unit; for a height of 130, 130 / 13 = 10.
            double d = height / ((2 * CombDepth)-1);
            return Math.Max(1, d);
        }

        /// <summary>
        /// Gets the <see cref="DevComponents.WpfEditors.CombCell"/> at the specified index.
        /// </summary>
        /// <value></value>
        private CombCell this[int index]
        {
            get { return (CombCell)Children[index]; }
        }

        /// <summary>
        /// Positions the comb cell.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="color">The color.</param>
        /// <param name="cellSize">Size of the cell.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        private static void PositionCombCell(CombCell cell, Color color, double cellSize, double x, double y)
        {
            cell.Color = color;
            cell.Width = cellSize;
            cell.Height = cellSize;
            Canvas.SetTop(cell, y);
            Canvas.SetLeft(cell, x);           
        }

        /// <summary>
        /// Initializes the color comb.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        private void InitializeColorComb(Rect bounds)
        {
            Rect position = bounds;
            // Keeps a 3 unit margin and then centres a square, so the comb keeps its shape in a
            // non-square control.
            position.Inflate(-3, -3);

            if (position.Height < position.Width)
                position.Inflate(-(position.Width - position.Height) / 2, 0);
            else
                position.Inflate(0, -(position.Height - position.Width) / 2);
            double width = GetCellSize(Math.Min(position.Height, position.Width));
            double x = position.Left + position.Width / 2 - width / 2;
            // Vertical position of the centre cell, tied to cell size rather than to the top of
            // the square.
            double y = CombDepth * (width / 1.5);
            PositionCombCell(this[0], Colors.White, width, x, y);

            int index = 1;
            for (int row = 1; row < CombDepth; row++)
            {
                // For each row, we will start from the middle/top of the center
                // cell and add the defined offset values for each cell we want to
                // set.
                double cellX = x + width * row;
                double cellY = y;

                // There are 6 offsets to set
                for (int ll = 0; ll < CombDepth - 1; ll++)
                {
                    // Set up the offsets for this row
                    double offsetX = width * arrXOffset[ll];
                    double offsetY = width * arrYOffset[ll];

                    // Each edge of the row holds as many cells as the row number.
                    for (int ml = 0; ml < row; ml++)
                    {
                        // The hue is the angle of the cell from the centre, so hue runs round each
                        // ring.
                        float lAngle = GetAngleFromPoint(cellX - x, cellY - y);
                        // Lightness falls from outer to inner rings: the outermost ring (row 6)
                        // gets about 0.254, the first ring about 0.922.
                        double lMax = 0.936 * (CombDepth - row) / CombDepth + 0.12;

                        PositionCombCell(this[index], GetRGBFromHLSExtend(lAngle, lMax, 1.0F), width, cellX, cellY);

                        ++index; // Move to the next cell (1 row up or down)
                        // Move the x and y positions for the next cell
                        cellX += offsetX;
                        cellY += offsetY;
                    }

                }
            }

            // Fill comb extra (without colors)
            {
                // 15 greys from 240 down to 30 in steps of 15, in two rows of 8 and 7 below the
                // comb.
                int step = 15;
                int l = 255 - step;
                x = position.X + width * 2.5;
                y = CombDepth * (width * 1.5);

                for (int i = 0; i < 15; i++)
                {
                    Color c = Color.FromArgb(255, (byte)l, (byte)l, (byte)l);
                    PositionCombCell(this[index], c, width, x, y);
                    x += width;
                    ++index;
                    // After the eighth grey the second row starts half a cell further right,
                    // offset like the rows of a honeycomb.
                    if (i == 7)
                    {
                        x = position.X + width * 3;
                        y += width * YOffset;
                    }
                    l -= step;
                }
            }

        }
    
        private Color GetRGBFromHLSExtend(double H, double L, double S)
        {
            int r, g, b;
            if (S == 0)
            {
                int rgb = (int)(L * 255);
                r = rgb;
                g = rgb;
                b = rgb;
            }
            else
            {
                float m1, m2;

                // Standard HLS to RGB conversion; with S = 1 and L above 0.5 the hue is mixed
                // toward white.
                if (L <= 0.5)
                    m2 = (float)(L + L * S);
                else
                    m2 = (float)(L + S - L * S);
                m1 = (float)(2 * L - m2);
                r = GetRGBFromHue(m1, m2, (float)(H + 120));
                g = GetRGBFromHue(m1, m2, (float)(H));
                b = GetRGBFromHue(m1, m2, (float)(H - 120));
            }
            return Color.FromArgb(0xFF, (byte)r, (byte)g, (byte)b);
        }

        private float GetAngleFromPoint(double nX, double nY)
        {
            return (float)(Math.Atan2(nY, nX) * 180 / Math.PI);
        }

        private int GetRGBFromHue(float rm1, float rm2, float rh)
        {
            // A single correction is enough because hues passed here stay within -300 to 300.
            if (rh > 360.0f)
            {
                rh -= 360.0f;
            }
            else if (rh < 0.0f)
            {
                rh += 360.0f;
            }

            // Piecewise hue ramp: rising over 0 to 60, full up to 180, falling to 240, and at the
            // low value beyond that.
            if (rh < 60.0f)
            {
                rm1 = rm1 + (rm2 - rm1) * rh / 60.0f;
            }
            else if (rh < 180.0f)
                rm1 = rm2;
            else if (rh < 240.0f)
            {
                rm1 = rm1 + (rm2 - rm1) * (240.0f - rh) / 60.0f;
            }
            return (int)(rm1 * 255);
        }

        #region Selection handlers

        /// <summary>
        /// Called when selection occurs.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private static void OnSelected(object sender, RoutedEventArgs e)
        {
            ((ColorComb)sender).NotifyIsSelectedChanged(e.OriginalSource as FrameworkElement, true, e);
        }

        /// <summary>
        /// Called when item is unselected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private static void OnUnselected(object sender, RoutedEventArgs e)
        {
            ((ColorComb)sender).NotifyIsSelectedChanged(e.OriginalSource as FrameworkElement, false, e);
        }

        /// <summary>
        /// Notifies that selection has changed.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="isSelected">If set to <c>true</c> container is selected.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        internal void NotifyIsSelectedChanged(FrameworkElement container, Boolean isSelected, RoutedEventArgs e)
        {
            // Setting IsSelected inside Select or Deselect raises these events again; the counter
            // makes such nested calls only mark the event handled.
            if ((!Selection.IsSelecting) && (container != null))
            {
                // Be in charge of selection when we are not in the middle
                // of one operation already (to prevent infinite recursion)
                if (isSelected)
                    Selection.Select(container);
                else
                    Selection.Deselect(container);
                e.Handled = true;
            }
            else
            {
                // Someone else is in charge of selection
                e.Handled = true;
            }
            // Runs for nested calls too; only a newly selected cell sets SelectedColor.
            if (isSelected)
                OnSelectionChanged(container, isSelected);
        }

        /// <summary>
        /// Raises the SelectionChanged event. This method is invoked whenever the value of the SelectedElement or SelectedElements property changes.
        /// </summary>
        protected virtual void OnSelectionChanged(FrameworkElement selectedElement, bool isSelected)
        {
            if (selectedElement is CombCell)
                SelectedColor = ((CombCell)selectedElement).Color;
            else
                SelectedColor = null;
        }

        /// <summary>
        /// Gets the selection manager of the control.
        /// </summary>
        private SelectionManager Selection
        {
            get { return _Selection; }
        }
        private SelectionManager _Selection = new SelectionManager();

        /// <summary>
        /// Manages selection in control.
        /// </summary>
        private class SelectionManager
        {
            List<FrameworkElement> _Selection = new List<FrameworkElement>();
            
            /// <summary>
            /// Gets the is selecting.
            /// </summary>
            /// <value>The is selecting.</value>
            public Boolean IsSelecting
            {
                get { return (_IsSelecting > 0); }
            }
            private int _IsSelecting;

            /// <summary>
            /// Gets or sets a value indicating whether multiple items can be selected.
            /// </summary>
            /// <value><c>true</c> if multi selection; otherwise, <c>false</c>.</value>
            public Boolean MultiSelection
            {
                get { return _MultiSelection; }
                set { _MultiSelection = value; }
            }
            private Boolean _MultiSelection;
            
            /// <summary>
            /// Deselects the specified element.
            /// </summary>
            /// <param name="elem">The elem.</param>
            public void Deselect(FrameworkElement elem)
            {
                BeginSelection();
                try
                {
                    if( (bool)elem.GetValue(System.Windows.Controls.Primitives.Selector.IsSelectedProperty) )
                        elem.SetValue(System.Windows.Controls.Primitives.Selector.IsSelectedProperty, false);
                    if (_Selection.Contains(elem))
                        _Selection.Remove(elem);
                }
                finally
                {
                    EndSelection();
                }
            }

            /// <summary>
            /// Selects the specified element.
            /// </summary>
            /// <param name="elem">The elem.</param>
            public void Select(FrameworkElement elem)
            {
                BeginSelection();
                try
                {
                    // With single selection the previous cell is cleared first, which fires its
                    // Unselected event as a nested call.
                    if (MultiSelection == false)
                        ClearSelection();

                    if((bool)elem.GetValue(System.Windows.Controls.Primitives.Selector.IsSelectedProperty) == false)
                        elem.SetValue(System.Windows.Controls.Primitives.Selector.IsSelectedProperty, true);

                    if (_Selection.Contains(elem) == false)
                        _Selection.Add(elem);
                }
                finally
                {
                    EndSelection();
                }
            }

            /// <summary>
            /// Clears the selection.
            /// </summary>
            public void ClearSelection()
            {
                BeginSelection();
                try
                {
                    foreach(FrameworkElement elem in _Selection)
                        elem.SetValue(System.Windows.Controls.Primitives.Selector.IsSelectedProperty, false);
                    _Selection.Clear();
                }
                finally
                {
                    EndSelection();
                }
            }

            /// <summary>
            /// Begins the selection.
            /// </summary>
            private void BeginSelection()
            {
                ++_IsSelecting;
            }

            /// <summary>
            /// Ends the selection.
            /// </summary>
            private void EndSelection()
            {
                // The counter must return to zero after each outer call, otherwise every later
                // selection would be treated as nested.
                --_IsSelecting;
                if (_IsSelecting < 0)
                    throw new InvalidOperationException("EndSelection called without corresponding BeginSelection");
            }

            /// <summary>
            /// Gets a copy of the currently selected items.
            /// </summary>
            /// <returns></returns>
            public FrameworkElement[] GetSelectedElements()
            {
                FrameworkElement[] elements = new FrameworkElement[_Selection.Count];
                _Selection.CopyTo(elements);
                return elements;
            }

        }
        #endregion
    }
}
