/*
 * Describes a key field by name, limited-key flag and record identifier, with value equality for
 * comparison and hashing.
 */
using System.Globalization;

namespace BL.Core
{
    internal class KeyFieldDesc
    {
        public string FieldName { get; set; }

        public bool IsLimitedKeyField { get; set; }

        public string RecordUUID { get; set; }

        /// <summary>
        /// Unlimited key field with an empty RecordUUID.
        /// </summary>
        public KeyFieldDesc ( string fieldName )
        {
            FieldName = fieldName;

            IsLimitedKeyField = false;

            RecordUUID = string.Empty;
        }

        public KeyFieldDesc ( string fieldName, bool limitedKeyField, string recordUUID )
        {
            FieldName = fieldName;

            IsLimitedKeyField = limitedKeyField;

            RecordUUID = recordUUID;
        }

        /// <summary>
        /// Hashes name and RecordUUID joined by an underscore, e.g. "Code" and "r1" give "Code_r1";
        /// the flag is left out, which stays consistent with Equals because equal instances share
        /// both values.
        /// </summary>
        public override int GetHashCode ()
        {
            return string.Format ( CultureInfo.InvariantCulture, "{0}_{1}", FieldName, RecordUUID ).GetHashCode ();
        }

        /// <summary>
        /// Requires the exact same runtime type, so a subclass instance never equals a base-class
        /// one.
        /// </summary>
        public override bool Equals ( object obj )
        {
            if ( ( obj == null ) || ( GetType () != obj.GetType () ) )
            {
                return false;
            }

            var target = obj as KeyFieldDesc;

            return target.FieldName == FieldName &&
                target.IsLimitedKeyField == IsLimitedKeyField &&
                target.RecordUUID == RecordUUID;
        }
    }
}
