/*
 * Picks one of two strings from the binding parameter, depending on whether the bound product
 * family is in a listed set; converting back is unsupported.
 */
namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    public class ProductFamilyToHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter must not be null and takes the form "families?match:other"; anything
            // that does not split into exactly two parts at '?' yields 0.
            var para = parameter.ToString().Split(new[] { '?' });
            if (para == null || para.Length != 2)
            {
                return 0;
            }
          
            // The list and the value are both upper-cased, so "x1;X2?30:0" with the value "x1"
            // returns the string "30", and with "Y" it returns "0".
            var productFamilyStrList = para[0].ToUpper(CultureInfo.CurrentCulture).Split(new[] { ';' });

            var arrayPara = para[1].Split(new[] { ':' });
            //must be Show:Hide

            if (productFamilyStrList.Contains(value.ToString().ToUpper(CultureInfo.CurrentCulture)))
                return arrayPara[0];

            return arrayPara[1];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
