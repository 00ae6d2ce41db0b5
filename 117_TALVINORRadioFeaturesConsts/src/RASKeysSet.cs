/*
 * Holds the alias key and the value key for RAS key entries.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    [Serializable]
    public static class RASKeysSet
    {
        public const string KeyAlias = "RASDATA_RASALIAS";
        public const string KeyValue = "RASDATA_RASKEY";
    }
}
