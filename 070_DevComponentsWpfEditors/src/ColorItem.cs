using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// One color swatch of the ColorItemSelector.
    /// </summary>
    [DesignTimeVisible(false)]
    public class ColorItem : SelectableControl
    {
        static ColorItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorItem), new FrameworkPropertyMetadata(typeof(ColorItem)));
        }

        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Color), typeof(ColorItem), new UIPropertyMetadata(Colors.Transparent));
        /// <summary>
        /// Gets or sets the color of the swatch.
        /// </summary>
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
    }
}
