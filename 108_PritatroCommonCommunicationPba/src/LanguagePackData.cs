/*
 * Holds language pack descriptions of mixed subclasses, the available space and a model type. Both
 * constructors start with an empty list and zero space, and the parameterless one sets the model
 * type to UNKNOWN. ModelType is marked optional, so data lacking it can still be read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    [DataContract]
    public class LanguagePackData
    {
        [DataMember]
        public List<LanguagePackBase> LanguagePacks { get; set; }

        [DataMember]
        public uint AvailableSpace { get; set; }

        [DataMember]
        [OptionalField]
        public ModelType ModelType;

        public LanguagePackData()
        {
            LanguagePacks = new List<LanguagePackBase>();
            AvailableSpace = 0;
            ModelType = ModelType.UNKNOWN;
        }

        public LanguagePackData(ModelType type)
        {
            LanguagePacks = new List<LanguagePackBase>();
            AvailableSpace = 0;
            ModelType = type;
        }
    }
}
