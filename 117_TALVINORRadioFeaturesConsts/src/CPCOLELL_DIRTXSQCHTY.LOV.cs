namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing lovs used for configuring the behaviour of the CSQ
    /// or calls upon entry to the channel, the target button is not currently held.
    /// </summary>
    [Serializable]
    static public class CPCOLELL_DIRTXSQCHTY_Lov
    {
        
        /// <summary>
        /// Codes run from 0 to 3 in declaration order, and INVALID takes code 1 between the other
        /// entries.
        /// </summary>
        public readonly static KeyValuePair<string, int?> CSQ = new KeyValuePair<string, int?>("CSQ", 0);

        /// <summary>
        /// INVALID still owns code 1, so adding an entry here must not reuse 1.
        /// </summary>
        public readonly static KeyValuePair<string, int?> INVALID = new KeyValuePair<string, int?>("INVALID", 1);

        public readonly static KeyValuePair<string, int?> TPL = new KeyValuePair<string, int?>("TPL", 2);

        public readonly static KeyValuePair<string, int?> DPL = new KeyValuePair<string, int?>("DPL", 3);
    }
}
