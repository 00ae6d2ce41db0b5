namespace TALVINOR.RadioFeatures.Consts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Object representing ows to be used for ucl item package
    /// </summary>
    [Serializable]
    static public class PGK_UCLITEM_Lov
    {
        /// <summary>
        /// Entries hold a display name and a nullable code; NONE carries code 0.
        /// </summary>
        public readonly static KeyValuePair<string, int?> NONE = new KeyValuePair<string, int?>("NONE", 0);

        /// <summary>
        /// USERDEFINED has a null code, so readers of Value must handle null rather than assume a
        /// number.
        /// </summary>
        public readonly static KeyValuePair<string, int?> USERDEFINED = new KeyValuePair<string, int?>("USERDEFINED", null);
    }

}
