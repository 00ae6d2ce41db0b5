/*
 * Gives editor parts a FrameworkElement base with Background, Foreground and font properties plus
 * a ForegroundDisabled brush. The foreground and font properties reuse the TextElement properties
 * with Inherits, so values set on an ancestor flow down to the element. Background reuses the
 * Panel property without inheritance. A change of IsEnabled forces a redraw, so rendering can
 * switch between Foreground and ForegroundDisabled.
 */
namespace DevComponents.WpfEditors.Primitives
{
    #region Using Directives

    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;

    #endregion

    /// <summary>
    /// Represents an element that forms a base for a new editor elements.
    /// </summary>
    [DesignTimeVisible(false)]//this attribute is placed to disable design support in Visual Studio
    public class EditorElement : FrameworkElement
    {
        #region Background

        /// <summary>
        /// Shares Panel.BackgroundProperty and keeps its default value but sets no metadata
        /// options, so a change does not by itself request measure or render.
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty =
            Panel.BackgroundProperty.AddOwner(typeof(EditorElement), new FrameworkPropertyMetadata(Panel.BackgroundProperty.DefaultMetadata.DefaultValue, FrameworkPropertyMetadataOptions.None));

        [Bindable(true), Category("Appearance")]
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }


        #endregion

        #region Foreground

        /// <summary>
        /// This is the same property as TextElement.Foreground, so a value set on an ancestor
        /// control or text element is inherited here. The default is the system control text brush.
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty =
            TextElement.ForegroundProperty.AddOwner(typeof(EditorElement),
                                                    new FrameworkPropertyMetadata(SystemColors.ControlTextBrush,
                                                        FrameworkPropertyMetadataOptions.Inherits
                                                        ));


        /// <summary>
        /// Gets or sets the foreground.
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public Brush Foreground
        {

            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        #endregion

        #region ForegroundDisabled

        /// <summary>
        /// Registered by this class alone and not inherited. AffectsRender redraws the element
        /// whenever the brush changes.
        /// </summary>
        public static readonly DependencyProperty ForegroundDisabledProperty =
            DependencyProperty.Register("ForegroundDisabled", typeof(Brush),
                typeof(EditorElement),
                new FrameworkPropertyMetadata(SystemColors.ControlDarkBrush, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Gets or sets the foreground brush for disabled. Foreground brush is used when control is in disabled
        /// state instead of regular Foreground brush.
        /// </summary>
        public Brush ForegroundDisabled
        {
            get { return (Brush)GetValue(ForegroundDisabledProperty); }
            set { SetValue(ForegroundDisabledProperty, value); }
        }

        #endregion
        
        #region FontFamily

        /// <summary>
        /// Like Foreground, this inherits from ancestors, and its default comes from the system
        /// message font.
        /// </summary>
        public static readonly DependencyProperty FontFamilyProperty =
            TextElement.FontFamilyProperty.AddOwner(typeof(EditorElement),
                                                    new FrameworkPropertyMetadata(SystemFonts.MessageFontFamily,
                                                        FrameworkPropertyMetadataOptions.Inherits));


        /// <summary>
        /// Gets or sets the font family.
        /// </summary>
        [Bindable(true), Category("Appearance"), Localizability(LocalizationCategory.Font)]
        public FontFamily FontFamily
        {
            get { return (FontFamily)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }

        #endregion

        #region FontSize

        /// <summary>
        /// Inherits from ancestors. The FontSizeConverter on the property lets XAML give sizes with
        /// units.
        /// </summary>
        public static readonly DependencyProperty FontSizeProperty =
            TextElement.FontSizeProperty.AddOwner(typeof(EditorElement),
                                                  new FrameworkPropertyMetadata(SystemFonts.MessageFontSize,
                                                      FrameworkPropertyMetadataOptions.Inherits));


        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        [Bindable(true), Category("Appearance"), TypeConverter(typeof (FontSizeConverter)),
         Localizability(LocalizationCategory.None)]
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        #endregion

        #region FontStretch

        /// <summary>
        /// Has no system default of its own, so it reuses TextElement's default stretch, and it
        /// inherits from ancestors.
        /// </summary>
        public static readonly DependencyProperty FontStretchProperty =
            TextElement.FontStretchProperty.AddOwner(typeof(EditorElement),
                                                     new FrameworkPropertyMetadata(
                                                         TextElement.FontStretchProperty.DefaultMetadata.DefaultValue,
                                                         FrameworkPropertyMetadataOptions.Inherits));


        /// <summary>
        /// Gets or sets the font stretch.
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public FontStretch FontStretch
        {
            get { return (FontStretch)GetValue(FontStretchProperty); }
            set { SetValue(FontStretchProperty, value); }
        }

        #endregion

        #region FontStyle

        /// <summary>
        /// Defaults to the system message font style and inherits from ancestors.
        /// </summary>
        public static readonly DependencyProperty FontStyleProperty =
            TextElement.FontStyleProperty.AddOwner(typeof(EditorElement),
                                                   new FrameworkPropertyMetadata(SystemFonts.MessageFontStyle,
                                                       FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Gets or sets the font style.
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public FontStyle FontStyle
        {
            get { return (FontStyle)GetValue(FontStyleProperty); }
            set { SetValue(FontStyleProperty, value); }
        }

        #endregion

        #region FontWeight

        /// <summary>
        /// Defaults to the system message font weight and inherits from ancestors.
        /// </summary>
        public static readonly DependencyProperty FontWeightProperty =
            TextElement.FontWeightProperty.AddOwner(typeof(EditorElement),
                                                    new FrameworkPropertyMetadata(SystemFonts.MessageFontWeight,
                                                        FrameworkPropertyMetadataOptions.Inherits));


        /// <summary>
        /// Gets or sets the font weight.
        /// </summary>
        [Bindable(true), Category("Appearance")]
        public FontWeight FontWeight
        {
            get { return (FontWeight)GetValue(FontWeightProperty); }
            set { SetValue(FontWeightProperty, value); }
        }

        #endregion

        /// <summary>
        /// IsEnabled carries no render flag on this element, so a change of it is turned into a
        /// redraw here before the base handling runs.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == IsEnabledProperty)
                InvalidateVisual();
            base.OnPropertyChanged(e);
        }
    }
}
