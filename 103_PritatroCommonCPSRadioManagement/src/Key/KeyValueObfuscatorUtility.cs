using System;
using Pritatro.CommonCPS.RadioManagement.UIModels.Key;
using Pritatro.CommonCPS.Server.EntityModel;

namespace CommonUtility.Key
{
    /// <summary>
    /// A stored key value is never shown: its mask is eight asterisks ("********" stands for the
    /// current value, and the edit commands keep the stored value while the mask holds '*'). Text
    /// the user types into the mask becomes the new key value.
    /// </summary>
    public class KeyValueObfuscatorUtility : IKeyValueObfuscatorUtility
    {
        public const string HiddenValueMask = "********";

        /// <summary>
        /// A stored key (one with a uuid) or a key holding a value is masked; a new empty key has
        /// an empty mask.
        /// </summary>
        public string InitKeyValueMask(MatrixKey key)
        {
            bool hasValue = key.Uuid != Guid.Empty || !string.IsNullOrEmpty(key.GetValue()?.ToString());
            return hasValue ? HiddenValueMask : string.Empty;
        }

        /// <summary>
        /// A copy of a key does not carry the value, only the mask: a key that had a value or a
        /// mask gets the hidden mask.
        /// </summary>
        public string InitKeyValueMask(IKeyValueObfuscation key)
        {
            return string.IsNullOrEmpty(key.KeyValue) && string.IsNullOrEmpty(key.KeyValueMask) ? string.Empty : HiddenValueMask;
        }

        public void SetKeyValueMask(IKeyValueObfuscation key, string mask, Func<string, string> storeMask)
        {
            mask = mask ?? string.Empty;
            if (mask == key.KeyValueMask)
            {
                return;
            }
            if (!mask.Contains("*"))
            {
                key.KeyValue = mask;
            }
            storeMask(mask);
            key.RaisePropertyChanged(nameof(key.KeyValueMask));
        }

        /// <summary>
        /// The value is acceptable when it has no error, or when it is still hidden behind the mask.
        /// </summary>
        public bool CanEditKeyValueValidator(string keyValueError, string keyValueMask)
        {
            return string.IsNullOrEmpty(keyValueError) || (keyValueMask ?? string.Empty).Contains(HiddenValueMask);
        }
    }
}
