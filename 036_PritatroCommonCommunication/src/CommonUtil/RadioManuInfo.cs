namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// The manufacturer information a TETRA radio answers to ATI (050's ATGetRadioInfo).
    /// </summary>
    public class RadioManuInfo
    {
        public string Manufacturer { get; set; }
        public string ModelType { get; set; }
        public string TEI { get; set; }
        public string ISSI { get; set; }
        public string GSSI { get; set; }
        public string swVer { get; set; }
        public string chVer { get; set; }
        public string OPTA { get; set; }
        public string cpuID { get; set; }
    }
}
