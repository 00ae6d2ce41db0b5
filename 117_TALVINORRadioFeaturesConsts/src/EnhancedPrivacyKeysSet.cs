/*
 * Holds three string constants for a key's ID, alias and value.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts;

[Serializable()]
public static class EnhancedPrivacyKeysSet
{
    public const string KeyID = "ENHPRI_PKEYID";
    public const string KeyAlias = "ENHPRI_PKEYALIAS";
    public const string KeyValue = "ENHPRI_PKEY";
}
