/*
 * Shows a templated palette of ColorItem cells and keeps three things in step: the nullable
 * SelectedColor, the read-only SelectedColorItem and the IsSelected flag of the cells. Selected
 * and Unselected routed events from cells reach class handlers. They pass through a private
 * SelectionManager that keeps one cell selected, then OnSelectionChanged sets SelectedColorItem
 * and from it SelectedColor. The other way, a change of SelectedColor runs UpdateSelectedColor to
 * mark the matching cell and then raises the bubbling SelectedColorChanged event. A template
 * button opens ColorsDialog to pick any color.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Collections.Generic;

namespace DevComponents.WpfEditors
{
    [DesignTimeVisible(true)]
    public class ColorItemSelector : Control
    {
        static ColorItemSelector()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorItemSelector), new FrameworkPropertyMetadata(typeof(ColorItemSelector)));
            // Registered once per type, these handlers receive the Selected and Unselected routed
            // events raised by any descendant, including cells created by the template.
            EventManager.RegisterClassHandler(typeof(ColorItemSelector), Selector.SelectedEvent, new RoutedEventHandler(OnSelected));
            EventManager.RegisterClassHandler(typeof(ColorItemSelector), Selector.UnselectedEvent, new RoutedEventHandler(OnUnselected));

        }

        #region SelectedColorItem Property

        /// <summary>
        /// Read-only to outside callers: only code in this assembly can set it, through the
        /// internal setter that uses the private key.
        /// </summary>
        private static readonly DependencyPropertyKey SelectedColorItemPropertyKey = DependencyProperty.RegisterReadOnly("SelectedColorItem", typeof(ColorItem), typeof(ColorItemSelector),
                                                                new UIPropertyMetadata(null, OnSelectedColorItemChanged));
        public static readonly DependencyProperty SelectedColorItemProperty = SelectedColorItemPropertyKey.DependencyProperty;
        public ColorItem SelectedColorItem
        {
            get { return (ColorItem)GetValue(SelectedColorItemProperty); }
            internal set { SetValue(SelectedColorItemPropertyKey, value); }
        }
        private static void OnSelectedColorItemChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ColorItemSelector colorSelector = o as ColorItemSelector;
            if (colorSelector != null)
                colorSelector.OnSelectedColorItemChanged((ColorItem)e.OldValue, (ColorItem)e.NewValue);
        }
        /// <summary>
        /// Copies the new cell's Color into SelectedColor only when it differs, so a change started
        /// from SelectedColor, which selects a cell and comes back here, ends without a second
        /// SelectedColorChanged.
        /// </summary>
        protected virtual void OnSelectedColorItemChanged(ColorItem oldValue, ColorItem newValue)
        {
            if (newValue != null)
            {
                if (!SelectedColor.Equals(newValue.Color))
                    SelectedColor = newValue.Color;
            }
            else
            {
                // When the item is cleared because its cell was deselected (flag set by
                // OnSelectionChanged), SelectedColor is left alone; otherwise a null item resets
                // SelectedColor to Transparent.
                if (!_ClearingSelectedColorItem && !SelectedColor.Equals(Colors.Transparent))
                    SelectedColor = Colors.Transparent;
            }
        }
        #endregion

        #region SelectedColor
        /// <summary>
        /// Null means no color chosen; UpdateSelectedColor treats it as Transparent when looking
        /// for a matching cell.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color?), typeof(ColorItemSelector), new UIPropertyMetadata(null, OnSelectedColorChanged));
        private static void OnSelectedColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ColorItemSelector colorSelector = o as ColorItemSelector;
            if (colorSelector != null)
                colorSelector.OnSelectedColorChanged((Color?)e.OldValue, (Color?)e.NewValue);
        }
        
        /// <summary>
        /// Cells are brought in line with the new color before SelectedColorChanged is raised.
        /// </summary>
        protected virtual void OnSelectedColorChanged(Color? oldValue, Color? newValue)
        {

            UpdateSelectedColor();
            OnSelectedColorChanged();
        }

        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        #endregion

        #region SelectedColorChanged

        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent("SelectedColorChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ColorItemSelector));
        public event RoutedEventHandler SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }
        protected virtual void OnSelectedColorChanged()
        {
            RoutedEventArgs arg = new RoutedEventArgs(SelectedColorChangedEvent);
            RaiseEvent(arg);
        }

        #endregion

        #region MoreColorsButtonVisibility

        public static readonly DependencyProperty MoreColorsButtonVisibilityProperty = DependencyProperty.Register("MoreColorsButtonVisibility", typeof(Visibility), typeof(ColorItemSelector),new UIPropertyMetadata(Visibility.Visible));

        public Visibility MoreColorsButtonVisibility
        {
            get { return (Visibility)GetValue(MoreColorsButtonVisibilityProperty); }
            set { SetValue(MoreColorsButtonVisibilityProperty, value); }
        }

        #endregion

        private Grid _ThemeColorsGrid;
        private Grid _StandardColorsGrid;
        private Button _MoreColorsButton;

        /// <summary>
        /// Detaches the old button's handler before reading the new template parts, so
        /// re-templating does not leave a click wired twice; any part may be missing and then stays
        /// null and is skipped.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (_MoreColorsButton != null)
                _MoreColorsButton.Click -= new RoutedEventHandler(MoreColorsButtonClick);

            _ThemeColorsGrid = GetTemplateChild("PART_GridThemeColors") as Grid;
            _StandardColorsGrid = GetTemplateChild("PART_GridStandardColors") as Grid;
            _MoreColorsButton = GetTemplateChild("PART_MoreColorsButton") as Button;

            if (_MoreColorsButton != null)
                _MoreColorsButton.Click += new RoutedEventHandler(MoreColorsButtonClick);

            // A color set before the template was applied had no grids to search, so the matching
            // cell is marked now.
            if (SelectedColor != null)
                UpdateSelectedColor();

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Seeds the modal dialog with the current color; only an OK result (true) with a non-null
        /// dialog color replaces SelectedColor, so Cancel or closing the window leaves it
        /// unchanged.
        /// </summary>
        private void MoreColorsButtonClick(object sender, RoutedEventArgs e)
        {
            ColorsDialog dlg=new ColorsDialog();
            if(SelectedColor!=null)
                dlg.CurrentColor=SelectedColor.Value;
            bool? ret=dlg.ShowDialog();
            if(ret!=null && ret.Value==true)
            {
                if(dlg.SelectedColor!=null)
                    SelectedColor = dlg.SelectedColor;
            }
        }

      
       


        #region Selection Support

        /// <summary>
        /// Tracks which cells are selected; with MultiSelection left false it holds at most one
        /// cell.
        /// </summary>
        private SelectionManager _Selection = new SelectionManager();
        /// <summary>
        /// True only while OnSelectionChanged clears SelectedColorItem after a deselect, telling
        /// OnSelectedColorItemChanged not to overwrite SelectedColor with Transparent.
        /// </summary>
        private bool _ClearingSelectedColorItem;
        private SelectionManager Selection
        {
            get { return _Selection; }
        }
        /// <summary>
        /// Null maps to Transparent. The current cell is kept if it already matches. Otherwise it
        /// is deselected, and the theme grid, then the standard grid, are scanned for the first
        /// direct ColorItem child whose Color equals the value, alpha included. If none matches, no
        /// cell stays selected but SelectedColor keeps its value, such as a custom color from the
        /// dialog.
        /// </summary>
        private void UpdateSelectedColor()
        {
            Color color = SelectedColor == null ? Colors.Transparent : SelectedColor.GetValueOrDefault();
            if (SelectedColorItem != null && SelectedColorItem.Color == color)
            {
                SelectedColorItem.IsSelected = true;
                return;
            }
            if (SelectedColorItem != null)
                SelectedColorItem.IsSelected = false;

            if (_ThemeColorsGrid != null)
            {
                foreach(var child in _ThemeColorsGrid.Children)
                {
                    ColorItem item = child as ColorItem;
                    if (item != null && item.Color == color)
                    {
                        item.IsSelected = true;
                        return;
                    }
                }
            }
            if (_StandardColorsGrid != null)
            {
                foreach (var child in _StandardColorsGrid.Children)
                {
                    ColorItem item = child as ColorItem;
                    if (item != null && item.Color == color)
                    {
                        item.IsSelected = true;
                        return;
                    }
                }
            }
        }


        private static void OnSelected(object sender, RoutedEventArgs e)
        {
            ((ColorItemSelector)sender).NotifyIsSelectedChanged(e.OriginalSource as FrameworkElement, true, e);
        }

        private static void OnUnselected(object sender, RoutedEventArgs e)
        {
            ((ColorItemSelector)sender).NotifyIsSelectedChanged(e.OriginalSource as FrameworkElement, false, e);
        }

        /// <summary>
        /// While the SelectionManager is itself changing IsSelected, the list is not touched again;
        /// a Deselect here would remove from _Selection while ClearSelection enumerates it, which
        /// throws. The event is marked handled either way, so it stops bubbling here, and
        /// OnSelectionChanged runs in both branches.
        /// </summary>
        internal void NotifyIsSelectedChanged(FrameworkElement container, bool isSelected, RoutedEventArgs e)
        {

            if (!Selection.IsSelecting && container != null)
            {
                if (isSelected)
                {
                    Selection.Select(container);
                }
                else
                {
                    Selection.Deselect(container);
                }
                e.Handled = true;
            }
            else
            {
                e.Handled = true;
            }
            this.OnSelectionChanged(container, isSelected);
        }

        /// <summary>
        /// A deselect clears SelectedColorItem only when it is the element being deselected, and
        /// does so under _ClearingSelectedColorItem so SelectedColor survives. For example,
        /// clicking cell B while A is current first unselects A (item becomes null, color kept),
        /// then selects B (item B, color B's).
        /// </summary>
        protected virtual void OnSelectionChanged(FrameworkElement selectedElement, bool isSelected)
        {
            if (!isSelected)
            {
                if (SelectedColorItem == selectedElement)
                {
                    _ClearingSelectedColorItem = true;
                    try { SelectedColorItem = null; }
                    finally { _ClearingSelectedColorItem = false; }
                }
                return;
            }
            if (selectedElement is ColorItem)
                SelectedColorItem = (ColorItem)selectedElement;
            else
                SelectedColorItem = null;
        }
        #endregion Selection Support

        #region SelectionManager class

        /// <summary>
        /// Keeps the list of selected elements and their IsSelected values consistent. Each public
        /// change runs between BeginSelection and EndSelection, and the counter nests because
        /// Select calls ClearSelection: during that inner call the count reaches 2.
        /// </summary>
        private class SelectionManager
        {
            private List<FrameworkElement> _Selection = new List<FrameworkElement>();
            private int _IsSelecting;
            private bool _MultiSelection;
            
            public bool IsSelecting
            {
                get { return _IsSelecting > 0; }
            }
            public bool MultiSelection
            {
                get { return _MultiSelection; }
                set
                {
                    _MultiSelection = value;
                }
            }

            /// <summary>
            /// Clears IsSelected only if set and removes the element only if listed, so deselecting
            /// an element twice, or one never selected, has no further effect.
            /// </summary>
            public void Deselect(FrameworkElement elem)
            {
                BeginSelection();
                try
                {
                    if ((bool)elem.GetValue(Selector.IsSelectedProperty))
                        elem.SetValue(Selector.IsSelectedProperty, false);
                    if (_Selection.Contains(elem))
                    {
                        _Selection.Remove(elem);
                    }
                }
                finally
                {
                    EndSelection();
                }
            }
            /// <summary>
            /// With MultiSelection false, every other element is unselected first; an element
            /// already in the list is not added again.
            /// </summary>
            public void Select(FrameworkElement elem)
            {
                BeginSelection();
                try
                {
                    if (!_MultiSelection) ClearSelection();
                    if (!(bool)elem.GetValue(Selector.IsSelectedProperty))
                        elem.SetValue(Selector.IsSelectedProperty, true);
                    if (!_Selection.Contains(elem))
                    {
                        _Selection.Add(elem);
                    }
                }
                finally
                {
                    EndSelection();
                }
            }
            public void ClearSelection()
            {
                BeginSelection();
                try
                {
                    // Sets IsSelected false without checking it, and empties the list only after
                    // the loop, not during it.
                    foreach (FrameworkElement elem in _Selection)
                    {
                        elem.SetValue(Selector.IsSelectedProperty, false);
                    }
                    _Selection.Clear();
                }
                finally
                {
                    EndSelection();
                }
            }

            private void BeginSelection()
            {
                _IsSelecting++;
            }
            /// <summary>
            /// An unmatched EndSelection throws; the counter has already dropped below zero by
            /// then.
            /// </summary>
            private void EndSelection()
            {
                if (--_IsSelecting < 0)
                {
                    throw new InvalidOperationException("EndSelection called without corresponding BeginSelection");
                }
            }
            public FrameworkElement[] GetSelectedElements()
            {
                FrameworkElement[] ret = new FrameworkElement[_Selection.Count];
                _Selection.CopyTo(ret);
                return ret;
            }

        }
        #endregion

    }
}
