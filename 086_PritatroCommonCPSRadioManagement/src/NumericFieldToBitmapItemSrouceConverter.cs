using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Convert the value of a numeric field to the data model source of BitmapItem
    /// that is defined in the BitmapItem section of the provider file.
    /// </summary>
    class NumericFieldToBitmapItemSrouceConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.
        /// </summary>
        /// <param name="values">The array of values that the source bindings in the <see cref="T:System.Windows.Data.MultiBinding" /> produces. The value <see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the source binding has no value to provide for conversion.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // An unset source or a NullField yields no items at all, not a row of zeros.
            if (values[0] == DependencyProperty.UnsetValue || values[0] is NullField)
            {
                return null;
            }

            // The value is read as a 32-bit int. A negative value turns into its 32-digit
            // two's-complement form below.
            int intValue = System.Convert.ToInt32(values[0], CultureInfo.CurrentCulture);
            // values[1] must be a boxed int giving the number of cells to show.
            int columns = (int)values[1];

            ObservableCollection<ValuePair> collection = new ObservableCollection<ValuePair>();
            string binaryString = System.Convert.ToString(intValue, 2);

            char[] itemsArray = binaryString.ToCharArray();
            // Reversed so that position 0 holds the least significant bit. Example: 6 is "110",
            // reversed "011". With 5 columns the cells read 0,1,1,0,0 at Index 1 to 5.
            Array.Reverse(itemsArray);
            binaryString = new string(itemsArray);

            // Bits beyond the column count are dropped. Missing high bits are padded with '0'.
            // Index is 1-based.
            for (int i = 0; i < columns; i++)
            {
                if (i < binaryString.Length)
                {
                    collection.Add(new ValuePair { Index = i + 1, Value = binaryString[i] });
                }
                else
                {
                    collection.Add(new ValuePair { Index = i + 1, Value = '0' });
                }
            }

            return collection;
        }

        /// <summary>
        /// Method is not supported.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The target types.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Nothing; the method always throws since it is not supported.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Wrapper class for each cell, the character and the index of the current cell
        /// </summary>
        public class ValuePair : UIModelBase
        {
            /// <summary>
            /// Backing Field for value pair's index
            /// </summary>
            private int _index;

            /// <summary>
            /// Gets and sets the value pairs's index in the serialized string
            /// </summary>
            public int Index
            {
                get { return _index; }
                set { if (_index != value) { _index = value; if (!IsLoading) { RaisePropertyChanged("Index"); } } }
            }

            /// <summary>
            /// Backing Field for value pair's value
            /// </summary>
            private char _value;

            /// <summary>
            /// Gets and sets the value of the value pair
            /// </summary>
            public char Value
            {
                get { return _value; }
                set { if (_value != value) { _value = value; if (!IsLoading) { RaisePropertyChanged("Value"); } } }
            }
        }
    }
}
