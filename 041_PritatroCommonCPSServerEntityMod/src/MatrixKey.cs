/*
 * Abstract base for every key kind: full OTAP, privacy, RAS, symmetric and pre-shared keys, plus
 * their Partial forms. The base holds alias, comment and reference counts. The ten KnownType
 * entries let the serializer send any of these subclasses where a MatrixKey is declared. Callers
 * read a key's id and raw value through GetId and GetValue.
 */
using System;
using System.Runtime.Serialization;
using Pritatro.Common.LegacyCustomException;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(MatrixOtapKeyPartial))]
    [KnownType(typeof(MatrixPrivacyKeyPartial))]
    [KnownType(typeof(MatrixRasKeyPartial))]
    [KnownType(typeof(MatrixSymmetricKeyPartial))]
    [KnownType(typeof(MatrixPreSharedKeyPartial))]
    [KnownType(typeof(MatrixOTAPKey))]
    [KnownType(typeof(MatrixPrivacyKey))]
    [KnownType(typeof(MatrixRASKey))]
    [KnownType(typeof(MatrixSymmetricKey))]
    [KnownType(typeof(MatrixPreSharedKey))]
    [System.Serializable]
    public abstract class MatrixKey : IEntity
    {
        [DataMember]
        public string Alias { get; set; }

        [DataMember]
        public Nullable<int> ReferenceCount { get; set; }

        [DataMember]
        public Nullable<int> ConfigReferenceCount { get; set; }

        [DataMember]
        public Nullable<int> TemplateReferenceCount { get; set; }

        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// By default this throws LegacyCommonException with MatrixKeyNoIdProperty. Only subclasses
        /// that override it return an id, so calling it on a key kind without an Id fails at run
        /// time.
        /// </summary>
        public virtual int GetId()
        {
            throw new LegacyCommonException(Common.LegacyCustomException.CommonErrorCode.MatrixKeyNoIdProperty, "Key does not have Id property");
        }

        /// <summary>
        /// By default this throws MatrixKeyToValue. The full key classes override it to return
        /// their raw Value, boxed.
        /// </summary>
        public virtual object GetValue()
        {
            throw new LegacyCommonException(Common.LegacyCustomException.CommonErrorCode.MatrixKeyToValue, "Key value cannot be accessed");
        }
    }
}
