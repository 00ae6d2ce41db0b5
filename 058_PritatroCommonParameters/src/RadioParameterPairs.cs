/*
 * Maps radio parameter types to values; the dictionary starts empty, and each added type gets a
 * null value.
 */
using System.Collections.Generic;

namespace Pritatro.Common.Parameters
{
    public class RadioParameterPairs
    {
        public Dictionary<RadioParameterType, object> RadioParameters { get; set; }

        public RadioParameterPairs()
        {
            this.RadioParameters = new Dictionary<RadioParameterType, object>();
        }

        public void AddRadioParams(RadioParameterType type)
        {
            // Indexer assignment means adding a type twice resets its value to null instead of
            // throwing.
            this.RadioParameters[type] = null;
        }

    }
}
