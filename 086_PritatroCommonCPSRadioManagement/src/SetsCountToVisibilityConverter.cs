/*
 * Returns Visible when the bound collection holds at least one set whose IsVisible is true, and
 * Collapsed otherwise. Index 0 is read as an int copy count and index 1 must be an
 * ObservableCollection<Set>. Once both are present, only index 1 decides the result. Null or unset
 * input at either index collapses the element.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
 
    [DebuggerStepThrough]
    internal class SetsCountToVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is tested before DependencyProperty.UnsetValue; both are rejected before any
            // cast is tried.
            if (values[0] == null)
            {
                return Visibility.Collapsed;
            }
 
            if (values[1] == null)
            {
                return Visibility.Collapsed;
            }
 
            if (values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
            {
                return  Visibility.Collapsed;
            }
 
            // The cast throws if index 0 holds something other than a boxed int.
            int createdCopies = (int)values[0];
 
            // A collection of another type, such as a List<Set>, becomes null here and collapses
            // the element.
            var setsCollection = values[1] as ObservableCollection<Set>;
 
            if (setsCollection == null)
            {
                return Visibility.Collapsed;
            }
 
            bool setsVisible = false;
 
            var sets = setsCollection.Count;
            if (sets > 0)
            {
                // The filter is lazy, so Any stops at the first visible set; an empty collection
                // never reaches it.
                var visibleSets = setsCollection.Where(item => item.IsVisible);
 
                if (visibleSets != null)
                {
                    if (visibleSets.Any())
                    {
                        setsVisible = true;
                    }
                }
            }
 
            return setsVisible? Visibility.Visible:Visibility.Collapsed;
        }
 
        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The target types.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
