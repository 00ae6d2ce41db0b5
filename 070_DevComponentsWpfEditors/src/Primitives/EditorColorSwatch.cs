using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Square that shows the color of a color editor; with no ColorBrush only its frame is drawn.
    /// </summary>
    [DesignTimeVisible(false)]
    public class EditorColorSwatch : EditorElement
    {
        public static readonly DependencyProperty ColorBrushProperty =
            DependencyProperty.Register("ColorBrush", typeof(Brush), typeof(EditorColorSwatch),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Gets or sets the brush the swatch is filled with.
        /// </summary>
        public Brush ColorBrush
        {
            get { return (Brush)GetValue(ColorBrushProperty); }
            set { SetValue(ColorBrushProperty, value); }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            double size = Math.Ceiling(FontSize);
            return new Size(size, size);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Rect bounds = new Rect(RenderSize);
            double size = Math.Min(bounds.Width, bounds.Height) - 1;
            if (size <= 0)
                return;
            Rect swatch = new Rect(0.5, (bounds.Height - size) / 2, size, size);
            drawingContext.DrawRectangle(ColorBrush, new Pen(IsEnabled ? Foreground : ForegroundDisabled, 1), swatch);
        }
    }
}
