using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// Gives the local pre-shared key store of this program (CPS or CPS Lite).
    /// </summary>
    public interface IEltazoHandlerProvider
    {
        LocalPreSharedKeyStore Instance { get; }
    }

    public class EltazoHandlerProvider : IEltazoHandlerProvider
    {
        public EltazoHandlerProvider(bool isCpsLite)
        {
            Instance = new LocalPreSharedKeyStore(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                isCpsLite ? @"Pritatro\CPS 2.0 Lite\Keys\PreSharedKeys.dat" : @"Pritatro\CPS 2.0\Keys\PreSharedKeys.dat"));
        }

        public LocalPreSharedKeyStore Instance { get; }
    }

    /// <summary>
    /// The pre-shared keys kept on this computer, in one file protected for the current user.
    /// Every call reads the file again, so stores of the same file see each other's changes.
    /// </summary>
    public class LocalPreSharedKeyStore
    {
        private readonly string filePath;
        private readonly DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(List<LocalPreSharedKey>));

        public LocalPreSharedKeyStore(string filePath)
        {
            this.filePath = filePath;
        }

        public List<LocalPreSharedKey> GetKeys()
        {
            if (!File.Exists(filePath))
            {
                return new List<LocalPreSharedKey>();
            }

            var data = ProtectedData.Unprotect(File.ReadAllBytes(filePath), null, DataProtectionScope.CurrentUser);
            using (var stream = new MemoryStream(data))
            {
                return (List<LocalPreSharedKey>)serializer.ReadObject(stream);
            }
        }

        public void AddKey(string id, string key, string guid)
        {
            var keys = GetKeys();
            keys.Add(new LocalPreSharedKey { Id = id, Key = key, Guid = guid });
            Save(keys);
        }

        /// <summary>Returns false when no key has this guid.</summary>
        public bool DeleteKey(string guid)
        {
            var keys = GetKeys();
            if (keys.RemoveAll(k => k.Guid == guid) == 0)
            {
                return false;
            }

            Save(keys);
            return true;
        }

        /// <summary>
        /// Sets one field ("Id", "Name" or "Alias" sets the alias, "Key" or "KeyValue" the value) of the key with this
        /// guid; a field the store does not hold (such as "Comment") leaves the key as it is.
        /// Returns the key, or null when no key has this guid.
        /// </summary>
        public LocalPreSharedKey UpdateKey(string guid, string value, string fieldName)
        {
            var keys = GetKeys();
            var key = keys.FirstOrDefault(k => k.Guid == guid);
            if (key == null)
            {
                return null;
            }

            switch (fieldName)
            {
                case "Id":
                case "Name":
                case "Alias":
                    key.Id = value;
                    break;
                case "Key":
                case "KeyValue":
                    key.Key = value;
                    break;
                default:
                    return key;
            }

            Save(keys);
            return key;
        }

        private void Save(List<LocalPreSharedKey> keys)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, keys);
                File.WriteAllBytes(filePath, ProtectedData.Protect(stream.ToArray(), null, DataProtectionScope.CurrentUser));
            }
        }
    }
}
