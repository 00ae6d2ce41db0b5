namespace Pritatro.Common.Communication.Mnis.Interfaces
{
    /// <summary>
    /// A field that writes its own wire layout.
    /// </summary>
    public interface IByteArraySerializable
    {
        byte[] ToByteArray();
    }
}
