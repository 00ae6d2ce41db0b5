/*
 * Picks the label for the add-copy action from a SetCategory. A top set gets the plural
 * "RMC_Action_AddCopies" only in reduce-shareable-set mode and the singular otherwise. Any other
 * category gets the plural, and a value that isn't a SetCategory gets the singular.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Resources = Pritatro.CommonCPS.ResourceRepository.Resources;
 
namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    [DebuggerStepThrough]
    internal class SetCategoryAddSetCopiesToResourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SetCategory setCategory = value as SetCategory;
            if (setCategory != null)
            {
                if(setCategory.IsTopSet)
                {
                    // Strings come from Resources.Culture, not from the converter's culture
                    // argument.
                    return RuntimeInfo.IsReduceShareableSetMode ? Resources.ResourceManager.GetString("RMC_Action_AddCopies", Resources.Culture) : Resources.ResourceManager.GetString("RMC_Action_AddCopy", Resources.Culture);
                }
                return Resources.ResourceManager.GetString("RMC_Action_AddCopies", Resources.Culture);
            }
            return Resources.ResourceManager.GetString("RMC_Action_AddCopy", Resources.Culture);
        }
 
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
