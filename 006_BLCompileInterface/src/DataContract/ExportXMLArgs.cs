/*
 * Bundles inputs for an XML export: configuration, device info, a radio paired with its codeplug,
 * a prepack handler and raw PBA bytes, all plain settable properties.
 */
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Compile.Interface.DataContract
{
    public class ExportXMLArgs
    {
        public Configuration Config { get; set; }
        public DeviceInfo DevInfo { get; set; }
        public KeyValuePair<Radio, Codeplug> EMRadioOnServer { get; set; }
        public PrepackHandler PreHandler { get; set; }
        public byte[] PbaData { get; set; }

    }
}
