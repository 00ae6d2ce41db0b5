/*
 * Edits a privacy key that is stored as a nullable long and shown as upper-case hex text, cached
 * in _keyValueStr between reads. Setting the text parses one to ten hex digits into the entity and
 * clears the value on blank input. For any other input it drops the cache, so the stored value
 * reappears. Unlike OTAPKey, Compare ignores case on comments, alias and value text.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class PrivacyKey : KeyValueProxy
    {
        public PrivacyKey()
            : base(new MatrixPrivacyKey())
        {
        }

        public PrivacyKey(MatrixPrivacyKey rawData)
            : base(rawData)
        {
        }

        public PrivacyKey(PrivacyKey pKey)
            : base(new MatrixPrivacyKey(), pKey)
        { }

        /// <summary>
        /// Stores the id in the MatrixPrivacyKey entity's Id instead of the base auto-property, and
        /// notifies only on change.
        /// </summary>
        public override int KeyID
        {
            get
            {
                return MatrixPrivacyKeyEntity.Id;
            }
            set
            {
                if (value == MatrixPrivacyKeyEntity.Id)
                {
                    return;
                }
                MatrixPrivacyKeyEntity.Id = value;
                RaisePropertyChanged("KeyID");
            }
        }
        public bool IsKeyIDEditable { get; set; }
        public string KeyIDError { get; set; }

        /// <summary>
        /// Null when the wrapped entity is another key type.
        /// </summary>
        private MatrixPrivacyKey MatrixPrivacyKeyEntity
        {
            get { return SummaryEntity as MatrixPrivacyKey; }
        }

        public override string this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
                    case "KeyID":
                        if (!Validate(KeyIDError))
                        {
                            return Error;
                        }
                        break;
                    // The alias error text is returned directly, without going through Validate.
                    case "Alias":
                        return KeyAliasError;
                    case "KeyValue":
                        if (!Validate(KeyValueError))
                        {
                            return Error;
                        }
                        break;
                    case "KeyValueMask":
                        return VerifyKeyValueAndMask();
                    default:
                        return String.Empty;
                }
                return string.Empty;
            }
        }

        public override void CleanErrors()
        {
            base.CleanErrors();
            KeyIDError = string.Empty;
            KeyValueError = string.Empty;
        }

        public override bool Compare(KeyBase oldKeyBase)
        {
            var oldOTAPKey = oldKeyBase as PrivacyKey;

            if (oldOTAPKey == null) { return false; }

            // The match is case-insensitive, so values or aliases "ab" and "AB" count as equal;
            // KeyID must also be equal.
            if (string.Equals(Comments, oldOTAPKey.Comments, StringComparison.OrdinalIgnoreCase) 
                && KeyID == oldOTAPKey.KeyID 
                && string.Equals(Alias, oldOTAPKey.Alias,StringComparison.OrdinalIgnoreCase) 
                && string.Equals(KeyValue, oldOTAPKey.KeyValue, StringComparison.OrdinalIgnoreCase)) { 
                return true; 
            }
            return false;
        }

        private string _keyValueStr;
        protected override string GetKeyValueStr()
        {
            // Built once per cache reset from the stored number: 255 gives "FF", and no stored
            // value gives "".
            if (_keyValueStr == null)
            {
                _keyValueStr = MatrixPrivacyKeyEntity.Value.HasValue ? MatrixPrivacyKeyEntity.Value.Value.ToString("X", CultureInfo.CurrentCulture).ToUpper() : string.Empty;
            }
            return _keyValueStr;
        }

        protected override void SetKeyValueStr(string keyValue)
        {
            if (_keyValueStr != keyValue)
            {
                // The cache holds the typed text in upper case, so "ff" reads back as "FF" once
                // set.
                _keyValueStr = keyValue == null ? null : keyValue.ToUpper();
            }

            // Null or whitespace input clears the value, and notifies only when a value was
            // stored.
            if (string.IsNullOrWhiteSpace(keyValue))
            {
                if (MatrixPrivacyKeyEntity.Value.HasValue)
                {
                    MatrixPrivacyKeyEntity.Value = null;
                    RaisePropertyChanged("KeyValue");
                }
            }
            else if (KeyValueContainsCorrectCharacters(keyValue))
            {
                // "ff" parses to 255; if that equals the stored value, no notification is raised.
                long newKeyValue = Convert.ToInt64(keyValue, 16);
                if (newKeyValue != MatrixPrivacyKeyEntity.Value)
                {
                    MatrixPrivacyKeyEntity.Value = newKeyValue;
                    RaisePropertyChanged("KeyValue");
                }
            }
            else
            {
                //Don't update the key value with the invalid input, revert it to original value
                _keyValueStr = null;
                RaisePropertyChanged("KeyValue");
            }
        }

        private bool KeyValueContainsCorrectCharacters(string keyValue)
        {
            // Accepts 1 to 10 hex digits of either case. Empty text, signs, spaces and a "0x"
            // prefix all fail.
            return Regex.IsMatch(keyValue, @"^[a-fA-F0-9]{1,10}$");
        }
    }
}
