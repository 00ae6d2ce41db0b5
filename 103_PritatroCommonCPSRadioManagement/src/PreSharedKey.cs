/*
 * Adapts a matrix pre-shared key entity to the KeyValueProxy base by storing the key value in
 * upper case, reporting per-property validation errors for binding, and comparing keys without
 * regard to case.
 */
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class PreSharedKey : KeyValueProxy
    {
        // Initializes a new instance of the PreSharedKey class.
        public PreSharedKey()
            : base(new MatrixPreSharedKey())
        {
        }

        // Initializes a new instance of the class PreSharedKey.
        public PreSharedKey(MatrixPreSharedKey rawData)
            : base(rawData)
        {
        }

        // Initializes a new instance of the class PreSharedKey.
        public PreSharedKey(PreSharedKey pskKey)
            : base(new MatrixPreSharedKey(), pskKey)
        {
        }

        protected override string GetKeyValueStr()
        {
            return SummaryEntity.Value;
        }

        protected override void SetKeyValueStr(string value)
        {
            // The comparison runs before upper-casing, so lower-case input that matches a stored
            // upper-case value still passes, is stored unchanged and raises KeyValue.
            if (value == SummaryEntity.Value)
            {
                return;
            }

            // Input such as "a1b2" is stored as "A1B2"; the notification uses the KeyValue
            // property name, not Value.
            SummaryEntity.Value = value.ToUpperInvariant();
            RaisePropertyChanged("KeyValue");
        }

        private MatrixPreSharedKey SummaryEntity
        {
            get { return base.SummaryEntity as MatrixPreSharedKey; }
        }

        public override string this[string propertyName]
        {
            get
            {
                // Any property other than the three named ones has no error, and a KeyValue that
                // passes Validate also yields an empty string.
                switch (propertyName)
                {
                    case "Alias":
                        return KeyAliasError;
                    case "KeyValue":
                        if (!Validate(this.KeyValueError))
                        {
                            return Error;
                        }

                        break;
                    case "KeyValueMask":
                        return VerifyKeyValueAndMask();
                    default:
                        return string.Empty;
                }

                return string.Empty;
            }
        }

        public override void CleanErrors()
        {
            base.CleanErrors();
            this.KeyValueError = string.Empty;
        }

        public override bool Compare(KeyBase oldKeyBase)
        {
            PreSharedKey oldKeyType = oldKeyBase as PreSharedKey;

            // A null argument or one that is not a PreSharedKey is never equal.
            if (oldKeyType == null)
            {
                return false;
            }
            else
            {
                // Ignoring case here matches the upper-cased storage of KeyValue, so a key that
                // differs from the old one only in letter case counts as equal.
                return System.String.Equals(this.Comments, oldKeyType.Comments, System.StringComparison.OrdinalIgnoreCase) &&
                     System.String.Equals(this.Alias, oldKeyType.Alias, System.StringComparison.OrdinalIgnoreCase) &&
                     System.String.Equals(this.KeyValue, oldKeyType.KeyValue, System.StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
