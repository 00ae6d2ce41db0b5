namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Derived Keys field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3DerivedKeySet
    {
        /// <summary>
        /// The alias and key values form one derived key entry. Both are read from the same table
        /// row.
        /// </summary>
        public const string Alias = @"DERIVEDKEY_DERIVEDKEYALIAS";

        public const string DerivedKey = @"DERIVEDKEY_DERIVEDKEY";
    }
}
