using System;
using System.Collections.Generic;

namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// What a read of a TELTERA device returns: versions, installed apps and licences.
    /// </summary>
    [Serializable]
    public class TELTERAReadData
    {
        public string FirmwareVersion { get; set; }

        public string TELTERAFirmwareVersion { get; set; }

        public string CodeplugVersion { get; set; }

        public string MCIFProfileName { get; set; }

        public string MCIFVersion { get; set; }

        public List<TELTERAApp> Apps { get; set; } = new List<TELTERAApp>();

        /// <summary>
        /// The feature names of the licences on the device.
        /// </summary>
        public List<string> License { get; set; } = new List<string>();
    }

    [Serializable]
    public class TELTERAApp
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public string VersionCode { get; set; }

        public string VersionName { get; set; }
    }
}
