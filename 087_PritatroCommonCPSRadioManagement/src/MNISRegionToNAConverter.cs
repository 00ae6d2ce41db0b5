namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///  Converter for MNIS REGION TO N/A 
    /// </summary>
    public class MNISRegionToNAConverter : IMultiValueConverter
    {
        /// <summary>
        ///  Convert for mnis region
        /// </summary>
        /// <param name="values"> The value by the binding source</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The culture</param>
        /// <returns> Return Converted value</returns>
        public Object Convert(Object[] values, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects two bindings in order: the region, then the product family; an unset region
            // shows an empty string.
            if (values[0] == DependencyProperty.UnsetValue)
            {
                return string.Empty;
            }

            bool isNA = false;
            // An unset product family leaves the region text shown; a null family also does, since
            // the nullable compares unequal.
            if (values[1] != DependencyProperty.UnsetValue)
            {
                var productFamily = (ProductFamily?)values[1];
                if (productFamily == ProductFamily.TETRA || productFamily == ProductFamily.DMR || productFamily == ProductFamily.TETRA_TMO)
                {
                    isNA = true;
                }
            }

            if (isNA)
            {
                // This literal is not taken from resources, unlike the NA text in the password
                // converter.
                return "N/A";
            }

            // The region must be a boxed RegionName; a null or other type throws here.
            return ((RegionName)values[0]).ToResourceString();
        }

        /// <summary>
        /// Convert Back 
        /// </summary>
        /// <param name="value"> The value by the binding target</param>
        /// <param name="targetTypes">target type</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The culture</param>
        /// <returns> Return Converted value</returns>
        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Hands back the target value as a single-element array, even though two sources are
            // bound.
            return new [] { value };
        }
    }
}
