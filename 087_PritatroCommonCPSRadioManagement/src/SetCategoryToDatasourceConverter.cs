/*
 * Finds the active Set of the top-level category above a SetCategory and returns its Invalids or
 * Warnings, chosen by the converter parameter. Other parameters, a non-SetCategory first value or
 * a missing top set yield null.
 */
using System;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    public class SetCategoryToDatasourceConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Climbs ParentSetCategory until it reaches a category marked IsTopSet or one with no
        /// parent. A parentless category is therefore treated as the top even if it is not flagged.
        /// </summary>
        private Set GetTopSet(SetCategory setCategory)
        {
            while (setCategory.ParentSetCategory != null && !setCategory.IsTopSet)
            {
                setCategory = setCategory.ParentSetCategory;
            }

            return setCategory.ActiveSet;

        }

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var setCategory = values[0] as SetCategory;
            if (setCategory == null) return null;
            var topSet = GetTopSet(setCategory);
            if (topSet == null) return null;
            switch (parameter.ToString())
            {
                // The parameter text must be exactly "Invailds" to select Invalids.
                case "Invailds":
                    return topSet.Invalids;
                case "Warnings":
                    return topSet.Warnings;
            }
            return null;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
