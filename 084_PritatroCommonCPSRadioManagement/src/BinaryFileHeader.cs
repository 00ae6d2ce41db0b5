/*
 * Holds the fields written into a binary file header: the data model version, the current user
 * name and the executing assembly version, each under a fixed JSON key.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System;
    using System.Reflection;
    using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
    using Newtonsoft.Json;

    /// <summary>
    /// File header with assembly version.
    /// </summary>
    [Serializable]
    public class BinaryFileHeader
    {
        [JsonProperty("dataModelVersion")]
        public DataModelVersionInfo DataModelVersion { get; set; }

        [JsonProperty("user")]
        public string User { get; set; } = Environment.UserName;

        /// <summary>
        /// Stored under the JSON key rmVersion. Both defaults are filled in at construction, so
        /// JSON input without these keys keeps them.
        /// </summary>
        [JsonProperty("rmVersion")]
        public Version AssemblyVersion { get; set; } = Assembly.GetExecutingAssembly().GetName().Version;
    }
}
