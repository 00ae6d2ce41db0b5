/*
 * Edits an OTAP key whose value is stored as a nullable long but edited as hex text. The entered
 * text is cached in _keyValueStr. Valid hex of one to ten digits is parsed into the entity, and
 * blank text clears the value. Any other input drops the cache, so the next read rebuilds the text
 * from the stored number. KeyID maps to the entity Id, and Compare matches keys case-sensitively
 * on comments, id, alias and value.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class OTAPKey : KeyValueProxy
    {
        public OTAPKey()
            : base(new MatrixOTAPKey())
        {
        }

        public OTAPKey(MatrixOTAPKey rawData)
            : base(rawData)
        {
        }

        public OTAPKey(OTAPKey otapKey)
            : base(new MatrixOTAPKey(), otapKey)
        { }

        /// <summary>
        /// Replaces the base auto-property so the id lives in the MatrixOTAPKey entity's Id.
        /// </summary>
        public override int KeyID
        {
            get
            {
                return MatrixOTAPKeyEntity.Id;
            }
            set
            {
                if (value == MatrixOTAPKeyEntity.Id)
                {
                    return;
                }
                MatrixOTAPKeyEntity.Id = value;
                RaisePropertyChanged("KeyID");
            }
        }

        public bool IsKeyIDEditable { get; set; }
        public string KeyIDError { get; set; }

        /// <summary>
        /// Null when the wrapped entity is not a MatrixOTAPKey, so members using it need an OTAP
        /// entity.
        /// </summary>
        private MatrixOTAPKey MatrixOTAPKeyEntity
        {
            get { return SummaryEntity as MatrixOTAPKey; }
        }

        public override string this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
                    // KeyID and KeyValue go through Validate with their stored error text. Alias
                    // returns its error text as is, and KeyValueMask defers to
                    // VerifyKeyValueAndMask.
                    case "KeyID":
                        if (!Validate(KeyIDError))
                        {
                            return Error;
                        }
                        break;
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
            var oldOTAPKey = oldKeyBase as OTAPKey;

            if (oldOTAPKey == null) { return false; }

            // Ordinal comparison makes this match case-sensitive, and the ids must also be equal.
            if (string.Equals(Comments, oldOTAPKey.Comments, StringComparison.Ordinal) 
                && KeyID == oldOTAPKey.KeyID 
                && string.Equals(Alias, oldOTAPKey.Alias,StringComparison.Ordinal) 
                && string.Equals(KeyValue, oldOTAPKey.KeyValue, StringComparison.Ordinal)) { 
                return true; 
            }
            return false;
        }

        private string _keyValueStr;
        protected override string GetKeyValueStr()
        {
            // The text is built once from the stored number and reused until the cache is reset.
            // For example, 6699 becomes "1A2B", and no stored value gives "".
            if (_keyValueStr == null)
            {
                _keyValueStr = MatrixOTAPKeyEntity.Value.HasValue ? MatrixOTAPKeyEntity.Value.Value.ToString("X", CultureInfo.CurrentCulture).ToUpper() : string.Empty;
            }
            return _keyValueStr;
        }

        protected override void SetKeyValueStr(string keyValue)
        {
            if (_keyValueStr != keyValue)
            {
                // The cached text keeps what the user typed, in upper case; invalid text is dropped
                // again below, so the stored value shows.
                _keyValueStr = keyValue == null ? null : keyValue.ToUpper();
            }

            // Blank input clears the stored value and notifies only if a value existed.
            if (string.IsNullOrWhiteSpace(keyValue))
            {
                if (MatrixOTAPKeyEntity.Value.HasValue)
                {
                    MatrixOTAPKeyEntity.Value = null;
                    RaisePropertyChanged("KeyValue");
                }
            }
            else if (KeyValueContainsCorrectCharacters(keyValue))
            {
                // Parses as base 16: "1a2b" stores 6699 while the cache keeps "1A2B". A stored
                // null always differs from the parsed number, so the first valid entry always
                // notifies.
                long newKeyValue = Convert.ToInt64(keyValue, 16);
                if (newKeyValue != MatrixOTAPKeyEntity.Value)
                {
                    MatrixOTAPKeyEntity.Value = newKeyValue;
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

        //OTAP Key value can be up to a 10 digit Hexadecimal value
        private bool KeyValueContainsCorrectCharacters(string keyValue)
        {
            // The two character classes together allow one to ten hex digits, so "FFFFFFFFFF"
            // passes and eleven digits fail. The largest ten-digit value, 1099511627775, fits well
            // inside a long.
            return Regex.IsMatch(keyValue, @"^[a-fA-F0-9]{1,9}[a-fA-F0-9]{0,1}$");
        }
    }
}
