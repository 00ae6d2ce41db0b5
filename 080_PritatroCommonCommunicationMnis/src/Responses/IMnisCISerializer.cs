using Pritatro.Common.Communication.Mnis.Internals;

namespace Pritatro.Common.Communication.Mnis.Responses
{
    /// <summary>
    /// Reads and writes control interface messages (without their two-byte length).
    /// </summary>
    public interface IMnisCISerializer
    {
        byte[] Serialize<T>(T item);

        T Deserialize<T>(byte[] bytes);

        ResponseBase DeserializeResponse(OpCodeEnum opCode, byte[] messageBytes);
    }
}
