namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of Decode Status List field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DecoderStatusListItemsSet
    {
        /// <summary>
        /// Name and Status form one decoder status entry.
        /// </summary>
        public const string Name = @"S5DECSTSLDLL_5TSTSA";

        public const string Status = @"S5DECSTSLDLL_5TSTSNUM";
    }
}
