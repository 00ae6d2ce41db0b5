using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfEditors.Utilities
{
    /// <summary>
    /// Builds the formatted text that the editor elements measure and draw, in the culture the
    /// editors use (EditorsSettings).
    /// </summary>
    internal static class TextDrawing
    {
        internal static FormattedText Create(string text, Visual visual, Typeface typeface, double fontSize, Brush brush)
        {
            return new FormattedText(text ?? "", EditorsSettings.GetActiveCulture(), FlowDirection.LeftToRight,
                typeface, fontSize, brush, VisualTreeHelper.GetDpi(visual).PixelsPerDip);
        }
    }
}
