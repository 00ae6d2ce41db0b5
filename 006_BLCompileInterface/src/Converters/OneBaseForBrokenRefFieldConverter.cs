namespace BL.Compile.Interface.Converters
{
    using BL.Core.Interface;

    /// <summary> Converter using bus variable as 1 base to fix the corrupt... 
    /// it has the generic code for both 0 and 1 since it simplifies writing using this for others until the bus variable part is fixed </summary>
    public class OneBaseForBrokenRefFieldConverter : OneBaseRefFieldConverter
    {
        /// <summary>   Gets the unpacking reference index, flipped 0 to 1 based. </summary>
        /// <param name="index">    Zero-based index of the.  </param>
        /// <returns>   The unpacking reference index. </returns>
        protected override int GetUnpackingRefIndex(int index)
        {
            // An index of 0 is kept as is, so both 0 and 1 on the wire map to 0.
            if (index != 0)
            {
                // because the BUS is fouled, we are using 1 based ON THE WIRE, but not in BL
                index -= 1;
            }

            return index;
        }
    }
}
