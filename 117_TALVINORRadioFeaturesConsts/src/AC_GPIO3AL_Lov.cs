using System;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This contains the Active Level states for the AC - GPIO 3 Expander.
    /// </summary>
    [Serializable()]
    public static class AC_GPIO3AL_Lov
    {
        /// <summary>
        /// LOW
        /// </summary>
        public static readonly KeyValuePair<string, int?> LOW = new KeyValuePair<string, int?>("LOW", 0);
        
        /// <summary>
        /// HIGH
        /// </summary>
        public static readonly KeyValuePair<string, int?> HIGH = new KeyValuePair<string, int?>("HIGH", 1);
    }
}
