/*
 * Holds one file entry from a job response, a name and a URL. Json.NET rejects an entry that lacks
 * either one.
 */
using Newtonsoft.Json;

namespace Pritatro.Common.Communication.PCR.Models
{
    public class DeviceFileInfo
    {
        [JsonProperty(Required = Required.Always)]
        public string FileName { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string Url { get; set; }
    }
}
