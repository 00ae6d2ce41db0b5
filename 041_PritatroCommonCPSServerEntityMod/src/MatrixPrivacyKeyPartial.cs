/*
 * A privacy key reduced to its Id and the base metadata, with no value fields.
 */
using System;
using System.Runtime.Serialization;

using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// MatrixPrivacyKeyPartial inherit from MatrixKey.
    /// </summary>
    [DataContract(IsReference = true)]
    [System.Serializable]
    public class MatrixPrivacyKeyPartial : MatrixKey
    {
        #region constructors
        public MatrixPrivacyKeyPartial()
        {
        }

        /// <summary>
        /// The key must be a MatrixPrivacyKey. Any other kind turns the as-cast into null and
        /// throws NullReferenceException when Id is read. The other values are then copied across
        /// one by one.
        /// </summary>
        public MatrixPrivacyKeyPartial(MatrixKey key)
        {
            this.Id = (key as MatrixPrivacyKey).Id;
            this.Alias = key.Alias;
            this.Comment = key.Comment;
            this.ConfigReferenceCount = key.ConfigReferenceCount;
            this.ReferenceCount = key.ReferenceCount;
            this.TemplateReferenceCount = key.TemplateReferenceCount;
            this.Timestamp = key.Timestamp;
            this.Uuid = key.Uuid;
        }
        #endregion

        #region properties
        /// <summary>
        /// Privacy ID
        /// </summary>
        [DataMember]
        public int Id { get; set; }
        #endregion
    }
}
