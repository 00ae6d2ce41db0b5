namespace Pritatro.Common.Communication.Mnis.Internals
{
    /// <summary>
    /// The first byte of every MNIS control interface message, after its two-byte length.
    /// </summary>
    public enum OpCodeEnum : byte
    {
        VersionQueryRequest,
        VersionQueryResponse,
        SetOptionsRequest,
        SetOptionsResponse,
        KeepAliveRequest,
        KeepAliveResponse,
        DataTXRequest,
        DataTXResponse,
        DataRXNotification
    }
}
