/*
 * Builds a category caption for teleport mode from positional values: config-mode flag, category
 * name, Set, dirty flag and teleport flag. The plain name is returned unless teleport and config
 * mode are both on and a Set is given. In that case a non-root set's name follows a colon, and "*"
 * marks unsaved changes.
 */
using System;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    public class SetCategoryNameTelePortConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length < 5 || values[0] == null || values[0] == System.Windows.DependencyProperty.UnsetValue)
            {
                return null;
            }
           // values[0] must be a boxed bool; the cast has no fallback.
           bool isConfigMode = (bool)(values[0]);
           
            string setCategoryName = values[1] as string;

            Set set = values[2] as Set;

            bool isDirto = false;
            // A missing or unset dirty flag or teleport flag defaults to false.
            if ( values[3]!= null &&  values[3] != System.Windows.DependencyProperty.UnsetValue)
            {
                isDirto = (bool)values[3];
            }

            bool isTelePort = false;
            if (values[4] != null && values[4] != System.Windows.DependencyProperty.UnsetValue)
            {
                isTelePort = (bool)values[4];
            }

            if (!isTelePort || !isConfigMode || set == null)
            {
                return setCategoryName;
            }

            if (set != null )
            {
                if (!set.IsRoot)
                {
                    // For example, category "Zone" with a non-root set "A" and the dirty flag on
                    // gives "Zone:A*", while a root set gives "Zone*".
                    setCategoryName = setCategoryName + ":" + set.Name;
                }
                if (isDirto)
                {
                    setCategoryName = setCategoryName + "*";
                }
            }
            return setCategoryName;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
