/*
 * Maps product family values to zero-based ComboBox indexes and back, placing the eleven families
 * here in a fixed order from XPR7000 at 0 to IonSmartbase at 10. Convert and ConvertBack are
 * mirror tables: adding or moving a family means changing a case in both with the same index. An
 * index only selects the right item when the ComboBox lists families in this same order.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.Converters
{
    /// <summary>
    /// Product Family values in GV and Int values in UI ComboBox Converter class. 
    /// </summary>
    public class ProductFamilyToIntConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts GV Product Family Value to Int Value.
        /// </summary>   
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value is unboxed as an int, so a null value throws. Example:
            // ProductFamily.APX7000 gives index 5, and index 5 in ConvertBack gives APX7000 again.
            switch ((int)value)
            {
                case (int)ProductFamily.XPR7000:
                    return 0;
                case (int)ProductFamily.XPR3000:
                    return 1;
                case (int)ProductFamily.APX4000:
                    return 2;
                case (int)ProductFamily.APX4000Z:
                    return 3;
                case (int)ProductFamily.APX4000_700:
                    return 4;
                case (int)ProductFamily.APX7000:
                    return 5;
                case (int)ProductFamily.CDMWaveT5:
                    return 6;
                case (int)ProductFamily.APX7500:
                    return 7;
                case (int)ProductFamily.APX6000:
                    return 8;
                case (int)ProductFamily.APX6500:
                    return 9;
                case (int)ProductFamily.IonSmartbase:
                    return 10;
                default:
                    // Any family not in the table throws instead of falling back to some index.
                    throw new NotImplementedException("error");
            }
        }

        /// <summary>
        /// Converts Int Value to GV Product Family Value.
        /// </summary>   
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert returns a boxed int, but ConvertBack returns a ProductFamily enum value
            // rather than an int.
            switch ((int)value)
            {
                case 0:
                    return ProductFamily.XPR7000;
                case 1:
                    return ProductFamily.XPR3000;
                case 2:
                    return ProductFamily.APX4000;
                case 3:
                    return ProductFamily.APX4000Z;
                case 4:
                    return ProductFamily.APX4000_700;
                case 5:
                    return ProductFamily.APX7000;
                case 6:
                    return ProductFamily.CDMWaveT5;
                case 7:
                    return ProductFamily.APX7500;
                case 8:
                    return ProductFamily.APX6000;
                case 9:
                    return ProductFamily.APX6500;
                case 10:
                    return ProductFamily.IonSmartbase;
                default:
                    // An index outside 0 to 10, such as -1, reaches this case and throws.
                    throw new NotImplementedException("error");
            }
        }

        #endregion
    }
}
