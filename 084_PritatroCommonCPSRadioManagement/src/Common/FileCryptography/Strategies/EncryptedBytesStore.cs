using System;
using System.Collections.Concurrent;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.FileCryptography.Strategies
{
    /// <summary>
    /// To pass encrypted bytes to ValidateDecryption fun
    /// without disturbing command framework ("data cannot be serialized").
    /// </summary>
    internal static class EncryptedBytesStore
    {
        /// <summary>
        /// Each Add gets a fresh Guid, so callers only pass the id. Entries stay until Remove is
        /// called, so every Add needs a matching Remove.
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, byte[]> _data
            = new();

        /// <summary>
        /// Get the encrypted bytes for later validation.
        /// </summary>
        public static byte[] GetData(Guid id)
        {
            // An unknown id returns null.
            _data.TryGetValue(id, out byte[] encryptedBytes);
            return encryptedBytes;
        }

        /// <summary>
        /// Adds the encrypted bytes.
        /// </summary>
        public static Guid Add(byte[] encryptedBytes)
        {
            var id = Guid.NewGuid();
            _data[id] = encryptedBytes;
            return id;
        }

        /// <summary>
        /// Removes the specified data.
        /// </summary>
        public static void Remove(Guid guid)
        {
            _data.TryRemove(guid, out _);
        }
    }
}
