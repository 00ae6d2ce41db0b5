/*
 * A pre-shared key whose raw Value is a string. NotMapped keeps it out of the entity mapping, and
 * ValueEncrypt holds the stored form.
 */
using System;
using System.Runtime.Serialization;

using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using SchemaDefinition = System.ComponentModel.DataAnnotations.Schema;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// MatrixPreSharedKey inherit from MatrixKey.
    /// </summary>
    [DataContract(IsReference = true)]
    [System.Serializable]
    public class MatrixPreSharedKey : MatrixKey
    {
        #region constructors
        public MatrixPreSharedKey()
        {
        }
        #endregion

        #region properties
        /// <summary>
        /// Serialized even though it is not mapped, so the raw string travels over the contract
        /// whenever it is set.
        /// </summary>
        [SchemaDefinition.NotMapped]
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Encrypted key value.
        /// </summary>
        [DataMember]
        public string ValueEncrypt { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// Overrides only GetValue. GetId is not overridden, so calling it on a pre-shared key
        /// throws MatrixKeyNoIdProperty.
        /// </summary>
        public override object GetValue()
        {
            return this.Value;
        }       
        #endregion
    }
}
