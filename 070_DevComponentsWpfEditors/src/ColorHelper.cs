using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    internal static class ColorHelper
    {
        /// <summary>
        /// Returns the resolution (dots per inch, X and Y) the visual is shown at.
        /// </summary>
        internal static Point GetResolution(Visual visual)
        {
            DpiScale dpi = VisualTreeHelper.GetDpi(visual);
            return new Point(dpi.PixelsPerInchX, dpi.PixelsPerInchY);
        }
    }
}
