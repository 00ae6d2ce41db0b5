namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of Decode Definition field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DecoderDefinitionSelectionsSet
    {
        /// <summary>
        /// This value matches its member name and carries no table prefix.
        /// </summary>
        public const string DecoderDefinitionReference = @"DecoderDefinitionReference";
    }
}
