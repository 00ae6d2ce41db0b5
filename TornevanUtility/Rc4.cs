namespace TornevanUtility
{
    /// <summary>
    /// The RC4 stream cipher. Encrypting the cipher text with the same key gives the plain text
    /// back, so one method serves both ways.
    /// </summary>
    public static class Rc4
    {
        public static byte[] Encrypt(byte[] key, byte[] data)
        {
            byte[] s = new byte[256];
            for (int i = 0; i < s.Length; i++)
            {
                s[i] = (byte)i;
            }

            for (int i = 0, j = 0; i < s.Length; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 0xFF;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }

            byte[] result = new byte[data.Length];
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) & 0xFF;
                j = (j + s[i]) & 0xFF;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
                result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 0xFF]);
            }

            return result;
        }
    }
}
