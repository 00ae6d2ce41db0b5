/*
 * Defines one abstract filter type with three concrete subclasses for radio families. A receiver
 * works out the family from the runtime type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// KnownType lets DataContractSerializer accept any of the three subclasses where only the
    /// abstract base type is declared.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    [KnownType(typeof(APXRadioFeatureFilter))]
    [KnownType(typeof(MatrixRadioFeatureFilter))]
    [KnownType(typeof(TELTERARadioFeatureFilter))]
    public abstract class RadioFeatureFilter
    {
        /// <summary>
        /// A protected constructor means only subclasses can be created.
        /// </summary>
        protected RadioFeatureFilter()
        {
        }
    }

    /// <summary>
    /// The APX filter matches on flash codes and model number rather than on feature request lists.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class APXRadioFeatureFilter : RadioFeatureFilter
    {
        [DataMember]
        public byte[] SourceFlashCode { get; set; }
        [DataMember]
        public byte[] TargetFlashCode { get; set; }
        [DataMember]
        public string ModelNumber { get; set; }
    }

    /// <summary>
    /// Has the same members as TELTERARadioFeatureFilter. They are kept as separate types so the
    /// receiver can tell the radio family by type.
    /// </summary>
    [DataContract(IsReference = true)]
    [Serializable]
    public class MatrixRadioFeatureFilter : RadioFeatureFilter
    {
        /// <summary>
        /// A list of feature requests plus an integer model type. This pair is repeated in the
        /// TELTERA filter, and only the type name tells the two apart.
        /// </summary>
        [DataMember]
        public List<RadioFeatureRequest> FeatureRequest { get; set; }
        [DataMember]
        public int CfsModelType { get; set; }
    }

    [DataContract(IsReference = true)]
    [Serializable]
    public class TELTERARadioFeatureFilter : RadioFeatureFilter
    {
        [DataMember]
        public List<RadioFeatureRequest> FeatureRequest { get; set; }
        [DataMember]
        public int CfsModelType { get; set; }
    }

}
