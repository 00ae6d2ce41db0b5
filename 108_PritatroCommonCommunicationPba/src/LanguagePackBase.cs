/*
 * Base for language pack descriptions, holding a source file path. The include and known-type
 * attributes let lists of the base carry the three listed subclasses through XML and data contract
 * serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pritatro.Common.Communication.Pba
{
    [Serializable]
    [DataContract]
    [XmlInclude(typeof(PcrLanguagePackInfo))]
    [XmlInclude(typeof(AstroFilePackInfo))]
    [XmlInclude(typeof(TTSLanguagePackInfo))]
    [KnownType(typeof(PcrLanguagePackInfo))]
    [KnownType(typeof(AstroFilePackInfo))]
    [KnownType(typeof(TTSLanguagePackInfo))]
    public class LanguagePackBase
    {
        [DataMember]
        public string sourceFilePath { get; set; }
    }
}
