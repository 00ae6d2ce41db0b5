using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// The extended identity of an ASTRO radio: the versions of its parts and its encrypted serial
    /// number (ESN), which keys the radio's passwords.
    /// </summary>
    [Serializable]
    public class AstroDeviceInfo : ExtendedDeviceInfo
    {
        public string UUID { get; set; }
        public string TuneVersion { get; set; }
        public string PsdtVersion { get; set; }
        public string MaceFlashVersion { get; set; }
        public string DspVersion { get; set; }
        public string BootloaderVersion { get; set; }
        public string OptionBoardFlashImageType { get; set; }
        public string OptionBoardFlashImageVersion { get; set; }
        public string OptionBoardHardwareHostVersion { get; set; }
        public bool OptionBoardHardwareNotPresentFlag { get; set; }
        public string OptionBoardHardwareType { get; set; }
        public string OptionBoardName { get; set; }
        public string ConsoletteBoardHardwareType { get; set; }
        public string ConsoletteBoardHardwareHostVersion { get; set; }
        public string MaceSecureHardwareType { get; set; }
        public string MaceSecureHardwareVersion { get; set; }
        public byte[] ESN { get; set; }
    }
}
