/*
 * A slim OTAP key with no value fields. It holds only the Id and the base metadata, so a key can
 * be listed without carrying its secret.
 */
using System;
using System.Runtime.Serialization;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// MatrixOtapKeyPartial inherit from MatrixKey.
    /// </summary>
    [DataContract(IsReference = true)]
    [System.Serializable]
    public class MatrixOtapKeyPartial : MatrixKey
    {
        #region constructors
        public MatrixOtapKeyPartial()
        {
        }

        /// <summary>
        /// The key must be a MatrixOTAPKey. Any other kind makes the as-cast yield null and throws
        /// NullReferenceException, and a null key throws too. The alias, comment, the three
        /// reference counts, Timestamp and Uuid are copied as well.
        /// </summary>
        public MatrixOtapKeyPartial(MatrixKey key)
        {
            this.Id = (key as MatrixOTAPKey).Id;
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
        /// OTAP ID
        /// </summary>
        [DataMember]
        public int Id { get; set; }
        #endregion
    }
}
