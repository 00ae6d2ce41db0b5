/*
 * Returns whether a SetCategory may be closed, and false for any value that isn't a SetCategory.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    [DebuggerStepThrough]
    internal class SetCategoryCanCloseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SetCategory setCategory = value as SetCategory;
 
            if (setCategory == null)
            {
                return false;
            }
 
            // A shareable category whose capacity is above 1 and that already holds sets cannot be
            // closed.
            if (setCategory.Sets.Any() && setCategory.IsShareable && setCategory.MaxCapacity > 1)
            {
                return false;
            }
 
            // Otherwise it can be closed unless it is the root or has one of the three fixed
            // names, compared case-sensitively.
            return (!setCategory.IsRoot && (setCategory.Name != "ASTRORadioInformation") && (setCategory.Name != "PCRRadioInformation") && (setCategory.Name != "TELTERARadioInformation"));
        }
 
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
