/*
 * An instance wrapper that implements IMnisCISerializer by forwarding every call unchanged to the
 * static MnisCISerializer. This lets the serializer be passed around as an object.
 */
using Pritatro.Common.Communication.Mnis.Responses;

namespace Pritatro.Common.Communication.Mnis.Internals
{
    public class DefaultMnisCISerilizer : IMnisCISerializer
    {
        public byte[] Serialize<T>(T item)
        {
            return MnisCISerializer.Serialize(item);
        }

        public T Deserialize<T>(byte[] bytes)
        {
            return MnisCISerializer.Deserialize<T>(bytes);
        }

        public ResponseBase DeserializeResponse(OpCodeEnum opCode, byte[] messageBytes)
        {           
            return MnisCISerializer.DeserializeResponse(opCode, messageBytes);
        }
    }
}
