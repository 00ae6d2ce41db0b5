/*
 * A selectable cell that shows one color: setting Color repaints Background with a new
 * SolidColorBrush of that color.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    [DesignTimeVisible(false)]
    public class CombCell : SelectableControl
    {
        static CombCell()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CombCell), new FrameworkPropertyMetadata(typeof(CombCell)));
        }

        /// <summary>
        /// Defaults to Black; the callback runs only when the value changes, so a cell never given
        /// another color keeps whatever Background it already had.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(CombCell), new UIPropertyMetadata(Colors.Black, OnColorChanged));
        private static void OnColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CombCell comb = o as CombCell;
            if (comb != null)
                comb.OnColorChanged((Color)e.OldValue, (Color)e.NewValue);
        }
        protected virtual void OnColorChanged(Color oldValue, Color newValue)
        {
            // Each change creates a new brush rather than editing the old one.
            Background = new SolidColorBrush(newValue);
        }
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
    }
}
