/*
 * Produces the display name for a tree node that wraps a SetCategory and appends "*" when there
 * are unsaved changes. At least four values are needed and values[0] must be non-null, though only
 * values[1], the TreeViewNode, is read. In reduce-shareable-set mode, only a category named "Root"
 * is starred, and only when its parent Configuration is dirty. Otherwise a category is starred
 * when IsActive accepts it and its active set is dirty, or the category itself is dirty when it
 * has no active set.
 */
using System;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    public class SetCategoryNameConfigModeConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length < 4 || values[0] == null)
            {
                return null;
            }

            // A node whose Target is not a SetCategory keeps both flags false, so outside reduce
            // mode it gets its plain UIName.
            bool isActive = false;

            if (values[1] != null && values[1] != System.Windows.DependencyProperty.UnsetValue)
            {
                TreeViewNode setNode = values[1] as TreeViewNode;

                bool tempIsDirto = false;

                SetCategory setCategory = setNode.Target as SetCategory;
                if (setCategory != null)
                {
                    isActive = IsActive(setCategory);
                    if (setCategory.ActiveSet != null)
                    {
                        tempIsDirto = setCategory.ActiveSet.IsDirty;
                    }
                    else
                    {
                        tempIsDirto = setCategory.IsDirty;
                    }
                }

                string name = setNode.UIName;

                // Reduce mode returns before the active-and-dirty check, so the category's own
                // dirty state has no effect there.
                if (Global.RuntimeInfo.IsReduceShareableSetMode)
                {
                    if (setCategory != null && setCategory.Parent != null 
                        && (setCategory.Parent as Configuration).IsDirty
                        && setCategory.Name == "Root")
                    {
                        return name + "*";
                    }
                    return name;
                }

                if (isActive && tempIsDirto)
                {
                    return name + "*";
                }

                return name;
            }

            // An unset or null node yields an empty string, whereas too few values or a null first
            // value yield null.
            return string.Empty;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// Compares against the active category of the parent Configuration. If that category is
        /// top-level, only the same object matches. Otherwise the loop walks ParentSetCategory
        /// upward from the active category's parent, so only its ancestors match. For example, with
        /// active C under B under A, A and B return true and C returns false.
        /// </summary>
        private static bool IsActive(SetCategory setCategory)
        {
            bool value = false;
            SetCategory activeSC = null;
            Configuration config = setCategory.Parent as Configuration;
            if (config != null)
            {
                activeSC = config.ActiveSetCategory;
            }

            if (activeSC != null)
            {
                if (activeSC.IsTopSet)
                {
                    value = (activeSC == setCategory);
                }
                else
                {
                    SetCategory ancestor = activeSC.ParentSetCategory;
                    while (ancestor != null)
                    {
                        if (ancestor == setCategory)
                        {
                            value = true;
                        }
                        ancestor = ancestor.ParentSetCategory;
                    }
                }
            }

            return value;
        }
    }
}
