/*
 * Shows a PreferLevel as its localized resource string through ToResourceString. It maps the four
 * preferred-level resource strings back to Prefer1 through Prefer4.
 */
using System;
using System.Windows.Data;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    public class PreferenceLevelToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is cast directly, so the source must be a boxed PreferLevel.
            return ((PreferLevel)value).ToResourceString();
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var target = value as string;
            // string.Equals compares ordinally and case-sensitively against the current resource
            // text, so only an exact match of the displayed string selects a level.
            if(target.Equals(Resources.RMC_Model_SiteList_PreferredLevel1))
            {
                return PreferLevel.Prefer1;
            }
            if (target.Equals(Resources.RMC_Model_SiteList_PreferredLevel2))
            {
                return PreferLevel.Prefer2;
            }
            if (target.Equals(Resources.RMC_Model_SiteList_PreferredLevel3))
            {
                return PreferLevel.Prefer3;
            }
            if (target.Equals(Resources.RMC_Model_SiteList_PreferredLevel4))
            {
                return PreferLevel.Prefer4;
            }
            // Text that matches none of the four resource strings falls back to Prefer2.
            return PreferLevel.Prefer2;
        }

        #endregion
    }
}
