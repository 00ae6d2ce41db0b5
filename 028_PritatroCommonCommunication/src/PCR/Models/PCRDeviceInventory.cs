/*
 * Defines the device inventory record that Json.NET builds from the device's inventory reply. Most
 * fields are marked Required.Always, so an inventory object without them fails to deserialize. The
 * remaining fields are optional and stay null or default when absent. Both enums are read and
 * written as their member names through StringEnumConverter.
 */
using Pritatro.Common.Communication.CommonUtil;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Pritatro.Common.Communication.PCR.Models
{
    /// <summary>
    /// Region values travel as these names, such as "EMEA", not as numbers.
    /// </summary>
    public enum RegionName
    {
        ANTARCTICA,
        NA,
        LA,
        EMEA,
        AS
    }

    public class PCRDeviceInventory
    {
        [JsonProperty(Required = Required.Always)]
        public bool RadioOobState { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string LastSetJobUuid { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string Model { get; set; }
        /// <summary>
        /// Optional; the name is kept as it stands.
        /// </summary>
        public string Fanapa { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string ApFwVersion { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string BpFwVersion { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string CodeplugVersion { get; set; }
        /// <summary>
        /// ProductFamily must be present and must be written as an enum member name.
        /// </summary>
        [JsonProperty(Required = Required.Always), JsonConverter(typeof(StringEnumConverter))]
        public ProductFamily ProductFamily { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string Lsn { get; set; }
        [JsonProperty(Required = Required.Always)]
        public string Psn { get; set; }
        /// <summary>
        /// From here on no field is required, so an absent key leaves null.
        /// </summary>
        public string BpEsn { get; set; }
        /// <summary>
        /// Region is not required, so a missing key leaves default(RegionName), which is
        /// ANTARCTICA, the member with value 0.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public RegionName Region { get; set; }
        public string Imei { get; set; }
        public string Imei2 { get; set; }
        public string BtMacAddress { get; set; }
        public string WifiMacAddress { get; set; }
    }
}
