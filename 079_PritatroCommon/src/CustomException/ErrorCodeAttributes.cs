/*
 * Defines two data-contract error-code enums: one numbered in steps of five from 30000 and the
 * other from 40000.
 */
namespace Pritatro.Common.CustomException
{
    [System.Runtime.Serialization.DataContract]
    public enum CruncherErrorCode
    {
        /// <summary>
        /// Only members marked EnumMember are part of the data contract, and None is not one of
        /// them.
        /// </summary>
        None = 0,

        [System.Runtime.Serialization.EnumMember]
        CruncherUnknownException = 30000,
        [System.Runtime.Serialization.EnumMember]
        CruncherWorkObjectCreatedFailed = 30005,
        [System.Runtime.Serialization.EnumMember]
        CruncherCpsWasDeleted = 30010,
        [System.Runtime.Serialization.EnumMember]
        CruncherFolderWasDeleted = 30015,
        [System.Runtime.Serialization.EnumMember]
        CruncherCpsCrashed = 30020,
        [System.Runtime.Serialization.EnumMember]
        CruncherCodeplugWasDeleted = 30025,
    }

    [System.Runtime.Serialization.DataContract]
    public enum ProxyErrorCode
    {
        None = 0,

        [System.Runtime.Serialization.EnumMember]
        ProxyUnknownException = 40000,
        [System.Runtime.Serialization.EnumMember]
        ProxyValidationFailed = 40005,
    }
}
