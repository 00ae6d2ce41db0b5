namespace Pritatro.Common.Communication.TetraSecurity
{
    /// <summary>
    /// Encrypts and decrypts buffers with a key and IV.
    /// </summary>
    internal interface ISecure
    {
        void EncryptFile(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV);

        void EncryptFile_Old(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV);

        void DecryptFile(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV);

        void DecryptFile_Old(byte[] bufferIn, ref byte[] bufferOut, byte[] key, byte[] IV);
    }
}
