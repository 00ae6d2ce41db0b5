using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Color field: hue runs from left to right and the color fades to gray from top to bottom.
    /// A click or drag selects the color under the mouse, which is marked with a ring.
    /// </summary>
    [DesignTimeVisible(true)]
    public class ColorContrast : Control
    {
        /// <summary>
        /// Red sits at both ends so the hue wraps around. The seven stops give six equal segments,
        /// and GetColorAt and OnRender both read this array, so the picked color matches the drawn
        /// one.
        /// </summary>
        private static readonly Color[] HueColors = { Colors.Red, Colors.Yellow, Colors.Lime, Colors.Cyan, Colors.Blue, Colors.Magenta, Colors.Red };
        /// <summary>
        /// The bottom edge fades to this mid gray.
        /// </summary>
        private static readonly Color Gray = Color.FromRgb(0x80, 0x80, 0x80);
        private Point? _SelectedPoint;

        public static readonly DependencyProperty SelectedColorProperty
            = DependencyProperty.Register("SelectedColor", typeof(Color?), typeof(ColorContrast),
            new FrameworkPropertyMetadata(default(Color?), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));
        private static void OnSelectedColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((ColorContrast)o).RaiseEvent(new RoutedEventArgs(SelectedColorChangedEvent));
        }
        /// <summary>
        /// Gets or sets the selected color.
        /// </summary>
        [Category("Appearance")]
        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public static readonly RoutedEvent SelectedColorChangedEvent
            = EventManager.RegisterRoutedEvent("SelectedColorChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ColorContrast));
        /// <summary>
        /// Occurs when SelectedColor changes.
        /// </summary>
        public event RoutedEventHandler SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Capturing the mouse keeps a drag selecting after it leaves the control; OnMouseMove
            // only selects while captured.
            CaptureMouse();
            SelectAt(e.GetPosition(this));
            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && IsMouseCaptured)
                SelectAt(e.GetPosition(this));
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            ReleaseMouseCapture();
            base.OnMouseLeftButtonUp(e);
        }

        private void SelectAt(Point p)
        {
            double width = ActualWidth, height = ActualHeight;
            // Before layout the size is zero, and dividing by it would give NaN or infinity.
            if (width <= 0 || height <= 0)
                return;
            // Clamping keeps a captured drag outside the control on the nearest edge color.
            p.X = Math.Max(0, Math.Min(p.X, width));
            p.Y = Math.Max(0, Math.Min(p.Y, height));
            // The point is stored before SelectedColor changes, so the ring is drawn where the
            // color was taken.
            _SelectedPoint = p;
            InvalidateVisual();
            SelectedColor = GetColorAt(p.X / width, p.Y / height);
        }

        /// <summary>
        /// Returns the color drawn at the relative point (0 to 1 on both axes).
        /// </summary>
        private static Color GetColorAt(double x, double y)
        {
            // Example: x = 0.5 gives position 3.0 and index 3, which is pure cyan. x = 1 gives
            // position 6, and the clamp makes the index 5 with amount 1, which is the last red.
            // Without the clamp, index + 1 would run past the array.
            double position = x * (HueColors.Length - 1);
            int index = Math.Min((int)position, HueColors.Length - 2);
            Color hue = Blend(HueColors[index], HueColors[index + 1], position - index);
            // y = 0 gives the full hue and y = 1 plain gray.
            return Blend(hue, Gray, y);
        }

        private static Color Blend(Color from, Color to, double amount)
        {
            // The amounts stay within 0 to 1, so each channel stays within the two byte values
            // being blended.
            return Color.FromRgb((byte)Math.Round(from.R + (to.R - from.R) * amount),
                (byte)Math.Round(from.G + (to.G - from.G) * amount),
                (byte)Math.Round(from.B + (to.B - from.B) * amount));
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Rect bounds = new Rect(RenderSize);
            GradientStopCollection hues = new GradientStopCollection();
            for (int i = 0; i < HueColors.Length; i++)
                hues.Add(new GradientStop(HueColors[i], (double)i / (HueColors.Length - 1)));
            drawingContext.DrawRectangle(new LinearGradientBrush(hues, 0), null, bounds);
            // A vertical overlay at 90 degrees, transparent at the top and gray at the bottom, as
            // in GetColorAt's second blend.
            drawingContext.DrawRectangle(new LinearGradientBrush(Color.FromArgb(0, Gray.R, Gray.G, Gray.B), Gray, 90), null, bounds);
            // Setting SelectedColor to null hides the ring even though the old point is kept.
            if (_SelectedPoint.HasValue && SelectedColor.HasValue)
                drawingContext.DrawEllipse(null, new Pen(Brushes.Black, 1), _SelectedPoint.Value, 4, 4);
        }
    }
}
