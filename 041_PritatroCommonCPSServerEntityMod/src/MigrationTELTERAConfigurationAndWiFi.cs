/*
 * Describes configurations and WiFi lists to migrate, using public fields rather than properties.
 * The root object holds two lists. Each configuration carries its file bytes and the radios it
 * applies to, and each WiFi list carries its radios and its WiFi entries. Identifiers and radios
 * are plain strings, not Guids.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [DataContract(IsReference = true), Serializable]
    public class MigrationTELTERAConfigurationAndWiFi
    {
        [DataMember]
        public List<MigrationTELTERAConfigrationInfo> Configurations;
        [DataMember]
        public List<MigrationTELTERAWiFiListInfo> WiFiLists;

        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them directly.
        /// </summary>
        public MigrationTELTERAConfigurationAndWiFi()
        {
            Configurations = new List<MigrationTELTERAConfigrationInfo>();
            WiFiLists = new List<MigrationTELTERAWiFiListInfo>();
        }
    }

    [DataContract(IsReference = true), Serializable]
    public class MigrationTELTERAConfigrationInfo
    {
        [DataMember]
        public string Uuid;
        [DataMember]
        public string Name;
        [DataMember]
        public string Comments;
        [DataMember]
        public byte[] FileContent;
        [DataMember]
        public List<string> Radios;

        /// <summary>
        /// Only Radios is created; FileContent and the text fields stay null until set.
        /// </summary>
        public MigrationTELTERAConfigrationInfo()
        {
            Radios = new List<string>();
        }
    }

    [DataContract(IsReference = true), Serializable]
    public class MigrationTELTERAWiFiListInfo
    {
        [DataMember]
        public string Uuid;
        [DataMember]
        public string Name;
        [DataMember]
        public string Comments;
        [DataMember]
        public List<string> Radios;
        [DataMember]
        public List<MigrationTELTERAWiFi> WiFis;

        /// <summary>
        /// Both nested lists start empty, so radios and WiFi entries can be appended without null
        /// checks.
        /// </summary>
        public MigrationTELTERAWiFiListInfo()
        {
            Radios = new List<string>();
            WiFis = new List<MigrationTELTERAWiFi>();
        }
    }

    /// <summary>
    /// One WiFi network entry. It has no constructor, so every string field is null until assigned.
    /// </summary>
    [DataContract(IsReference = true), Serializable]
    public class MigrationTELTERAWiFi
    {
        [DataMember]
        public string Ssid;
        [DataMember]
        public string SecMode;
        [DataMember]
        public string PSK;
        [DataMember]
        public string WepKey;
        [DataMember]
        public string Alias;
        [DataMember]
        public string Comment;
    }
}
