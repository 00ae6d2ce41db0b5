/*
 * Symmetric-key counterparts of the RAS key entities. MatrixSymmetricKey adds an integer Id
 * exposed through GetId, a value pair and its template list. MatrixSymmetricKeyPartial keeps the
 * Id plus the shared MatrixKey fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable()]
    public class MatrixSymmetricKey : MatrixKey
    {
        public MatrixSymmetricKey()
        {
            MatrixTemplates = new List<MatrixTemplate>();
        }

        [DataMember]
        public int Id { get; set; }

        [NotMapped]
        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string ValueEncrypt { get; set; }

        [DataMember]
        public virtual List<MatrixTemplate> MatrixTemplates { get; set; }

        /// <summary>
        /// Lets code that holds a plain MatrixKey reach this Id.
        /// </summary>
        public override int GetId()
        {
            return Id;
        }

        public override object GetValue()
        {
            return Value;
        }
    }

    [DataContract(IsReference = true)]
    [Serializable()]
    public class MatrixSymmetricKeyPartial : MatrixKey
    {
        public MatrixSymmetricKeyPartial()
        {
        }

        /// <summary>
        /// key must be a MatrixSymmetricKey: any other MatrixKey subtype throws
        /// InvalidCastException at the cast, and null throws at the Id read before any field is
        /// copied. Value and the template list are not copied.
        /// </summary>
        public MatrixSymmetricKeyPartial(MatrixKey key)
        {
            Id = ((MatrixSymmetricKey)key).Id;
            Alias = key.Alias;
            Comment = key.Comment;
            ConfigReferenceCount = key.ConfigReferenceCount;
            ReferenceCount = key.ReferenceCount;
            TemplateReferenceCount = key.TemplateReferenceCount;
            Timestamp = key.Timestamp;
            Uuid = key.Uuid;
        }

        [DataMember]
        public int Id { get; set; }
    }
}
