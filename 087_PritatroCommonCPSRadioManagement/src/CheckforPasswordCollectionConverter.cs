namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows;
    using System.Collections.Generic;
    using System.Windows.Data;
    using System.Collections.ObjectModel;
    using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    using Pritatro.CommonCPS.ResourceRepository;

    /// <summary>
    ///  CheckforPasswordCollectionConverter Converter
    /// </summary>
    public class CheckforPasswordCollectionConverter : IMultiValueConverter
    {
        /// <summary>
        ///  Convert Method for converter  
        /// </summary>
        /// <param name="value">The value produces by binding source</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The culture</param>
        /// <returns> Will return collection for all password policies except none</returns>
        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects three bindings in order: the policy collection, the region, and the
            // dynamic-check flag.
            List<string> passwordPolicyCollection = new List<string>();
            try
            {
                ObservableCollection<PCRPasswordPolicy> passwordPolicy = value[0] as ObservableCollection<PCRPasswordPolicy>;
                // A source that is not an ObservableCollection of PCRPasswordPolicy gives an empty
                // list.
                if (passwordPolicy == null)
                {
                    return passwordPolicyCollection;
                }
                // If the region or flag is unset or of another type the cast throws, and the catch
                // below returns whatever was built so far.
                RegionName regionName = (RegionName)value[1];
                bool chkDynamically = (bool)value[2];

                foreach (var policy in passwordPolicy)
                {
                    // The None policy is left out for the China region or when checking
                    // dynamically; otherwise every policy is listed in source order.
                    if ((regionName == RegionName.CHINA | chkDynamically) && (policy == PCRPasswordPolicy.None))
                    {
                        continue;
                    }
                    passwordPolicyCollection.Add(policy.ToResourceString());
                }

                return passwordPolicyCollection;
            }
            catch (System.Exception)
            {
                // Any failure during the loop returns the labels added before the failure, not an
                // empty list.
                return passwordPolicyCollection;
            }
        }

        /// <summary>
        ///  Convert Back
        /// </summary>
        /// <param name="value">The value produces by binding source</param>
        /// <param name="targetTypes"> target type</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The culture</param>
        /// <returns> Return back the value</returns>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
