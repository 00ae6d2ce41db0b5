/*
 * Binds a privacy key's partial entity through KeyBase: KeyID is the entity's Id, an indexer gives
 * error text for KeyID and Alias, and CleanErrors clears the base errors and KeyIDError.
 */
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.Key
{
    /// <summary>
    /// Privacy key without its value: ID, alias and reference counts only (the server lists keys this
    /// way without sending their secrets).
    /// </summary>
    public class PrivacyKeyPartial : KeyBase
    {
        public PrivacyKeyPartial(MatrixPrivacyKeyPartial rawData) : base(rawData)
        {
        }

        /// <summary>
        /// Starts from a new empty partial entity; whatever is taken over from the full key is left
        /// to the base constructor.
        /// </summary>
        public PrivacyKeyPartial(PrivacyKey key)
            : base(new MatrixPrivacyKeyPartial(), key)
        {
        }

        public override int KeyID
        {
            get
            {
                return Partial.Id;
            }
            set
            {
                if (value == Partial.Id)
                {
                    return;
                }
                Partial.Id = value;
                RaisePropertyChanged("KeyID");
            }
        }

        /// <summary>
        /// Plain auto-properties: changing them raises no PropertyChanged, so bound views are not
        /// told of the new value.
        /// </summary>
        public bool IsKeyIDEditable { get; set; }
        public string KeyIDError { get; set; }

        private MatrixPrivacyKeyPartial Partial
        {
            get { return SummaryEntity as MatrixPrivacyKeyPartial; }
        }

        public override string this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
                    case "KeyID":
                        return Validate(KeyIDError) ? string.Empty : Error;
                    case "Alias":
                        return KeyAliasError;
                    default:
                        // Any property other than KeyID and Alias reports no error, and so does a
                        // null property name, since a null string in a switch falls to default.
                        return string.Empty;
                }
            }
        }

        public override void CleanErrors()
        {
            base.CleanErrors();
            KeyIDError = string.Empty;
        }
    }
}
