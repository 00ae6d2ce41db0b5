/*
 * Two serializable key entities that derive from MatrixKey. MatrixRASKey carries the key value and
 * the templates that use it. MatrixRasKeyPartial is a lighter copy that holds only the shared
 * MatrixKey fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [Serializable()]
    public class MatrixRASKey : MatrixKey
    {
        public MatrixRASKey()
        {
            MatrixTemplates = new List<MatrixTemplate>();
        }

        /// <summary>
        /// NotMapped keeps this out of the Entity Framework mapping, but DataMember still sends it
        /// over the wire; ValueEncrypt below has no such attribute.
        /// </summary>
        [NotMapped]
        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string ValueEncrypt { get; set; }

        [DataMember]
        public virtual List<MatrixTemplate> MatrixTemplates { get; set; }

        /// <summary>
        /// Returns Value as it stands; ValueEncrypt is never read here.
        /// </summary>
        public override object GetValue()
        {
            return Value;
        }
    }

    [DataContract(IsReference = true)]
    [Serializable()]
    public class MatrixRasKeyPartial : MatrixKey
    {
        public MatrixRasKeyPartial()
        {
        }

        /// <summary>
        /// Copies seven base fields. key must not be null, and no value or template list is carried
        /// over.
        /// </summary>
        public MatrixRasKeyPartial(MatrixKey key)
        {
            Alias = key.Alias;
            Comment = key.Comment;
            ConfigReferenceCount = key.ConfigReferenceCount;
            ReferenceCount = key.ReferenceCount;
            TemplateReferenceCount = key.TemplateReferenceCount;
            Timestamp = key.Timestamp;
            Uuid = key.Uuid;
        }
    }
}
