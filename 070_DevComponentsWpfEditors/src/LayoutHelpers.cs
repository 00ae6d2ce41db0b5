using System;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Miscelaneus handy helpers for the layout
    /// </summary>
    class LayoutHelpers
    {
        /// <summary>
        /// Checks if size is zero
        /// </summary>
        public static bool IsZero(double value)
        {
            // The threshold is ten times double's machine epsilon, so values such as 1e-16 left
            // over from layout arithmetic count as zero.
            return Math.Abs(value) < 2.220446049250313e-15;
        }

        /// <summary>
        /// Checks infinities and returns a valid size
        /// </summary>
        public static void NormalizeMeasureBounds(ref Size arrangeBounds)
        {
            // An unbounded measure width becomes zero rather than infinity, so callers get a
            // finite size to return from measuring.
            if ( double.IsPositiveInfinity ( arrangeBounds.Width ) ) arrangeBounds.Width = 0 ;
            if ( double.IsPositiveInfinity ( arrangeBounds.Height )) arrangeBounds.Height = 0;
        
        }
    }
}
