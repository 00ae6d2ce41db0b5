namespace BL.Compile.Interface.Converters
{
    using BL.Core.Interface;

    /// <summary> Converter using bus variable as 1 base... it has the generic code for both 0 and 1 since it simplifies writing using this for others until the bus variable part is fixed </summary>
    public class OneBaseRefFieldConverter : BLRefFieldConverter
    {
        /// <summary>Gets the packing reference index. </summary>
        /// <param name="rec">  Input record </param>
        /// <returns>   The packing reference index. </returns>
        protected override int GetPackingRefIndex(IRecord rec)
        {
            // Packing sends the record number plus one, so record 0 goes out as 1.
            var recId = 1;
            return rec.RecNum + recId;
        }

        /// <summary>   Gets the unpacking reference index. </summary>
        /// <param name="index">    Zero-based index of the.  </param>
        /// <returns>   The unpacking reference index. </returns>
        protected override int GetUnpackingRefIndex(int index)
        {
            // This reverses the packing offset; an incoming 0 becomes -1.
            return index - 1;
        }
    }
}
