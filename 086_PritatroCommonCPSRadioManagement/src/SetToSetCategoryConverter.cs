/*
 * Turns a Set into a pair for its parent category. As a side effect it sets the parent's ActiveSet
 * to this set, then returns an object array of the category and a one-element list holding the
 * set. A null set, or a set without a parent, gives null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    [DebuggerStepThrough]
    internal class SetToSetCategoryConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Set set = value as Set;
            if (set == null || (set.Parent == null))
            {
                return null;
            }
            // A parent that isn't a SetCategory becomes null here, and the next line then throws.
            Pritatro.CommonCPS.RadioManagement.UIModels.SetCategory setCategory = set.Parent as Pritatro.CommonCPS.RadioManagement.UIModels.SetCategory;
            setCategory.ActiveSet = set;
            var filteredSets = new List<Set>();
            filteredSets.Add(set);
            return new object[] {setCategory, filteredSets};
        }
 
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
