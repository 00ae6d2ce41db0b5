/*
 * An OTAP key with an integer Id, a raw Value and an encrypted ValueEncrypt, linked to a list of
 * templates. NotMapped keeps the raw Value out of the entity mapping, while it is still serialized
 * as a data member. JsonObject(IsReference=false) stops Json.NET from writing reference ids for
 * this type, even though the data contract keeps references.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using SchemaDefinition = System.ComponentModel.DataAnnotations.Schema;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// MatrixOTAPKey inherit from MatrixKey.
    /// </summary>
    [DataContract(IsReference = true)]
    [System.Serializable]
    [JsonObject(IsReference=false)]
    public class MatrixOTAPKey : MatrixKey
    {
        #region constructors
        public MatrixOTAPKey()
        {
            MatrixTemplates = new List<MatrixTemplate>();
        }
        #endregion

        #region properties
        /// <summary>
        /// OTAP ID
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// The raw value of the key.
        /// </summary>
        [SchemaDefinition.NotMapped]
        [DataMember]
        public Nullable<long> Value { get; set; }

        /// <summary>
        /// Encrypted key value.
        /// </summary>
        [DataMember]
        public string ValueEncrypt { get; set; }       

        /// <summary>
        /// The constructor starts this list empty.
        /// </summary>
        [DataMember]
        public virtual List<MatrixTemplate> MatrixTemplates { get; set; } //1:n N:1

        #endregion

        #region methods
        /// <summary>
        /// Overrides the throwing base method so OTAP keys expose their Id.
        /// </summary>
        public override int GetId()
        {
            return this.Id;
        }

        /// <summary>
        /// Returns the nullable long boxed, so the result is null when Value is unset.
        /// </summary>
        public override object GetValue()
        {
            return this.Value;
        }       

        #endregion
    }
}
