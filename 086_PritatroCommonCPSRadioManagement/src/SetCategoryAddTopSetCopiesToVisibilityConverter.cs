/*
 * Decides the visibility of two menu items from a SetCategory: the item bound with parameter
 * "CopySet" and any other item. A shareable top-set category shows only the CopySet item. Every
 * other category shows only the other item. A value that isn't a SetCategory collapses both.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    [DebuggerStepThrough]
    internal class SetCategoryAddTopSetCopiesToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility visibility = Visibility.Collapsed;
 
            // A parameter is required; a null parameter throws here.
            bool isCopySetMenuItem = (parameter.ToString() == "CopySet");
 
            SetCategory setCategory = value as SetCategory;
 
            if (setCategory != null)
            {
                // Both flags are needed: a shareable category that isn't a top set takes the else
                // branch, so its CopySet item collapses.
                if (setCategory.IsShareable && setCategory.IsTopSet)
                {
                    if (isCopySetMenuItem)
                    {
                        visibility = Visibility.Visible;
                    }
                    else
                    {
                        visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    if (isCopySetMenuItem)
                    {
                        visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        visibility = Visibility.Visible;
                    }
                }
            }
 
            return visibility;
        }
 
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
