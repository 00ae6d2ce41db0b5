/*
 * Shared static strings for file cryptography; FileEncryptor encodes the key and IV as ASCII bytes
 * for DES.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement;

internal abstract class FileCryptographyConstants
{
    internal static readonly string ConfigCryptoKey = "CHANGEME";
    internal static readonly string ConfigCryptoVI = "CHANGEIV";
    internal static readonly string ConfigCryptoAesInput = "000000";
}
