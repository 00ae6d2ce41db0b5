using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using DevComponents.WpfEditors.Utilities;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Group that edits one value through its items. While the value is empty and the group does
    /// not have focus, the watermark text is drawn.
    /// </summary>
    [DesignTimeVisible(false)]
    public class EditorInputGroup : EditorGroup
    {
        public static readonly DependencyProperty IsEmptyProperty =
            DependencyProperty.Register("IsEmpty", typeof(bool), typeof(EditorInputGroup),
                new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Gets or sets whether the group holds no value.
        /// </summary>
        public bool IsEmpty
        {
            get { return (bool)GetValue(IsEmptyProperty); }
            set { SetValue(IsEmptyProperty, value); }
        }

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(EditorInputGroup), new FrameworkPropertyMetadata(false));
        /// <summary>
        /// Gets or sets whether the value can be edited.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public static readonly DependencyProperty WatermarkTextProperty =
            DependencyProperty.Register("WatermarkText", typeof(string), typeof(EditorInputGroup),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Gets or sets the text shown while the group is empty.
        /// </summary>
        public string WatermarkText
        {
            get { return (string)GetValue(WatermarkTextProperty); }
            set { SetValue(WatermarkTextProperty, value); }
        }

        /// <summary>
        /// Resets the group to the empty state.
        /// </summary>
        protected virtual void ResetValue()
        {
            IsEmpty = true;
        }

        /// <summary>
        /// Returns the area the watermark is drawn in.
        /// </summary>
        protected virtual Rect GetWatermarkBounds()
        {
            return new Rect(RenderSize);
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            if (!IsEmpty || IsKeyboardFocusWithin || string.IsNullOrEmpty(WatermarkText))
                return;
            Rect bounds = GetWatermarkBounds();
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            // The font is the one inherited from the control (TextElement font properties).
            FormattedText text = TextDrawing.Create(WatermarkText, this, new Typeface((FontFamily)GetValue(TextElement.FontFamilyProperty), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                (double)GetValue(TextElement.FontSizeProperty), SystemColors.GrayTextBrush);
            text.MaxTextWidth = bounds.Width;
            text.MaxLineCount = 1;
            text.Trimming = TextTrimming.CharacterEllipsis;
            dc.PushClip(new RectangleGeometry(bounds));
            dc.DrawText(text, new Point(bounds.X, bounds.Y + (bounds.Height - text.Height) / 2));
            dc.Pop();
        }
    }
}
