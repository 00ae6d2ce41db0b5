/*
 * Lists the outcomes of an MNIS connection test; None is the default value, zero.
 */
namespace Pritatro.Common.Communication.Component.Mnis.Enums
{
    public enum MnisTestConnectionResult
    {
        None,
        Success,
        ConnectionFailed,
        ConnectionCouldNotBeOpened,
        NoResponseToRequest,
        NotSupportedMnisVersion
    }
}
