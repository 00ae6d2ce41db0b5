/*
 * Edits a symmetric key whose value is stored as text in a MatrixSymmetricKey entity and
 * upper-cased whenever it is set. KeyID maps to the entity Id. Validation follows the same pattern
 * as OTAPKey and PrivacyKey. Compare ignores case but requires equal ids.
 */
using System;
using System.Globalization;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SymmetricKey : KeyValueProxy
    {

        public SymmetricKey() : base(new MatrixSymmetricKey())
        {
        }

        public SymmetricKey(MatrixSymmetricKey rawData) : base(rawData)
        {
        }

        public SymmetricKey(SymmetricKey key)
            : base(new MatrixSymmetricKey(), key)
        { }


        /// <summary>
        /// Keeps the id in the entity's Id and notifies only when it changes.
        /// </summary>
        public override int KeyID {
            get
            {
                return MatrixSymmetricKeyEntity.Id ;
            } 
            set
            {
                    if (value == MatrixSymmetricKeyEntity.Id)
                    {
                        return;
                    }
                    MatrixSymmetricKeyEntity.Id = value;
                    RaisePropertyChanged("KeyID");
            }
        }

        protected override string GetKeyValueStr()
        {
            // Returns the stored text as is, with no cache.
            return (MatrixSymmetricKeyEntity.Value);
        }

        protected override void SetKeyValueStr(string keyValue)
        {
            // Null or empty input is stored as "", and all text is upper-cased with the current
            // culture, so "a1b2" becomes "A1B2".
            string originalValue = string.IsNullOrEmpty(keyValue) ? string.Empty : keyValue;
            MatrixSymmetricKeyEntity.Value = originalValue.ToUpper(CultureInfo.CurrentCulture);
            // Notifies on every set, even when the stored value did not change.
            RaisePropertyChanged("KeyValue");
        }


        public bool IsKeyIDEditable { get; set; }
        public string KeyIDError { get; set; }

        /// <summary>
        /// Null when the wrapped entity is not a MatrixSymmetricKey.
        /// </summary>
        private MatrixSymmetricKey MatrixSymmetricKeyEntity
        {
            get { return SummaryEntity as MatrixSymmetricKey; }
        }

        public override string this[string propertyName]
        {
            get
            {
                // KeyID and KeyValue go through Validate, Alias returns its error text directly,
                // and unknown names give "".
                switch (propertyName)
                {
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
            var oldSymmetricKey = oldKeyBase as SymmetricKey;

            if (oldSymmetricKey == null) { return false; }

            // Case-insensitive on comments, alias and value, so texts differing only in letter
            // case still match.
            if (string.Equals(Comments, oldSymmetricKey.Comments, StringComparison.OrdinalIgnoreCase) 
                && KeyID == oldSymmetricKey.KeyID 
                && string.Equals(Alias, oldSymmetricKey.Alias,StringComparison.OrdinalIgnoreCase) 
                && string.Equals(KeyValue, oldSymmetricKey.KeyValue,StringComparison.OrdinalIgnoreCase)) { 
                return true; 
            }
            return false;
        }
    }
}
