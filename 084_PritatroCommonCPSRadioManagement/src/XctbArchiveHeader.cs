namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Inherits Binary header with xctb file header.
    /// NOTE: DO NOT CHANGE!! This structure is stored in files. Changes may break object serialization and deserialization.
    /// </summary>
    [Serializable]
    public class XctbArchiveHeader : BinaryFileHeader
    {
        /// <summary>
        /// The JSON property names below are part of the stored file format and must not be
        /// renamed.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("protect")]
        public string Protect { get; set; }

        [JsonProperty("stamp")]
        public string Stamp { get; set; }

        /// <summary>
        /// The "version" JSON key is separate from the inherited "rmVersion" and "dataModelVersion"
        /// keys.
        /// </summary>
        [JsonProperty("version")]
        public string Version { get; set; } = "1.0";
    }
}
