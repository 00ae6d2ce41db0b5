/*
 * Edits a RAS key whose value is plain text kept in the MatrixRASKey entity, with no parsing or
 * caching. A typed SummaryEntity hides the base one to reach the string Value. The key's id plays
 * no part in validation or Compare, and GetMaskedValue hands back the value unchanged.
 */
using System;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class RASKey : KeyValueProxy
    {
        public RASKey() : base(new MatrixRASKey())
        {
        }

        public RASKey(MatrixRASKey rawData) : base(rawData)
        {
        }

        public RASKey(RASKey key)
            : base(new MatrixRASKey(), key)
        { }

        protected override void SetKeyValueStr(string value)
        {
            // Writes and notifies only when the text differs; the input is stored exactly as
            // given, including null.
            if (value != SummaryEntity.Value)
            {
                SummaryEntity.Value = value;
                RaisePropertyChanged("KeyValue");
            }
        }

        protected override string GetKeyValueStr()
        {
            return SummaryEntity.Value;
        }

        /// <summary>
        /// Hides the base SummaryEntity and is null if the entity is not a MatrixRASKey.
        /// </summary>
        private MatrixRASKey SummaryEntity
        {
            get { return base.SummaryEntity as MatrixRASKey; }
        }

        public override string this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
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
                        // KeyID and any other name report no error.
                        return String.Empty;
                }
                return string.Empty;
            }
        }

        public override void CleanErrors()
        {
            base.CleanErrors();
            KeyValueError = string.Empty;
        }

        public override bool Compare(KeyBase oldKeyBase)
        {
            var oldRasKey = oldKeyBase as RASKey;

            if (oldRasKey == null) { return false; }

            // A case-insensitive match on comments, alias and value only; KeyID is not compared.
            if (string.Equals(Comments, oldRasKey.Comments, StringComparison.OrdinalIgnoreCase) 
                && string.Equals(Alias, oldRasKey.Alias,StringComparison.OrdinalIgnoreCase) 
                && string.Equals(KeyValue, oldRasKey.KeyValue, StringComparison.OrdinalIgnoreCase)) { 
                return true; 
            }
            return false;
        }

        protected override string GetMaskedValue(string value)
        {
            // Returns the input unchanged, so no masking is applied.
            return value;
        }
    }
}
