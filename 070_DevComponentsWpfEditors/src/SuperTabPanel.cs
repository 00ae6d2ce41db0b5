/*
 * Lays out the tab items of a tab control along one edge and draws a border line along the content
 * edge with a gap under the selected tab. LayoutType picks single-line, multiline, or a
 * proportional shrinking measure; MeasureOverride records IsOversized and fills _RowsCount,
 * _RowHeight, _VisibleTabsCount and _UnconstrainedTabWidth, which ArrangeOverride and its helpers
 * read afterwards, so arrange relies on a measure over the same visible children. _BaseHeight
 * comes from the two border brushes and reserves a strip on the content side that measure, arrange
 * and OnRender all use. Neighbouring tabs overlap by TabTuck, and z-order is set on every tab
 * except the selected one so the overlaps stack in a fixed order.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Media;
using DevComponents.WpfEditors;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Represents the SuperTabControl host panel control. Controls the placement of tabs within the panel area.
    /// </summary>
    [DesignTimeVisible(false)]
    public class SuperTabPanel : Panel
    {
        #region Static Properties 

        /// <summary>
        /// The key is private and the public setter is internal, so only code in this assembly can
        /// write IsOversized; everyone else can only read it.
        /// </summary>
        private static readonly DependencyPropertyKey IsOversizedPropertyKey
            = DependencyProperty.RegisterReadOnly(
            "IsOversized", typeof(bool), typeof(SuperTabPanel),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the IsOversized dependency property
        /// </summary>
        public static readonly DependencyProperty IsOversizedProperty = IsOversizedPropertyKey.DependencyProperty;

        /// <summary>
        /// Indicates whether tab strip size is larger than actual available size and no more tabs can fit.
        /// </summary>
        public bool IsOversized
        {
            get { return (bool)GetValue(IsOversizedProperty); }
            // Written only at the end of MeasureOverride; GetChildren reads it during arrange to
            // decide whether tabs must be reordered to keep the selected one in view.
            internal set { SetValue(IsOversizedPropertyKey, value); }
        }

        /// <summary>
        /// Identifies the LayoutType dependency property
        /// </summary>
        public static readonly DependencyProperty LayoutTypeProperty =
            DependencyProperty.Register("LayoutType", typeof(eSuperTabControlLayoutType), typeof(SuperTabPanel),
            new FrameworkPropertyMetadata(eSuperTabControlLayoutType.SingleLine, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets or sets the value indicating whether tab items are displayed in single line or multiline
        /// </summary>
        public eSuperTabControlLayoutType LayoutType
        {
            // Registered with AffectsMeasure and AffectsArrange, so changing it re-runs both
            // passes; any value other than Multiline and SingleLine takes the shrinking branch in
            // MeasureOverride.
            get { return (eSuperTabControlLayoutType)GetValue(LayoutTypeProperty); }
            set { SetValue(LayoutTypeProperty, value); }
        }

        /// <summary>
        /// Identifies the TabTuck dependency property
        /// </summary>
        public static readonly DependencyProperty TabTuckProperty =
            DependencyProperty.Register("TabTuck", typeof(double), typeof(SuperTabPanel),
            new FrameworkPropertyMetadata(2.0d, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets or sets value indicating size overlap between SuperTabItems. Default value is 2.
        /// </summary>
        public double TabTuck
        {
            // Each tab after the first is placed this much back over the previous one, so three
            // 80-wide tabs with the default 2 take 80 + 78 + 78 = 236 along the strip; it is also
            // registered to re-run measure and arrange.
            get { return (double)GetValue(TabTuckProperty); }
            set { SetValue(TabTuckProperty, value); }
        }

        #region BorderBrush property

        /// <summary>
        /// Handles changes to the BorderBrush property.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private static void OnBorderBrushChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // The static callback only forwards to the virtual instance handler; the as-cast skips
            // any object that is not a SuperTabPanel.
            SuperTabPanel tp = o as SuperTabPanel;
            if (tp != null)
                tp.OnBorderBrushChanged((Brush)e.OldValue, (Brush)e.NewValue);
        }
        /// <summary>
        /// Handles changes to the BorderBrush property.
        /// </summary>
        protected virtual void OnBorderBrushChanged(Brush oldValue, Brush newValue)
        {
            // A 1-unit pen, matching the single-unit lines OnRender draws; a null brush removes
            // the pen so OnRender skips the outer line.
            if (newValue != null)
                _BorderPen = new System.Windows.Media.Pen(newValue, 1);
            else
                _BorderPen = null;

            // The brush decides whether space is reserved for the border strip, so the reserved
            // thickness is recomputed on every change.
            UpdateBaseHeight();
        }
        /// <summary>
        /// _BaseHeight is 2 when either border brush is set and 0 when both are null; it is the
        /// thickness reserved on the content side of the strip.
        /// </summary>
        private void UpdateBaseHeight()
        {
            // newBase keeps the previous thickness so the code can tell whether the reserved space
            // actually changed.
            int newBase = _BaseHeight;
            _BaseHeight = 0;
            if (BorderBrush != null)
                _BaseHeight = 2;
            if (InnerBorderBrush != null)
                _BaseHeight = 2;

            // Only a change in thickness triggers a remeasure, so swapping one non-null brush for
            // another does not invalidate measure here.
            if (newBase != _BaseHeight)
                this.InvalidateMeasure();
        }
        /// <summary>
        /// Identifies the BorderBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty =
            DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(SuperTabPanel),
                new UIPropertyMetadata(null, new PropertyChangedCallback(OnBorderBrushChanged)));
        
        /// <summary>
        /// Determines the brush that fills the border surrounding the tab panel area. This is a dependency property.
        /// </summary>
        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }

        #endregion

        #region InnerBorderBrush property

        /// <summary>
        /// Handles changes to the InnerBorderBrush property.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private static void OnInnerBorderBrushChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            SuperTabPanel tp = o as SuperTabPanel;
            if (tp != null)
                tp.OnInnerBorderBrushChanged((Brush)e.OldValue, (Brush)e.NewValue);
        }
        /// <summary>
        /// Handles changes to the InnerBorderBrush property.
        /// </summary>
        protected virtual void OnInnerBorderBrushChanged(Brush oldValue, Brush newValue)
        {
            // Cleared first so a null brush leaves no inner pen and OnRender skips the inner line.
            _InnerBorderPen = null;
            if (newValue != null)
                _InnerBorderPen = new System.Windows.Media.Pen(newValue, 1);
            UpdateBaseHeight();
        }
        /// <summary>
        /// Identifies the InnerBorderBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty InnerBorderBrushProperty =
            DependencyProperty.Register("InnerBorderBrush", typeof(Brush), typeof(SuperTabPanel),
                new UIPropertyMetadata(null, new PropertyChangedCallback(OnInnerBorderBrushChanged)));

        /// <summary>
        /// Determines the inner brush that fills the border surrounding the tab panel area. This is a dependency property.
        /// </summary>
        public Brush InnerBorderBrush
        {
            get { return (Brush)GetValue(InnerBorderBrushProperty); }
            set { SetValue(InnerBorderBrushProperty, value); }
        }

        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Class handlers catch the routed Selected and header-changed events coming from the tabs
        /// inside this panel, so every instance redraws without per-instance subscriptions.
        /// </summary>
        static SuperTabPanel()
        {
            EventManager.RegisterClassHandler(typeof(SuperTabPanel), Selector.SelectedEvent, new RoutedEventHandler(OnSelected));
            EventManager.RegisterClassHandler(typeof(SuperTabPanel), SuperTabItem.HeaderChangedEvent, new RoutedEventHandler(OnItemHeaderChanged));
        }

        private static void OnSelected(object sender, RoutedEventArgs e)
        {
            SuperTabPanel panel = ((SuperTabPanel)sender);
            // Redrawing is needed because OnRender cuts the border line at the selected tab's
            // layout slot, which moves when the selection changes.
            panel.InvalidateVisual();
        }

        private static void OnItemHeaderChanged(object sender, RoutedEventArgs e)
        {
            SuperTabPanel panel = ((SuperTabPanel)sender);
            // A header change can change a tab's size and therefore the position of the selected
            // tab's gap, so the panel is redrawn.
            panel.InvalidateVisual();
        }

        #endregion

        #region Measure/Arrange

        /// <summary>
        /// Measures out size for the panel contol. Measures out the tab items.
        /// </summary>
        /// <param name="availableSize"></param>
        /// <returns></returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size desiredSize=new Size();
            eSuperTabControlLayoutType layout = this.LayoutType;
            // Vertical means the strip is docked Left or Right, so tabs run top to bottom and
            // lengths along the strip are heights.
            bool vertical = TabStripPlacement == System.Windows.Controls.Dock.Left || TabStripPlacement == System.Windows.Controls.Dock.Right;
            bool oversized = false;

            if (layout == eSuperTabControlLayoutType.Multiline)
            {
                // Multiline measurement also resets and fills _RowsCount, _RowHeight and
                // _VisibleTabsCount for ArrangeMultiLineHorizontal.
                desiredSize = MeasureMultiLine(availableSize);
            }
            else if (layout == eSuperTabControlLayoutType.SingleLine)
            {
                // A reduction of 0 measures every tab at full size; if the sum is too long it is
                // clamped to the available length and IsOversized is set, so arrange drops or
                // reorders tabs instead of shrinking them.
                desiredSize = MeasureSingleLine(availableSize, 0);
                if (!vertical && desiredSize.Width > availableSize.Width)
                {
                    desiredSize.Width = availableSize.Width;
                    oversized = true;
                }
                else if (vertical && desiredSize.Height > availableSize.Height)
                {
                    oversized = true;
                    desiredSize.Height = availableSize.Height;
                }
            }
            else
            {
                // First pass at full size; it also sets _UnconstrainedTabWidth to the summed tab
                // length, which the ratio below needs.
                Size maxDesiredSize = MeasureSingleLine(availableSize, 0);
                if (vertical)
                {
                    if (maxDesiredSize.Height > availableSize.Height && _UnconstrainedTabWidth > 0)
                    {
                        // Example: _UnconstrainedTabWidth 500, total height 520, available 400
                        // gives (500 - 120) / 500 = 0.76, so every tab is re-measured at 76% of
                        // its earlier height.
                        double reduction = (_UnconstrainedTabWidth - (maxDesiredSize.Height - availableSize.Height)) / _UnconstrainedTabWidth;
                        desiredSize = MeasureSingleLine(availableSize, reduction);
                    }
                    else
                        desiredSize = maxDesiredSize;
                }
                else
                {
                    if (maxDesiredSize.Width > availableSize.Width && _UnconstrainedTabWidth > 0)
                    {
                        // Same ratio along the width; it is only computed when
                        // _UnconstrainedTabWidth is positive, which keeps the division away from
                        // zero, and a ratio of 0 would turn off shrinking in MeasureSingleLine.
                        double reduction = (_UnconstrainedTabWidth - (maxDesiredSize.Width - availableSize.Width)) / _UnconstrainedTabWidth;
                        desiredSize = MeasureSingleLine(availableSize, reduction);
                    }
                    else
                        desiredSize = maxDesiredSize;
                }
            }

            // The reserved border thickness is added across the strip and rounded up, so a 23.4
            // tall top strip with _BaseHeight 2 asks for 26.
            Dock strip = this.TabStripPlacement;
            if ((strip == System.Windows.Controls.Dock.Top || strip == System.Windows.Controls.Dock.Bottom))
                desiredSize.Height = Math.Ceiling(desiredSize.Height + _BaseHeight);
            else
                desiredSize.Width = Math.Ceiling(desiredSize.Width + _BaseHeight);

            LayoutHelpers.NormalizeMeasureBounds(ref desiredSize);
            // Only the SingleLine branch can set oversized, so Multiline and the shrinking layout
            // always clear IsOversized.
            IsOversized = oversized;

            return desiredSize;
        }

        /// <summary>
        /// Arranges tab items within the given area.
        /// </summary>
        /// <param name="finalSize"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Every layout except Multiline is arranged as a single line, including the shrinking
            // layout, whose tabs were already measured smaller.
            eSuperTabControlLayoutType layout = LayoutType;
            Size arrangedSize = new Size();
            if (layout == eSuperTabControlLayoutType.Multiline)
                arrangedSize = ArrangeMultiLine(finalSize);
            else
                arrangedSize = ArrangeSingleLine(finalSize);

            return arrangedSize;
        }

        /// <summary>
        /// Sums tab lengths along the strip, each after the first reduced by TabTuck, and keeps the
        /// largest extent across it; _UnconstrainedTabWidth is reset and receives the same sum
        /// without padding.
        /// </summary>
        private Size MeasureSingleLine(Size availableSize, double reduction)
        {
            _UnconstrainedTabWidth = 0;
            Size desiredSize=new Size();
            UIElementCollection collection = InternalChildren;
            // With a nonzero reduction each child is constrained to a scaled copy of its previous
            // DesiredSize, so this depends on the full-size pass MeasureOverride runs just before.
            bool shrink = !LayoutHelpers.IsZero(reduction);
            bool vertical = TabStripPlacement == System.Windows.Controls.Dock.Left || TabStripPlacement == System.Windows.Controls.Dock.Right;
            double tuck = TabTuck;
            bool first = true;
            foreach (UIElement child in collection)
            {
                if (child.Visibility == Visibility.Collapsed) continue;
                Size itemConstraint = availableSize;

                if (shrink)
                {
                    // Example: a tab measured 90 wide with reduction 0.76 is constrained to
                    // floor(68.4) = 68; a 25-wide tab would give 19 and is raised to the 22
                    // minimum.
                    itemConstraint = child.DesiredSize;
                    itemConstraint.Width = Math.Round(itemConstraint.Width);
                    itemConstraint.Height = Math.Round(itemConstraint.Height);
                    if (vertical)
                        itemConstraint.Height = Math.Max(22, Math.Floor(itemConstraint.Height * reduction));
                    else
                        itemConstraint.Width = Math.Max(22, Math.Floor(itemConstraint.Width * reduction));
                }

                // Every visible child is measured, even those whose length is later left out of
                // the totals.
                child.Measure(itemConstraint);
                Size childDesiredSize = child.DesiredSize;
                childDesiredSize.Width = Math.Round(childDesiredSize.Width);
                // Rounding keeps the summed lengths on whole units, so the comparison with the
                // available size is not thrown off by fractions.
                childDesiredSize.Height = Math.Round(childDesiredSize.Height);

                // A tab shorter than TabTuck along the strip adds nothing to either total and does
                // not count as the first tab; the cross-axis size is not checked against the tuck.
                if (childDesiredSize.Width >= tuck || vertical)
                {
                    if (childDesiredSize.Height >= tuck || !vertical)
                    {
                        if (vertical)
                        {
                            if (desiredSize.Width < childDesiredSize.Width)
                                desiredSize.Width = childDesiredSize.Width;
                            // The first counted tab is added in full; each later one overlaps the
                            // previous by tuck.
                            desiredSize.Height += childDesiredSize.Height - (first ? 0 : tuck);
                            _UnconstrainedTabWidth += childDesiredSize.Height - (first ? 0 : tuck);
                        }
                        else
                        {
                            if(desiredSize.Height<childDesiredSize.Height)
                                desiredSize.Height = childDesiredSize.Height;
                            desiredSize.Width += childDesiredSize.Width - (first ? 0 : tuck);
                            _UnconstrainedTabWidth += childDesiredSize.Width - (first ? 0 : tuck);
                        }
                        first = false;
                    }
                }
            }

            // As declared, _Padding is zero on every side, so these lines add nothing unless that
            // field is given another value.
            desiredSize.Width += _Padding.Left + _Padding.Right;
            desiredSize.Height += _Padding.Top + _Padding.Bottom;

            return desiredSize;
        }

        /// <summary>
        /// Prefers the container generated for the templated parent's SelectedIndex; only when
        /// there is no such parent or no selection does it scan the children for IsSelected, and it
        /// returns null when nothing is selected.
        /// </summary>
        private SuperTabItem GetSelectedTab()
        {
            SuperTabControl tc = this.TemplatedParent as SuperTabControl;
            if (tc != null && tc.SelectedIndex >= 0)
                return tc.ItemContainerGenerator.ContainerFromIndex(tc.SelectedIndex) as SuperTabItem;
 
            foreach (object o in InternalChildren)
            {
                SuperTabItem tab = (o as SuperTabItem);
                if (tab != null && tab.IsSelected)
                    return tab;
            }

            return null;
        }

        /// <summary>
        /// When oversized, returns the visible tabs with the selected tab moved to the last slot
        /// where it still fits; example with maxWidth 300, tuck 2 and tabs A, B, C, D all 100 wide
        /// with D selected gives A, B, D, C, so D lands at x 196 and C is pushed out of view.
        /// </summary>
        private IList GetChildren(Size finalSize)
        {
            if (!IsOversized)
                return InternalChildren;

            List<UIElement> visibleTabs = new List<UIElement>(InternalChildren.Count);
            double width = 0, height = 0;
            double maxHeight = finalSize.Height - (_Padding.Top + _Padding.Bottom);
            double maxWidth = finalSize.Width - (_Padding.Left + _Padding.Right);
            bool vertical = TabStripPlacement == System.Windows.Controls.Dock.Left || TabStripPlacement == System.Windows.Controls.Dock.Right;
            bool oversized = false;
            double tuck = TabTuck;

            SuperTabItem selectedTab = this.GetSelectedTab();

            // Index where selected tab has to be inserted
            int insertedIndex = 0;
            // A zero size is used when no tab is selected, so any position counts as fitting.
            Size selectedTabSize = selectedTab != null ? selectedTab.DesiredSize : new Size();
            
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                UIElement child = InternalChildren[i];
                if (child.Visibility == Visibility.Collapsed)
                    continue;
                SuperTabItem tabItem = child as SuperTabItem;
                // Reaching the selected tab decides the result: if it fits where it already
                // stands, the original order is kept.
                if (tabItem != null && tabItem.IsSelected)
                {
                    if (!vertical && (width + selectedTabSize.Width - tuck) > maxWidth)
                        oversized = true;
                    else if (vertical && (height + selectedTabSize.Height - tuck) > maxHeight)
                        oversized = true;

                    // Returning InternalChildren here gives the unchanged order; arrange still
                    // pushes tabs that run past the end out of view.
                    if (!oversized)
                        return InternalChildren;

                    // insertedIndex is the last slot recorded as fitting, so the selected tab goes
                    // in front of the tabs that would overflow.
                    visibleTabs.Insert(insertedIndex, child);
                }
                else
                    visibleTabs.Add(child);

                if (vertical)
                {
                    // After each tab, the slot just filled is remembered if the selected tab would
                    // still fit at the current running length.
                    if ((height + selectedTabSize.Height - tuck) <= maxHeight)
                        insertedIndex = visibleTabs.Count - 1;
                    // Every tab, the first included, is counted minus tuck here, unlike in
                    // MeasureSingleLine.
                    height += child.DesiredSize.Height - tuck;
                    if (height > maxHeight)
                        oversized = true;
                }
                else
                {
                    if ((width + selectedTabSize.Width - tuck) <= maxWidth)
                        insertedIndex = visibleTabs.Count - 1;
                    width += child.DesiredSize.Width - TabTuck;
                    if (width > maxWidth)
                        oversized = true;
                }
            }
            return visibleTabs;
        }

        /// <summary>
        /// Positions single line layout tabs, arrange
        /// </summary>
        /// <param name="finalSize"></param>
        protected virtual Size ArrangeSingleLine(Size finalSize)
        {
            // Lays tabs end to end along the strip, each overlapping the previous by TabTuck, and
            // gives each one the full cross-axis size left after the border strip.
            double x = _Padding.Left;
            double y = _Padding.Top;
            double maxHeight = finalSize.Height - (_Padding.Top + _Padding.Bottom);
            // Fix "lost" pixel rounding errors.
            if (maxHeight - Math.Round(maxHeight) == 0)
                maxHeight += 0.5;

            double maxWidth = finalSize.Width - (_Padding.Left + _Padding.Right);
            // May be a reordered list that keeps the selected tab in view when the panel is
            // oversized.
            IList tabs = GetChildren(finalSize);
            Dock strip = TabStripPlacement;
            // horizontal is true for a Left or Right strip, where tabs stack downwards.
            bool horizontal = strip == System.Windows.Controls.Dock.Left || strip == System.Windows.Controls.Dock.Right;

            // The border strip is taken from the content side: on Top and Left nothing moves,
            // while on Bottom and Right the tabs start after the strip; on Left one unit less is
            // removed.
            if (strip == System.Windows.Controls.Dock.Top)
                maxHeight -= _BaseHeight;
            else if (strip == System.Windows.Controls.Dock.Bottom)
            {
                maxHeight -= _BaseHeight;
                y += _BaseHeight;
            }
            else if (strip == System.Windows.Controls.Dock.Left)
                maxWidth -= _BaseHeight - 1;
            else if (strip == System.Windows.Controls.Dock.Right)
            {
                maxWidth -= _BaseHeight;
                x += _BaseHeight;
            }

            double tuck = TabTuck;
            // On a Left or Right strip z-index grows from 1 so later tabs sit above earlier ones;
            // on Top or Bottom it starts at count + 1 and falls so earlier tabs sit above later
            // ones.
            int zindex = horizontal ? 1 : tabs.Count + 1;

            foreach (UIElement child in tabs)
            {
                if (child.Visibility == Visibility.Collapsed) continue;
                Size childSize = child.DesiredSize;
                TabItem tabItem = child as TabItem;
                // When TabStrip is on the left or right, tabs are arranged from top to bottom.
                if (horizontal)
                {
                    // A tab that would run past the end is moved a whole maxHeight further, which
                    // places it outside the visible area; every tab after it is moved as well.
                    if (y + (childSize.Height - tuck) > maxHeight)
                        y += maxHeight;
                    child.Arrange(new Rect(x, y, maxWidth, childSize.Height));
                    y += childSize.Height - tuck;
                }
                    // When TabStrip is on the top or bottom, tabs are arranged from left to right.
                else
                {
                    // Same for a Top or Bottom strip: an overflowing tab is shifted a whole
                    // maxWidth to the right, out of the visible area.
                    if (x + (childSize.Width - tuck) > maxWidth)
                        x += maxWidth;
                    child.Arrange(new Rect(x, y, childSize.Width, maxHeight));
                    x += childSize.Width - tuck;
                }
                // The selected tab gets no z-index here, so it keeps whatever ZIndex value it
                // already has.
                if (tabItem == null || !tabItem.IsSelected)
                {
                    Panel.SetZIndex(child, zindex);
                    zindex += horizontal ? 1 : -1;
                }
            }

            return finalSize;
        }

        /// <summary>
        /// Measures out multiline layout tab items
        /// </summary>
        /// <param name="constraint"></param>
        protected virtual Size MeasureMultiLine(Size constraint)
        {
            // Size that TabPanel will determine it needs, going with just enough to show everything
            Size desiredSize = new Size();
            // Resets the fields that ArrangeMultiLineHorizontal and GetHeadersSize read; a Left or
            // Right strip leaves _RowsCount at 1.
            Dock tabStripPlacement = TabStripPlacement;
            _RowsCount = 1;
            _VisibleTabsCount = 0;
            _RowHeight = 0d;

            switch (tabStripPlacement)
            {
                case System.Windows.Controls.Dock.Bottom:
                case System.Windows.Controls.Dock.Top:

                    // Wrapping follows the available width; example with width 300 and tabs 120,
                    // 120, 120: the third would reach 360, so it starts a second row, panelWidth
                    // becomes 240 and the height is two row heights.
                    int tabsInRow = 0;
                    double rowWidth = 0;
                    double panelWidth = 0;

                    // Measure each of the Children
                    foreach (UIElement child in InternalChildren)
                    {
                        if (child.Visibility == Visibility.Collapsed)
                            continue;
                        _VisibleTabsCount++;
						// Measure the child
						child.Measure(constraint);
                        // Sizes without margins are used so the row widths match the header widths
                        // GetHeadersSize gives to arrange.
                        Size childSize = GetDesiredSizeWithoutMargin(child);

                        // Keep track of the height of the Children all the same
                        if (_RowHeight < childSize.Height)
                            _RowHeight = childSize.Height;

                        // Determine if we wrapped, relative to the available width

                        if (rowWidth + childSize.Width > constraint.Width && tabsInRow > 0)
                        {
                            if (panelWidth < rowWidth)
                                panelWidth = rowWidth;

                            rowWidth = childSize.Width;
                            tabsInRow = 1;
                            _RowsCount++;
                        }
                            // Otherwise just keep track of this child
                        else
                        {
                            rowWidth += childSize.Width;
                            tabsInRow++;
                        }
                    }

                    // The last row is only compared here, since the loop updates panelWidth only
                    // when a row wraps.
                    if (panelWidth < rowWidth)
                        panelWidth = rowWidth;

                    // Set the height, which will be the number of rows * the height of the rows
                    desiredSize.Height = _RowHeight * _RowsCount;

                    // Set the width, to the width needed for the most filled row
                    if (Double.IsInfinity(desiredSize.Width) || Double.IsNaN(desiredSize.Width) || panelWidth < constraint.Width)
                        desiredSize.Width = panelWidth;
                    else
                        desiredSize.Width = constraint.Width;
                    // Multiline measurement ignores TabTuck and _BaseHeight; MeasureOverride adds
                    // the border strip afterwards.
                    break;
                case System.Windows.Controls.Dock.Left:
                case System.Windows.Controls.Dock.Right:
                    // Measure each of the Children
                    foreach (UIElement child in InternalChildren)
                    {
                        if (child.Visibility == Visibility.Collapsed)
                            continue;
                        _VisibleTabsCount++;
                        // A Left or Right strip does not wrap: heights are summed and the widest
                        // tab sets the width.
                        child.Measure(constraint);
                        Size childSize = GetDesiredSizeWithoutMargin(child);
                        if (desiredSize.Width < childSize.Width)
                            desiredSize.Width = childSize.Width;
                        desiredSize.Height += childSize.Height;
                    }
                    break;
            }

            return desiredSize;
        }

        /// <summary>
        /// Margins are subtracted and each result is clamped at zero, so a margin larger than the
        /// desired size gives 0.
        /// </summary>
        private Size GetDesiredSizeWithoutMargin(UIElement element)
        {
            Thickness margin = (Thickness)element.GetValue(FrameworkElement.MarginProperty);
            double height = Math.Max(0, (element.DesiredSize.Height - margin.Top - margin.Bottom));
            double width = Math.Max(0, (element.DesiredSize.Width - margin.Left - margin.Right));
            return new Size { Height = height, Width = width };
        }

        /// <summary>
        /// Reads the placement from the templated parent when it is a TabControl and falls back to
        /// Top otherwise.
        /// </summary>
        private Dock TabStripPlacement
        {
            get
            {
                Dock tabStripPlacement = Dock.Top;
                TabControl tabControl = TemplatedParent as TabControl;
                if (tabControl != null)
                    tabStripPlacement = tabControl.TabStripPlacement;
                return tabStripPlacement;
            }
        }

        /// <summary>
        /// Positions multiline layout tabs, arrange
        /// </summary>
        protected virtual Size ArrangeMultiLine(Size arrangeSize)
        {
            // Top and Bottom strips can wrap into rows; Left and Right strips are arranged as one
            // stacked column.
            Dock tabStripPlacement = TabStripPlacement;
            switch (tabStripPlacement)
            {
                case System.Windows.Controls.Dock.Bottom:
                case System.Windows.Controls.Dock.Top:
                    ArrangeMultiLineHorizontal(arrangeSize);
                    return arrangeSize;
                case System.Windows.Controls.Dock.Left:
                case System.Windows.Controls.Dock.Right:
                    ArrangeMultiLineVertical(arrangeSize);
                    break;
            }
            return arrangeSize;
        }

        /// <summary>
        /// Returns the desired header size (Width). 
        /// </summary>
        private double[] GetHeadersSize()
        {           
            // The array is sized from _VisibleTabsCount of the last multiline measure, so the
            // number of visible children must not have changed since then.
            double[] headers = new double[_VisibleTabsCount];
            int tabIndex = 0;
            foreach (UIElement child in InternalChildren)
            {
                if (child.Visibility == Visibility.Collapsed)
                    continue;
                Size childSize = this.GetDesiredSizeWithoutMargin(child);
                headers[tabIndex] = childSize.Width;
                tabIndex++;
            }
            return headers;
        }

        /// <summary>
        /// With more than one row, the break points come from CalculateHeaderDistribution, which
        /// also widens the header widths in place; the row holding the selected tab is then placed
        /// next to the content edge.
        /// </summary>
        private void ArrangeMultiLineHorizontal(Size arrangeSize)
        {
            Dock tabStripPlacement = TabStripPlacement;
            bool multiline = _RowsCount > 1;
            int activeRow = 0;
            int[] solution = new int[0];
            Vector arrangeOffset = new Vector();
            double[] headers = GetHeadersSize();
            double tabTuck = TabTuck;

            if (multiline)
            {
                // We will arrange headers so multiple lines are occupies as less as possible space and also distributing tabs better
                solution = CalculateHeaderDistribution(arrangeSize.Width, headers);
                // Example with three rows and a Top strip: active row 0 starts at y = 2 × row
                // height, so it sits lowest, next to the content, and the following rows continue
                // from y = 0.
                activeRow = GetActiveRow(solution);

                if (tabStripPlacement == System.Windows.Controls.Dock.Top)
                    arrangeOffset.Y = (_RowsCount - 1 - activeRow) * _RowHeight;
                if (tabStripPlacement == System.Windows.Controls.Dock.Bottom)
                {
                    // On a Bottom strip the active row goes to y 0, next to the content above;
                    // example with three rows and active row 1: row 0 starts at 2 × row height,
                    // then rows 1 and 2 continue from 0.
                    if (activeRow != 0)
                        arrangeOffset.Y = (_RowsCount - activeRow) * _RowHeight;
                }
            }
            if (tabStripPlacement == System.Windows.Controls.Dock.Bottom)
                arrangeOffset.Y += _BaseHeight;


            int visibleIndex = 0;
            int row = 0;
            int zindex = InternalChildren.Count + 1;
            foreach (UIElement child in InternalChildren)
            {
                if (child.Visibility == Visibility.Collapsed)
                    continue;
                Thickness spacing = (Thickness)child.GetValue(FrameworkElement.MarginProperty);
                double leftMargin = spacing.Left;
                double rightMargin = spacing.Right;
                double topMargin = spacing.Top;
                double bottomMargin = spacing.Bottom;

                // A tab ends a row when its visible index equals that row's break index, or when
                // it is the last visible tab.
                bool lineSeparator = (multiline && ((row < solution.Length && solution[row] == visibleIndex) || (visibleIndex == _VisibleTabsCount - 1)));
                Size arrangedSize = new Size(headers[visibleIndex], _RowHeight);
                if (lineSeparator)
                    arrangedSize.Width = arrangeSize.Width - arrangeOffset.X;
                child.Arrange(new Rect(arrangeOffset.X, arrangeOffset.Y, arrangedSize.Width, arrangedSize.Height));
                Size childSize = arrangedSize;
                childSize.Height = Math.Max(0, (childSize.Height - topMargin - bottomMargin));
                childSize.Width = Math.Max(0, (childSize.Width - leftMargin - rightMargin));

                // The next tab starts tuck units back over this one, as in the single-line layout.
                arrangeOffset.X += (arrangedSize.Width - tabTuck);
                // Detected line separator
                if (lineSeparator)
                {
                    // After the active row (Top) or the row just before it (Bottom), placement
                    // wraps back to y 0; other rows move down by one row height.
                    if ((row == activeRow && tabStripPlacement == System.Windows.Controls.Dock.Top) ||
                        (row == activeRow - 1 && tabStripPlacement == System.Windows.Controls.Dock.Bottom)) // Active row always on the bottom
                        arrangeOffset.Y = 0;
                    else
                        arrangeOffset.Y += _RowHeight;
                    arrangeOffset.X = 0;
                    row++;
                }

                visibleIndex++;

                TabItem tab = child as TabItem;
                if (tab == null || !tab.IsSelected)
                {
                    // Z-index falls with visible order, so earlier tabs overlap later ones; the
                    // selected tab is skipped.
                    Panel.SetZIndex(child, zindex);
                    zindex--;
                }
            }
        }

        /// <summary>
        /// No wrapping: every tab spans the full width and tabs stack downwards with TabTuck
        /// overlap; a Right strip starts after the border strip.
        /// </summary>
        private void ArrangeMultiLineVertical(Size arrangeSize)
        {
            double x = 0, y = 0;
            Dock tabStripPlacement = TabStripPlacement;
            double tabTuck = TabTuck;
            if (tabStripPlacement == System.Windows.Controls.Dock.Right)
                x += _BaseHeight;
            int zindex = InternalChildren.Count + 1;
            foreach (UIElement child in InternalChildren)
            {
                if (child.Visibility == Visibility.Collapsed)
                    continue;
                Size size = GetDesiredSizeWithoutMargin(child);
                child.Arrange(new Rect(x, y, arrangeSize.Width, size.Height));
                y += size.Height - tabTuck;
                TabItem tab = child as TabItem;
                if (tab == null || !tab.IsSelected)
                {
                    Panel.SetZIndex(child, zindex);
                    zindex--;
                }
            }
        }

        /// <summary>
        /// Calculates header distribution 
        /// </summary>
        private int[] CalculateHeaderDistribution(double rowWidthLimit, double[] headerWidth)
        {
            // 1) Find a solution for header arrangment
            //  description: 
            // Solution is to find in which line break we will
            // introduce to lines so they are filled as much as possible.
            // This will not tell us anything about spacing between headers
            // so next procedure will evenly distribute them by line

            // Goal1 - minimize average free space on the right side of the row
            double averageFreeSpace = 0;
            // Example, limit 300 and widths 100, 100, 100, 50: the greedy pass makes rows of 300
            // and 50; balancing ends with breaks after index 1 and widths 150, 150, 175, 125, two
            // rows of 300.
            int headers = headerWidth.Length;
            // One break per extra row; _RowsCount comes from MeasureMultiLine, which wraps with
            // the same greedy rule, so the counts must agree.
            int brakeCount = _RowsCount - 1;
            double currentRowWidth = 0d;
            int rowCount = 0;
            double avgRowFreeSpace = 0;
            int[] solution = new int[brakeCount];
            int[] bestSolution = new int[brakeCount];
            int[] rowSizes = new int[_RowsCount];
            double[] rowWidth = new double[_RowsCount]; // total header width in a given row
            double[] freeSpace = new double[_RowsCount];
            double[] freeSpaceBest = new double[_RowsCount];

            int rows = 0;
            for (int i = 0; i < headers; i++)
            {
                // Greedy pass: a header starts a new row only if the current row already holds one
                // and adding it would pass the limit.
                if (currentRowWidth + headerWidth[i] > rowWidthLimit && rowCount > 0)
                {
                    rowWidth[rows] = currentRowWidth;
                    rowSizes[rows] = rowCount;
                    // Free space is the row's leftover width divided by its header count, i.e. the
                    // extra width each header in the row would get.
                    avgRowFreeSpace = Math.Max(0, (rowWidthLimit - currentRowWidth) / rowCount);
                    freeSpace[rows] = avgRowFreeSpace;
                    solution[rows] = i - 1; // - 1 because we need to break previous tabs out
                    
                    // Despite its name, averageFreeSpace holds the largest per-header free space
                    // over all rows; the balancing below tries to lower it.
                    if (averageFreeSpace < avgRowFreeSpace)
                        averageFreeSpace = avgRowFreeSpace;
                    rows++;
                    currentRowWidth = headerWidth[i];
                    rowCount = 1;
                }
                else
                {
                    currentRowWidth += headerWidth[i];
                    // Zero-width headers are not counted in the row's header count.
                    if (headerWidth[i] != 0)
                        rowCount++;
                }
            }

            // No break was needed, so everything fits in one row and the caller gets no break
            // points.
            if (rows == 0) return new int[0];
            
            rowWidth[rows] = currentRowWidth;
            rowSizes[rows] = rowCount;
            avgRowFreeSpace = (rowWidthLimit - currentRowWidth) / rowCount;
            freeSpace[rows] = avgRowFreeSpace;            
            if (averageFreeSpace < avgRowFreeSpace)
                averageFreeSpace = avgRowFreeSpace;
            

            // Now because we found best solution for Goal1 we save that one and
            // we will try to find better solution for Goal2 by not letting free space ratio overcome
            // one that was found in first step goal1

            // save current best solution for goal 1
            solution.CopyTo(bestSolution, 0);
            // save current best free space            
            freeSpace.CopyTo(freeSpaceBest, 0);

            // Goal2 - minimize difference between rows free space
            while (true)
            {
                // look for row with the most free space
                int maxIndx = 0;
                double maxFree = 0;

                // Ties keep the lower index, and the loop ends once the first row has the most
                // free space, since nothing comes before it to move.
                for (int i = 0; i < _RowsCount; i++)
                {
                    if (maxFree < freeSpace[i])
                    {
                        maxFree = freeSpace[i];
                        maxIndx = i;
                    }
                }

                // if max free space row is the first row than it cannot grow anymore
                if (maxIndx == 0) break;

                int index = maxIndx;
                int brakePoint = index - 1;
                // The header at the previous row's break is the last one in that row; it is moved
                // to the start of the row with the most free space.
                int headerIndex = solution[brakePoint];
                double size = headerWidth[headerIndex];
                rowWidth[index] += size;
                // Moving it would overflow the receiving row, so balancing stops with the best
                // solution found so far.
                if (rowWidth[index] > rowWidthLimit)
                {
                    // fiasco, resolution not found
                    break;
                }
                else
                {
                    // move header to the next row
                    solution[brakePoint] = solution[brakePoint] - 1; // move prev break back
                    rowSizes[index]++; // increase number of element in max free row
                    // adjust source
                    rowWidth[brakePoint] -= size;
                    rowSizes[brakePoint]--;
                    // Both rows' per-header free space is recomputed from their new widths and
                    // counts.
                    freeSpace[brakePoint] = (rowWidthLimit - rowWidth[brakePoint]) / rowSizes[brakePoint];
                    // calculate free space
                    freeSpace[index] = (rowWidthLimit - rowWidth[index]) / rowSizes[index];

                    // find largest empty space
                    maxFree = 0;
                    for (int i = 0; i < _RowsCount; i++)
                    {
                        if (maxFree < freeSpace[i]) maxFree = freeSpace[i];
                    }

                    // if largest free space is below the best found so far, keep this solution
                    if (maxFree < averageFreeSpace)
                    {
                        // A move is kept only if it lowers the largest per-header free space; in
                        // the example the first move gives 50 and 75, below the greedy 250.
                        averageFreeSpace = maxFree;
                        solution.CopyTo(bestSolution, 0);
                        freeSpace.CopyTo(freeSpaceBest, 0);                        
                    }
                }
            }

            // 2) We will use best solution to precalculate header sizes so they nicely fit in the available space 
            rows = 0;
            // Goal3 - corection for equal spacing across row
            for (int i = 0; i < headers; i++)
            {
                // Each header is widened by its row's per-header free space, modifying the
                // caller's array, so each row sums to the limit; the row index moves on after the
                // header at each break.
                headerWidth[i] = headerWidth[i] + freeSpaceBest[rows];
                if (rows < brakeCount && bestSolution[rows] == i)
                    rows++;
            }


            return bestSolution;
        }

        /// <summary>
        /// Returns row that contains IsSelected = true tabstrip tab
        /// </summary>
        /// <returns>Returns row index of row that contains selected tab</returns>
        private int GetActiveRow(int[] solution)
        {
            // Walks the visible children with the same break indices ArrangeMultiLineHorizontal
            // uses and returns the row of the first selected one; the selected check comes before
            // the break check, so a tab that ends a row belongs to that row.
            int row = 0;
            int selectedRow = 0;
            if (solution.Length != 0)
            {
                foreach (UIElement child in InternalChildren)
                {
                    if (child.Visibility == Visibility.Collapsed)
                        continue;
                    if ((bool)child.GetValue(Selector.IsSelectedProperty))
                        return row;
                    
                    if (row < solution.Length && solution[row] == selectedRow) // Detected line break
                        row++;

                    selectedRow++;
                }
            }
            // Return top row as active because no tab has been selected
            if (TabStripPlacement == System.Windows.Controls.Dock.Top)
                row = _RowsCount - 1;
            // With no selection found, a Top strip reports the last row, which is the one placed
            // next to the content; other placements report row 0.
            return row;
        }

        #endregion

        #region Render

        /// <summary>
        /// Draws two parallel lines along the content edge, the outer with _BorderPen and the inner
        /// one unit nearer the content with _InnerBorderPen, each split around the selected tab's
        /// slot so the tab appears open to the content.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            // Zero means both brushes are null, so there is nothing to draw.
            if (_BaseHeight == 0)
                return;

            Dock dock = this.TabStripPlacement;
            Rect panelBounds = new Rect(RenderSize);
            // An empty rect when nothing is selected puts both gap points at 0, so each line is
            // drawn as one full segment.
            Rect selectedTab = GetSelectedItemBounds();
            double splitterX = 0, splitterY = 0;

            Point[] points = new Point[4];
            Point[] points2 = new Point[4];

            #region Top Drawing

            if (dock == System.Windows.Controls.Dock.Top)
            {
                // The line sits inside the reserved strip at the bottom edge; the half-unit offset
                // centres the 1-unit pen on a pixel row.
                splitterY = panelBounds.Bottom - _BaseHeight + 0.5;
                points[0] = new Point(0, splitterY);
                points[1] = new Point(selectedTab.X, splitterY);
                points[2] = new Point(selectedTab.Right, splitterY);
                points[3] = new Point(panelBounds.Right, splitterY);

                // The inner line is one unit further down, towards the content below a Top strip.
                splitterY++;
                for (int i = 0; i < points2.Length; i++)
                    points2[i] = new Point(points[i].X, splitterY);

                // Fix color overlap on the 0,0
                if (points2[1] != points2[0])
                    points2[0].X++;
                if (points2[3].X > 0)
                    points2[3].X--;
            }
            #endregion
            #region Bottom Drawing

            else if (dock == System.Windows.Controls.Dock.Bottom)
            {
                // For a Bottom strip the content is above, so the outer line is at 1.5 and the
                // inner line one unit above it at 0.5.
                splitterY = panelBounds.Y + 1.5;
                points[0] = new Point(0, splitterY);
                points[1] = new Point(selectedTab.X, splitterY);
                points[2] = new Point(selectedTab.Right, splitterY);
                points[3] = new Point(panelBounds.Right, splitterY);

                splitterY--;
                for (int i = 0; i < points2.Length; i++)
                    points2[i] = new Point(points[i].X, splitterY);

                // Fix color overlap on the 0,0
                if (points2[1] != points2[0])
                    points2[0].X++;
                if (points2[3].X > 0)
                    points2[3].X--;
            }
            #endregion
            #region Left Drawing
            else if (dock == System.Windows.Controls.Dock.Left)
            {
                // For a Left strip the content is on the right, so the lines run vertically near
                // the right edge and the gap follows the selected tab's Y and Bottom.
                splitterX = panelBounds.Right - _BaseHeight + 0.5;
                points[0] = new Point(splitterX, 0);
                points[1] = new Point(splitterX, selectedTab.Y);
                points[2] = new Point(splitterX, selectedTab.Bottom);
                points[3] = new Point(splitterX, panelBounds.Bottom);

                splitterX++;
                for (int i = 0; i < points2.Length; i++)
                    points2[i] = new Point(splitterX, points[i].Y);

                // Fix color overlap on the 0,0
                if (points2[1] != points2[0])
                    points2[0].Y++;
                if (points2[3].Y > 0)
                    points2[3].Y--;
            }
            #endregion
            #region Right Drawing

            else if (dock == System.Windows.Controls.Dock.Right)
            {
                // For a Right strip the lines run at x 1.5 and 0.5 next to the content on the
                // left.
                splitterX = 1.5;
                points[0] = new Point(splitterX, 0);
                points[1] = new Point(splitterX, selectedTab.Y);
                points[2] = new Point(splitterX, selectedTab.Bottom);
                points[3] = new Point(splitterX, panelBounds.Bottom);

                splitterX--;
                for (int i = 0; i < points2.Length; i++)
                    points2[i] = new Point(splitterX, points[i].Y);

                // Fix color overlap on the 0,0
                if (points2[1] != points2[0])
                    points2[0].Y++;
                if (points2[3].Y > 0)
                    points2[3].Y--;
            }

            #endregion

            // Each line is drawn as two segments: from the start to the selected tab's leading
            // edge and from its trailing edge to the end.
            if (_BorderPen != null)
            {
                dc.DrawLine(_BorderPen, points[0], points[1]);
                dc.DrawLine(_BorderPen, points[2], points[3]);
            }

            if (_InnerBorderPen != null)
            {
                // The first inner segment is skipped when the selected tab starts at the leading
                // edge, since it would have no length.
                if (points2[1] != points2[0])
                    dc.DrawLine(_InnerBorderPen, points2[0], points2[1]);
                dc.DrawLine(_InnerBorderPen, points2[2], points2[3]);
            }
        }

        /// <summary>
        /// Returns the layout slot of the first selected TabItem among the children, or an empty
        /// rect at the origin if none is selected.
        /// </summary>
        private Rect GetSelectedItemBounds()
        {
            Rect bounds = new Rect();

            foreach (object item in this.Children)
            {
                TabItem tab = item as TabItem;
                if (tab != null && tab.IsSelected)
                {
                    bounds = LayoutInformation.GetLayoutSlot((FrameworkElement)tab);
                    break;
                }
            }

            return bounds;
        }
        #endregion

        #region Private variables
        /// <summary>
        /// Only initialized here and read by the measure and arrange code; as declared it adds no
        /// space.
        /// </summary>
        private Thickness _Padding = new Thickness(0, 0, 0, 0);
        /// <summary>
        /// 0 or 2, set by UpdateBaseHeight from the two brushes.
        /// </summary>
        private int _BaseHeight = 0;
        private Pen _BorderPen;
        private Pen _InnerBorderPen;
        /// <summary>
        /// Summed tab length along the strip from the last MeasureSingleLine, used as the base of
        /// the shrink ratio.
        /// </summary>
        private double _UnconstrainedTabWidth = 0;
        /// <summary>
        /// Number of visible children counted by MeasureMultiLine; GetHeadersSize sizes its array
        /// from it.
        /// </summary>
        private int _VisibleTabsCount;
        /// <summary>
        /// Row count found by MeasureMultiLine; CalculateHeaderDistribution sizes its arrays from
        /// it and ArrangeMultiLineHorizontal uses it to place rows.
        /// </summary>
        private int _RowsCount = 0;
        /// <summary>
        /// Tallest visible tab height from MeasureMultiLine, used as the height of every row.
        /// </summary>
        private double _RowHeight = 0;
        #endregion
    }
}
