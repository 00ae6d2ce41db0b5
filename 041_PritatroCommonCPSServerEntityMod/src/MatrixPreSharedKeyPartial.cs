/*
 * A pre-shared key reduced to the base metadata, with no value and no Id.
 */
using System;
using System.Runtime.Serialization;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// MatrixPreSharedKeyPartial inherit from MatrixKey.
    /// </summary>
    [DataContract(IsReference = true)]
    [System.Serializable]
    public class MatrixPreSharedKeyPartial : MatrixKey
    {
        #region constructors
        public MatrixPreSharedKeyPartial()
        {
        }

        /// <summary>
        /// No cast is done here, so the constructor accepts any MatrixKey kind, but a null key
        /// throws NullReferenceException. It copies the alias, comment, three reference counts,
        /// Timestamp and Uuid.
        /// </summary>
        public MatrixPreSharedKeyPartial(MatrixKey key)
        {            
            this.Alias = key.Alias;
            this.Comment = key.Comment;
            this.ConfigReferenceCount = key.ConfigReferenceCount;
            this.ReferenceCount = key.ReferenceCount;
            this.TemplateReferenceCount = key.TemplateReferenceCount;
            this.Timestamp = key.Timestamp;
            this.Uuid = key.Uuid;
        }
        #endregion
    }
}
