/*
 * A long-valued field that also exposes its value as an int.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;

namespace BL.Compile.Definitions.CPElement
{
    public class CPIntField : CPField<long>, ICPIntField
    {
        public int IntValue
        {
            get
            {
                // Values outside the int range throw OverflowException; a null value gives 0.
                return Convert.ToInt32(this.CPValue, CultureInfo.InvariantCulture);
            }
        }
    }
}
