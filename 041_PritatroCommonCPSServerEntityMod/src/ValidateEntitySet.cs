using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// The entities an edit rests on, each with the timestamp the client last read, so the server
    /// can refuse the edit when one of them changed since.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ValidateEntitySet
    {
        public ValidateEntitySet()
        {
            ValidateEntityList = new List<ValidatedField>();
        }

        public ValidateEntitySet(Guid relatedObject, ValidateFieldType type)
            : this()
        {
            RelatedObject = relatedObject;
            Type = type;
        }

        /// <summary>
        /// The entity the edit is made on.
        /// </summary>
        [DataMember]
        public Guid? RelatedObject { get; set; }

        [DataMember]
        public ValidateFieldType Type { get; set; }

        [DataMember]
        public List<ValidatedField> ValidateEntityList { get; set; }
    }

    /// <summary>
    /// One entity of a ValidateEntitySet and the timestamp it had when the client read it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ValidatedField
    {
        public ValidatedField()
        {
        }

        public ValidatedField(Guid uuid, ValidateFieldType type, byte[] timestamp)
        {
            Uuid = uuid;
            Type = type;
            Timestamp = timestamp;
        }

        [DataMember]
        public Guid Uuid { get; set; }

        [DataMember]
        public ValidateFieldType Type { get; set; }

        [DataMember]
        public byte[] Timestamp { get; set; }
    }
}
