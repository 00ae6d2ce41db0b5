/*
 * Reply to a posted job descriptor. Files must be present, and each entry needs a FileName and a
 * Url.
 */
using Pritatro.Common.Communication.PCR.Models;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Pritatro.Common.Communication.PCR.Responses
{
    public class PostJobDescriptorResponse
    {
        [JsonProperty(Required = Required.Always)]
        public List<DeviceFileInfo> Files { get; set; }
    }
}
