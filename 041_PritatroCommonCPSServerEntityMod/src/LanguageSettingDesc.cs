/*
 * Describes a language setting: identifier, force-update flag and a name that serialized data may
 * omit.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Serializable]
    public class LanguageSettingDesc
    {
        [OptionalField]
        public string LanguageName;
        public bool ForceUpdate { get; set; }
        public string LanguageID { get; set; }
    }
}
