using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Displays all colors as a color blend.
    /// </summary>
    [DesignTimeVisible(true)]
    public class ColorBlender : Control
    {
        #region SelectedColor property.

        /// <summary>
        /// Identifies the <see cref="SelectedColor"/> property.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty
            = DependencyProperty.Register("SelectedColor", typeof(Color?), typeof(ColorBlender),
            new FrameworkPropertyMetadata(default(Color?),
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));

        /// <summary>
        /// Called when the selected color changes.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <param name="e">Instance of <see cref="DependencyPropertyChangedEventArgs"/> containing the event data.</param>
        private static void OnSelectedColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ColorBlender me = o as ColorBlender;
            if (me != null)
                me.OnSelectedColorChanged((Color?)e.OldValue, (Color?)e.NewValue);
        }

        /// <summary>
        /// Called when the selected color changes.
        /// </summary>
        protected virtual void OnSelectedColorChanged(Color? oldValue, Color? newValue)
        {
            // A null color has no place in the blend, so the marker is hidden and the remembered
            // point reset to (-1, -1); a later click on any point then differs from it and is
            // picked up.
            if (!newValue.HasValue)
                SetSelectedPoint(new Point(-1, -1));

            // Raised for every change, including ones set from outside and the reset to null.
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
                typeof(RoutedEventHandler), typeof(ColorBlender));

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

        /// <summary>
        /// Initializes the <see cref="ColorBlender"/> class.
        /// </summary>
        static ColorBlender()
        {
            // Looks up the default template by this type, so a style keyed to ColorBlender must
            // provide PART_Image and PART_Marker.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorBlender), new FrameworkPropertyMetadata(typeof(ColorBlender)));
        }

        private Image _Image;
        private Border _Marker;

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Drops the bitmap held by the old template's image so it is not kept alive after the
            // template is replaced.
            if(_Image != null)
                _Image.Source = null;

            // Either part may be absent; without the image no color can be picked, and without the
            // marker picking still works but nothing is shown.
            _Image = GetTemplateChild("PART_Image") as Image;
            _Marker = GetTemplateChild("PART_Marker") as Border;
            UpdateBitmap();
        }

        /// <summary>
        /// Invoked when an unhandled <see cref="E:System.Windows.Input.Mouse.MouseDown"/> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs"/> that contains the event data. This event data reports details about the mouse button that was pressed and the handled state.</param>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(this);
            SetSelectedPoint(p);

            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Invoked when an unhandled <see cref="E:System.Windows.Input.Mouse.MouseMove"/> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Input.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            // Only a drag with the left button held changes the selection; plain hovering leaves
            // it as it is.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point p = e.GetPosition(this);
                SetSelectedPoint(p);
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Sets the selected point and updates the selected color.
        /// </summary>
        /// <param name="p">The p.</param>
        private void SetSelectedPoint(Point p)
        {
            // Repeated moves over the same point would otherwise copy the pixel and set the color
            // again each time.
            if (_Image == null || _SelectedPoint == p) return;

            Rect clientRect = new Rect(RenderSize);

            BitmapSource bmp = _Image.Source as BitmapSource;
            // Before the first size change the image has no bitmap, so a pick made then is ignored
            // and the point is not remembered.
            if (bmp == null) return;

            // (-1, -1) is the marker for "no selection" and skips clamping, which would otherwise
            // pull it to (0, 0).
            bool removePoint = (p.X == -1 && p.Y == -1);
            if (!removePoint)
            {
                // Clamps to the last pixel column so CopyPixels never reads outside the bitmap;
                // for a width of 200, any X whose ceiling is 200 or more becomes 199.
                if (Math.Ceiling(p.X) >= Math.Floor(clientRect.Width))
                    p.X = clientRect.Width - 1;
                if (Math.Ceiling(p.Y) >= Math.Floor(clientRect.Height))
                    p.Y = clientRect.Height - 1;                
                if (p.X < 0) p.X = 0;
                if (p.Y < 0) p.Y = 0;
            }

            // The marker moves before SelectedColor is set, so handlers of the change already see
            // the marker at the new point.
            UpdateMarkerLocation(p);

            if (removePoint)
            {
                SelectedColor = null;
            }
            else
            {
                byte[] buffer = new byte[4];
                // Bytes per row rounded up to whole bytes; for a 200 pixel wide Pbgra32 bitmap,
                // (200 * 32 + 7) / 8 = 800.
                int stride = (bmp.PixelWidth * bmp.Format.BitsPerPixel + 7) / 8;
                bmp.CopyPixels(new Int32Rect((int)p.X, (int)p.Y, 1, 1), buffer, stride, 0);
                // Pbgra32 stores each pixel as blue, green, red, alpha, so the bytes are read in
                // reverse order. The drawn blend is opaque, which keeps the premultiplied values
                // equal to the plain ones.
                SelectedColor = Color.FromArgb(buffer[3], buffer[2], buffer[1], buffer[0]);
            }

            // Stored only after the color is set, so a change handler that picks the same point
            // again is not skipped.
            _SelectedPoint = p;
        }

        /// <summary>
        /// Updates the location of the marker.
        /// </summary>
        /// <param name="p">The p.</param>
        private void UpdateMarkerLocation(Point p)
        {
            bool hide = (p.X == -1 && p.Y == -1);
            if (_Marker != null)
            {
                if (hide)
                {
                    _Marker.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Centres a marker of 10 by 10 on the picked point.
                    Canvas.SetLeft(_Marker, p.X - 5);
                    Canvas.SetTop(_Marker, p.Y - 5);
                    if (_Marker.Visibility != Visibility.Visible)
                        _Marker.Visibility = Visibility.Visible;
                }
            }
        }

        private Point _SelectedPoint = new Point(-1, -1);

        /// <summary>
        /// Creates the bitmap used as the blender.
        /// </summary>
        /// <param name="clientRect">The client rect.</param>
        private void CreateBitmap(Rect clientRect)
        {
            Point dpiResolution = ColorHelper.GetResolution(this);
            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();
            try
            {
                RenderBlender(drawingContext, clientRect);
            }
            finally
            {
                drawingContext.Close();
            }

            // The bitmap has one pixel per unit of render size, so mouse positions within the
            // control map straight onto pixel coordinates.
            RenderTargetBitmap rtb = new RenderTargetBitmap((int)clientRect.Width, (int)clientRect.Height,
                dpiResolution.X, dpiResolution.Y, PixelFormats.Pbgra32);
            rtb.Render(drawingVisual);
            _Image.Source = rtb;
        }

        /// <summary>
        /// Updates the bitmap to reflect changes in palette.
        /// </summary>
        private void UpdateBitmap()
        {
            // Sizes of one unit or less would give a bitmap with no pixels or a blend divided by
            // almost nothing, so nothing is drawn then.
            if (_Image == null || RenderSize.Width <= 1 || RenderSize.Height <= 1)
                return;

            CreateBitmap(new Rect(RenderSize));
        }

        /// <summary>
        /// Invoked when the size of this element changes while it is being arranged.
        /// </summary>
        /// <param name="sizeInfo">Encapsulates the prior size, new size, and dimension change information of an element's size change event.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // The blend is drawn again at every size change; a pixel picked earlier is not read
            // again, so SelectedColor keeps its old value.
            UpdateBitmap();
            base.OnRenderSizeChanged(sizeInfo);
        }

        /// <summary>
        /// Renders the visual 
        /// </summary>
        /// <param name="drawingContext">The drawing context.</param>
        /// <param name="clientRect">The client rect.</param>
        private void RenderBlender(DrawingContext drawingContext, Rect clientRect)
        {
            // Six hue bands across the width: red to yellow, yellow to green, green to cyan, cyan
            // to blue, blue to magenta, magenta to red.
            const int steps = 6;
            double width = (clientRect.Width / steps);
            // Every column fades downward toward this mid grey level.
            int point = 0x7F;
            double x = clientRect.X;
            for (int i = 0; i < steps; ++i)
            {
                double xwidth = 4;
                // Amount a channel moves per 4 unit column so a band covers 0 to 255; for a band
                // 120 wide, 255 / (120 / 4) = 8.
                int xstep = (int)(0xFF / (width / xwidth));
                // Bands narrower than 4 * 255 units leave a step of at least 1; for wider bands
                // the columns are narrowed instead so that each step is 1.
                if (xstep < 1)
                {
                    xwidth = width / 255;
                    xstep = 1;
                }
                double sz2 = 4;
                // Row height is 4 unless the control is shorter than 4 * 127, in which case rows
                // shrink to height / 127.
                if ((int)(point / (clientRect.Height / sz2)) < 1) sz2 = clientRect.Height / point;
                double x1 = x;
                double y1 = clientRect.Y;
                int oR = 0, oG = 0, oB = 0,
                    xR = 0, xG = 0, xB = 0,
                    yR = 0, yG = 0, yB = 0;
                int rr = 0, rg = 0, rb = 0;
                if (i == 0)       // r -> y
                {
                    oR = 0xFF; oG = 0x00; oB = 0x00;
                    xR = 0x00; xG = xstep; xB = 0x00;
                }
                else if (i == 1)  // y -> g   
                {
                    oR = 0xFF; oG = 0xFF; oB = 0x00;
                    xR = -xstep; xG = 0x00; xB = 0x00;
                }
                else if (i == 2)  // g -> c
                {
                    oR = 0x00; oG = 0xFF; oB = 0x00;
                    xR = 0x00; xG = 0x00; xB = xstep;
                }
                else if (i == 3)  // c -> b
                {
                    oR = 0x00; oG = 0xFF; oB = 0xFF;
                    xR = 0x00; xG = -xstep; xB = 0x00;
                }
                else if (i == 4)  // b -> m
                {
                    oR = 0x00; oG = 0x00; oB = 0xFF;
                    xR = xstep; xG = 0x00; xB = 0x00;
                }
                else if (i == 5)  // m -> r  
                {
                    oR = 0xFF; oG = 0x00; oB = 0xFF;
                    xR = 0x00; xG = 0x00; xB = -xstep;
                }
                for (double r = 0; r < width; r += xwidth)
                {
                    rr = oR; rg = oG; rb = oB;
                    // Distance from each channel to the grey level, spread over the full height
                    // below.
                    yR = point - oR;
                    yG = point - oG;
                    yB = point - oB;

                    double y2 = clientRect.Y;
                    while (y2 < clientRect.Height)
                    {
                        SolidColorBrush sb = new SolidColorBrush(Color.FromArgb(255, (byte)rr, (byte)rg, (byte)rb));
                        Rect r1 = new Rect(x1, y1, xwidth, sz2);
                        drawingContext.DrawRectangle(sb, null, r1);
                        y1 += sz2;
                        // The first row keeps the pure hue; each following row takes the fraction
                        // of height already passed, so the bottom row approaches grey without
                        // reaching it.
                        rr = oR + (int)(yR * ((float)y2 / (float)clientRect.Height));
                        rg = oG + (int)(yG * ((float)y2 / (float)clientRect.Height));
                        rb = oB + (int)(yB * ((float)y2 / (float)clientRect.Height));
                        y2 = y2 + sz2;
                    }
                    x1 += xwidth;
                    y1 = clientRect.Y;
                    oR += xR; oG += xG; oB += xB;
                }
                // The next band starts where this band's last column ended rather than at i *
                // width, so rounding of column widths accumulates across bands.
                x = x1;
                if (i == 5)
                    break;
            }
        }
    }
}
