/*
 * Turns an ObservableCollection of RegionName into a new list of their resource strings for
 * display. The conversion is one-way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    public class RegionCollectionConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // The list is created before the try, so every exit path, including the catch, returns
            // a list rather than null.
            var resultList = new List<string>();
            try
            {
                ObservableCollection<RegionName> regionList = value as ObservableCollection<RegionName>;
                // Any value that is not an ObservableCollection<RegionName>, including null,
                // yields an empty list.
                if (regionList == null)
                {
                    return resultList;
                }
                foreach (var r in regionList)
                {
                    resultList.Add(r.ToResourceString());
                }

                return resultList;
            }
            catch (Exception)
            {
                // If a conversion throws partway through, the strings added so far are returned.
                // For example, the first two names come back if the third of five regions fails.
                return resultList;
            }
            
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
