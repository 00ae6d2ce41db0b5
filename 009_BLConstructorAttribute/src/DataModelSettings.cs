using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BL.RFHooksInterfaces;
using DependencyInjectionMainContainer;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Constructor.Attribute
{
    /// <summary>
    /// A family's field settings: the mandatory fields of each record set and the field that holds
    /// a set's type. Read once per PAC type from FieldSetting.xml under the data model settings
    /// prefix of the family's repository manager (the same place as PreloadSetting.xml).
    /// </summary>
    [Serializable]
    public class FieldSetting
    {
        private static readonly Dictionary<PACType, FieldSetting> Cache = new Dictionary<PACType, FieldSetting>();

        [XmlElement("MandatoryField")]
        public List<MandatoryFieldDesc> MandatoryFields { get; set; } = new List<MandatoryFieldDesc>();

        [XmlElement("SetTypeField")]
        public List<SetTypeFieldDesc> SetTypeFields { get; set; } = new List<SetTypeFieldDesc>();

        public static FieldSetting GetFieldSettings(PACType pacType, IRFHandlerFactory rfHandlerFactory)
        {
            lock (Cache)
            {
                if (!Cache.TryGetValue(pacType, out var settings))
                {
                    var rm = rfHandlerFactory.GetRepositoryManager(pacType);
                    settings = rm.GetResourceData<FieldSetting>(rm.RetrieveDataModelSettingsResPrefix() + "FieldSetting.xml") ?? new FieldSetting();
                    Cache.Add(pacType, settings);
                }

                return settings;
            }
        }
    }

    [Serializable]
    public class MandatoryFieldDesc
    {
        [XmlAttribute] public string RecsetName { get; set; }
        [XmlAttribute] public string FieldName { get; set; }
    }

    [Serializable]
    public class SetTypeFieldDesc
    {
        [XmlAttribute] public string RecsetName { get; set; }
        [XmlAttribute] public string TypeFieldName { get; set; }
    }

    /// <summary>
    /// A family's record set settings: mandatory sets, the sets a set depends on or excludes, the
    /// sets that share a pool or a record count, and the sets whose MinNum is fixed up on compile.
    /// Read once per PAC type from RecsetSetting.xml under the data model settings prefix.
    /// </summary>
    [Serializable]
    public class RecsetSetting
    {
        private static readonly Dictionary<PACType, RecsetSetting> Cache = new Dictionary<PACType, RecsetSetting>();

        [XmlElement("MandatorySet")]
        public List<RecsetDesc> MandatorySets { get; set; } = new List<RecsetDesc>();

        [XmlElement("DependSet")]
        public List<DependSetDesc> DependSets { get; set; } = new List<DependSetDesc>();

        [XmlElement("MutexSet")]
        public List<MutexSetDesc> MutexSets { get; set; } = new List<MutexSetDesc>();

        [XmlElement("WeakTypePoolShareSet")]
        public List<RecsetDesc> WeakTypePoolShareSets { get; set; } = new List<RecsetDesc>();

        [XmlElement("ShareRecNumSet")]
        public List<ShareRecNumSetDesc> ShareRecNumSets { get; set; } = new List<ShareRecNumSetDesc>();

        [XmlElement("FixupMinNumInvalidSet")]
        public List<FixupSetDesc> FixupMinNumInvalidSets { get; set; } = new List<FixupSetDesc>();

        public static RecsetSetting GetRecsetSettings(PACType pacType)
        {
            lock (Cache)
            {
                if (!Cache.TryGetValue(pacType, out var settings))
                {
                    var rm = MainDependencyInjectionContainer.GetInstance<IRFHandlerFactory>().GetRepositoryManager(pacType);
                    settings = rm.GetResourceData<RecsetSetting>(rm.RetrieveDataModelSettingsResPrefix() + "RecsetSetting.xml") ?? new RecsetSetting();
                    Cache.Add(pacType, settings);
                }

                return settings;
            }
        }
    }

    [Serializable]
    public class RecsetDesc
    {
        [XmlAttribute] public string RecsetName { get; set; }
    }

    [Serializable]
    public class FixupSetDesc
    {
        [XmlAttribute] public string RecsetName { get; set; }
    }

    [Serializable]
    public class DependSetDesc
    {
        [XmlAttribute] public string RecsetName { get; set; }

        [XmlElement("DependSet")]
        public List<string> DependSetsList { get; set; } = new List<string>();
    }

    [Serializable]
    public class MutexSetDesc
    {
        [XmlAttribute] public string RecsetName { get; set; }

        [XmlElement("MutexSet")]
        public List<string> MutexSetsList { get; set; } = new List<string>();
    }

    /// <summary>
    /// Record sets whose records are counted together against one limit.
    /// </summary>
    [Serializable]
    public class ShareRecNumSetDesc
    {
        [XmlElement("Set")]
        public List<string> SetList { get; set; } = new List<string>();
    }
}
