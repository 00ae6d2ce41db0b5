using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This class contains the constant values of the configuration parameters of the Accessories Feature
    /// </summary>
    [Serializable]
    public static class AccessoriesSet
    {
        /// <summary>
        /// FID for the Hook Type, Required MNDT version is 08.50.01 or Higher
        /// </summary>
        public const string HookType = "RC_HOOKTYPE";

        /// <summary>
        /// FID for the Enable External Volume Control
        /// </summary>
        public const string VolumeControl = "ACCY_VOLCTRLEN";

        /// <summary>
        /// FID for the Ignition Sense
        /// </summary>
        public const string IgnitionSense = "AC_IGNSNSETYPE";

        /// <summary>
        /// FID for the Ignition Sense Auto Power Down Timer
        /// </summary>
        public const string IgnitionSenseAutoPowerDownTimer_min = "AC_IGNSSATPRDNTM";

        /// <summary>
        /// FID for the Handset Enable
        /// </summary>
        public const string Handset = "AC_HNDSETEN";

        /// <summary>
        /// FID for the Analog Accessory Microphone Gain
        /// </summary>
        public const string AnalogAccessoryMicGain_dB = "RC_EXTANLGFX";

        /// <summary>
        /// FID for the Digital Accessory Microphone Gain
        /// </summary>
        public const string DigitalAccessoryMicGain_dB = "RC_EXTDIGFX";

        /// <summary>
        /// FID for the Max External Speaker Output
        /// </summary>
        public const string RC_MAXEXTRALOUDACCY = "RC_MAXEXTRALOUDACCY";

        /// <summary>
        /// FID for the RX Audio Type
        /// </summary>
        public const string RXAudioType = "AC_RXAUDTYP";

        /// <summary>
        /// FID for the Data Revert Channel Zone
        /// </summary>
        public const string ACCY_DATARVTCHNL_Zone = "ACCY_DATARVTCHNL_Zone";

        /// <summary>
        /// FID for the Data Revert Channel
        /// </summary>
        public const string DataRevertChannel = "ACCY_DATARVTCHNL";

        /// <summary>
        /// FID for the Analog Accessory Emphasis
        /// </summary>
        public const string AnalogAccessoryEmphasis = "BR_ACCAUDIOEMPS";

        /// <summary>
        /// FID for the Audio Type
        /// </summary>
        public const string AudioType = "BR_RPTRAUDIOTYPE";

        /// <summary>
        /// FID for the Audio Priority
        /// </summary>
        public const string AudioPriority = "BR_CALLPREEPTNPRY";

        /// <summary>
        /// FID for the TX Audio Priority
        /// </summary>
        public const string AC_TXAUDIOPRIORITY_TXAudioPriority = "AC_TXAUDIOPRIORITY";

        /// <summary>
        /// FID for the Repeater Audio Priority
        /// </summary>
        public const string AC_REPEATAUDIOPRIORITY_RepeaterAudioPriority = "AC_REPEATAUDIOPRIORITY";

        /// <summary>
        /// FID for Enable/Disable Repeat Path
        /// </summary>
        public const string DisableRepeatPath = "BR_EXTTXCTRLMODE";

        /// <summary>
        /// FID for the Debounce Duration
        /// </summary>
        public const string DebounceDuration_ms = "AC_DBDURATION";

        /// <summary>
        /// FID for the Cable Type
        /// </summary>
        public const string CableType = "ACCY_3RDPPCBLMD";

        /// <summary>
        /// FID for the Analog Accessory Microphone Gain
        /// </summary>
        public const string AnalogMicGain_dB = "RC_BTANAMICGAIN";

        /// <summary>
        /// FID for the Digital Accessory Microphone Gain
        /// </summary>
        public const string DigitalMicGain_dB = "RC_BTDIGMICGAIN";

        /// <summary>
        /// FID for the GPIO_2 Debounce
        /// </summary>
        public const string GPIO_2Debounce = "AC_GPIO2DB";

        /// <summary>
        /// FID for the GPIO_6 Debounce
        /// </summary>
        public const string GPIO_6Debounce = "AC_GPIO6DB";

        /// <summary>
        /// FID for the GPIO_4 Debounce
        /// </summary>
        public const string GPIO_4Debounce = "AC_GPIO4DB";

        /// <summary>
        /// FID for the GPIO_7 Debounce
        /// </summary>
        public const string GPIO_7Debounce = "AC_GPIO7DB";

        /// <summary>
        /// FID for the GPIO_8 Debounce
        /// </summary>
        public const string GPIO_8Debounce = "AC_GPIO8DB";

        /// <summary>
        /// FID for the GPIO_10 Debounce
        /// </summary>
        public const string GPIO_10Debounce = "AC_GPIO10DB";

        /// <summary>
        /// FID for the Alarm
        /// </summary>
        public const string Alarm = "AC_HLCONFIG";

        /// <summary>
        /// FID for the Duration
        /// </summary>
        public const string Duration_sec = "AC_HLDUR";

        /// <summary>
        /// FID for the Delay Time
        /// </summary>
        public const string DelayTime_sec = "AC_HLDELAYTMR";

        /// <summary>
        /// FID for the Remote Control Mode
        /// </summary>
        public const string RemoteControlMode = "BR_WLREMCONMODE";

        /// <summary>
        /// FID for the Audio Accessory Path
        /// </summary>
        public const string WireMode = "BR_WL2W4WMODE";

        /// <summary>
        /// FID for the Line Impedance
        /// </summary>
        public const string LineImpedance = "BR_WLLINEIMPE";

        /// <summary>
        /// FID for the CTCSS/CDCSS Audio Transparency
        /// </summary>
        public const string TXGuardTone = "BR_WLTXGUARDTONE";

        /// <summary>
        /// FID for the Transmit Interrupt
        /// </summary>
        public const string PTTDropoutTimer_ms = "BR_WLPTTDROPOUTTIMER";

        /// <summary>
        /// FID for the Revert Channel Zone
        /// </summary>
        public const string BR_WLRVRTCI_Zone = "BR_WLRVRTCI_Zone";

        /// <summary>
        /// FID for the Revert Channel
        /// </summary>
        public const string RevertChannel = "BR_WLRVRTCI";

        /// <summary>
        /// FID for the Monitor Mode
        /// </summary>
        public const string MonitorMode = "BR_WLMONITORMODE";

        /// <summary>
        /// FID for the Squelch Hysteresis
        /// </summary>
        public const string SquelchHysteresis_dB = "BR_WLSQHYSTER";

        /// <summary>
        /// FID for the High Gain Talk Around
        /// </summary>
        public const string HLGTALCMode = "BR_WLHLGTALCMODE";

        /// <summary>
        /// FID for the Status Tone
        /// </summary>
        public const string StatusTone = "BR_WLSTATUSTONE";

        /// <summary>
        /// FID for the Squelch Tail Elimination
        /// </summary>
        public const string RXGuardTone = "BR_WLRXGUARDTONE";

        /// <summary>
        /// FID for the Repeater Fallback Timer
        /// </summary>
        public const string RepeaterFallbackTimer_ms = "BR_WLREPFBTIMER";

        /// <summary>
        /// FID for the RX Squelch Mode
        /// </summary>
        public const string RXSquelchMode = "BR_WLRXSQMODE";

        /// <summary>
        /// FID for the Enable Audio Volume Knob Beep
        /// </summary>
        public const string ACCY_VOLFDBKEN = "ACCY_VOLFDBKEN";

        /// <summary>
        /// FID for the Power Up Delay Timer_ms
        /// </summary>
        public const string ACCY_PWRUPDEL = "ACCY_PWRUPDEL";

        /// <summary>
        /// FID for the Number of Entries
        /// </summary>
        public const string ACCY_NUMENT = "ACCY_NUMENT";

        /// <summary>
        /// FID for the Vendor ID
        /// </summary>
        public const string ACCY_VNDRID = "ACCY_VNDRID";

        /// <summary>
        /// FID for the Data Revert Channel Zone
        /// </summary>
        public const string ACCY_PREDATARVTCHNL_Zone = "ACCY_PREDATARVTCHNL_Zone";

        /// <summary>
        /// FID for the Data Revert Channel
        /// </summary>
        public const string ACCY_PREDATARVTCHNL = "ACCY_PREDATARVTCHNL";

        /// <summary>
        /// FID for the Data Revert Channel ID
        /// </summary>
        public const string ACCY_PREDATARVTCHNLID = "ACCY_PREDATARVTCHNLID";

        /// <summary>
        /// FID for the DataRevertZone
        /// </summary>
        public const string ACCY_DATARVTZONE = "ACCY_DATARVTZONE";

        /// <summary>
        /// FID for the DataRevertChannelIndex
        /// </summary>
        public const string ACCY_DATARVTCHNLINDEX = "ACCY_DATARVTCHNLINDEX";

        /// <summary>
        /// FID for the DataRevertZone
        /// </summary>
        public const string ACCY_PREDATARVTZONE = "ACCY_PREDATARVTZONE";

        /// <summary>
        /// FID for the GPIO 1
        /// </summary>
        public const string AC_GPIO1 = "AC_GPIO1";

        /// <summary>
        /// FID for the GPIO 2
        /// </summary>
        public const string AC_GPIO2 = "AC_GPIO2";

        /// <summary>
        /// FID for the GPIO 3
        /// </summary>
        public const string AC_GPIO3 = "AC_GPIO3";

        /// <summary>
        /// FID for the GPIO 4
        /// </summary>
        public const string AC_GPIO4 = "AC_GPIO4";

        /// <summary>
        /// FID for the GPIO 5
        /// </summary>
        public const string AC_GPIO5 = "AC_GPIO5";

        /// <summary>
        /// FID for the GPIO 6
        /// </summary>
        public const string AC_GPIO6 = "AC_GPIO6";

        /// <summary>
        /// FID for the GPIO 7
        /// </summary>
        public const string AC_GPIO7 = "AC_GPIO7";

        /// <summary>
        /// FID for the GPIO 8
        /// </summary>
        public const string AC_GPIO8 = "AC_GPIO8";

        /// <summary>
        /// FID for the GPIO 9
        /// </summary>
        public const string AC_GPIO9 = "AC_GPIO9";

        /// <summary>
        /// FID for the GPIO 10
        /// </summary>
        public const string AC_GPIO10 = "AC_GPIO10";

        /// <summary>
        /// FID for the GPIO 11
        /// </summary>
        public const string AC_GPIO11 = "AC_GPIO11";

        /// <summary>
        /// FID for the GPIO 12
        /// </summary>
        public const string AC_GPIO12 = "AC_GPIO12";

        /// <summary>
        /// FID for the GPIO 1 Alarm Name
        /// </summary>
        public const string AC_GPIO1AL = "AC_GPIO1AL";

        /// <summary>
        /// FID for the GPIO 2 Alarm Name
        /// </summary>
        public const string AC_GPIO2AL = "AC_GPIO2AL";

        /// <summary>
        /// FID for the GPIO 3 Alarm Name
        /// </summary>
        public const string AC_GPIO3AL = "AC_GPIO3AL";

        /// <summary>
        /// FID for the GPIO 4 Alarm Name
        /// </summary>
        public const string AC_GPIO4AL = "AC_GPIO4AL";

        /// <summary>
        /// FID for the GPIO 5 Alarm Name
        /// </summary>
        public const string AC_GPIO5AL = "AC_GPIO5AL";

        /// <summary>
        /// FID for the GPIO 6 Alarm Name
        /// </summary>
        public const string AC_GPIO6AL = "AC_GPIO6AL";

        /// <summary>
        /// FID for the GPIO 7 Alarm Name
        /// </summary>
        public const string AC_GPIO7AL = "AC_GPIO7AL";

        /// <summary>
        /// FID for the GPIO 8 Alarm Name
        /// </summary>
        public const string AC_GPIO8AL = "AC_GPIO8AL";

        /// <summary>
        /// FID for the GPIO 9 Alarm Name
        /// </summary>
        public const string AC_GPIO9AL = "AC_GPIO9AL";

        /// <summary>
        /// FID for the GPIO 10 Alarm Name
        /// </summary>
        public const string AC_GPIO10AL = "AC_GPIO10AL";

        /// <summary>
        /// FID for the GPIO 11 Alarm Name
        /// </summary>
        public const string AC_GPIO11AL = "AC_GPIO11AL";

        /// <summary>
        /// FID for the GPIO 12 Alarm Name
        /// </summary>
        public const string AC_GPIO12AL = "AC_GPIO12AL";

        /// <summary>
        /// FID for the Enable Horn & Lights
        /// </summary>
        public const string AC_HLEN = "AC_HLEN";

        /// <summary>
        /// FID for Enable Data PTT Over Voice
        /// </summary>
        public const string AC_DATPTTOVRVO = "AC_DATPTTOVRVO";

        /// <summary>
        /// FID for the GPIO 1 Feature
        /// </summary>
        public const string GPIO_1Feature = "AC_GPIO1FS";

        /// <summary>
        /// FID for the GPIO 1 Debounce
        /// </summary>
        public const string GPIO_1Debounce = "AC_GPIO1DB";

        /// <summary>
        /// FID for the GPIO 2 Feature
        /// </summary>
        public const string GPIO_2Feature = "AC_GPIO2FS";

        /// <summary>
        /// FID for the GPIO 3 Feature
        /// </summary>
        public const string GPIO_3Feature = "AC_GPIO3FS";

        /// <summary>
        /// FID for the GPIO 3 Debounce
        /// </summary>
        public const string GPIO_3Debounce = "AC_GPIO3DB";

        /// <summary>
        /// FID for the GPIO 4 Feature
        /// </summary>
        public const string GPIO_4Feature = "AC_GPIO4FS";

        /// <summary>
        /// FID for the GPIO 5 Feature
        /// </summary>
        public const string GPIO_5Feature = "AC_GPIO5FS";

        /// <summary>
        /// FID for the GPIO 5 Debounce
        /// </summary>
        public const string GPIO_5Debounce = "AC_GPIO5DB";

        /// <summary>
        /// FID for the GPIO 6 Feature
        /// </summary>
        public const string GPIO_6Feature = "AC_GPIO6FS";

        /// <summary>
        /// FID for the GPIO 7 Feature
        /// </summary>
        public const string GPIO_7Feature = "AC_GPIO7FS";

        /// <summary>
        /// FID for the GPIO 8 Feature
        /// </summary>
        public const string GPIO_8Feature = "AC_GPIO8FS";

        /// <summary>
        /// FID for the GPIO 9 Feature
        /// </summary>
        public const string GPIO_9Feature = "AC_GPIO9FS";

        /// <summary>
        /// FID for the GPIO 10 Feature
        /// </summary>
        public const string GPIO_10Feature = "AC_GPIO10FS";

        /// <summary>
        /// FID for the GPIO 11 Feature
        /// </summary>
        public const string GPIO_11Feature = "AC_GPIO11FS";

        /// <summary>
        /// FID for the GPIO 12 Feature
        /// </summary>
        public const string GPIO_12Feature = "AC_GPIO12FS";

        /// <summary>
        /// FID for the Plain Text Vendor ID
        /// </summary>
        public const string AC_ACCPKGID = "AC_ACCPKGID";

        /// <summary>
        /// FID for  Transmit GPS Location Reports/GPIO 1
        /// </summary>
        public const string AC_GPIO1_ENABLEGPSREPORT = "AC_GPIO1_ENABLEGPSREPORT";

        /// <summary>
        /// FID for  Transmit GPS Location Reports/GPIO 2
        /// </summary>
        public const string AC_GPIO2_ENABLEGPSREPORT = "AC_GPIO2_ENABLEGPSREPORT";

        /// <summary>
        /// FID for  Transmit GPS Location Reports/GPIO 3
        /// </summary>
        public const string AC_GPIO3_ENABLEGPSREPORT = "AC_GPIO3_ENABLEGPSREPORT";

        /// <summary>
        /// FID for  Transmit GPS Location Reports/GPIO 4
        /// </summary>
        public const string AC_GPIO4_ENABLEGPSREPORT = "AC_GPIO4_ENABLEGPSREPORT";

        /// <summary>
        /// FID for  Transmit GPS Location Reports/GPIO 5
        /// </summary>
        public const string AC_GPIO5_ENABLEGPSREPORT = "AC_GPIO5_ENABLEGPSREPORT";

        /// <summary>
        /// FID for  Transmit GPS Location Reports/GPIO 6
        /// </summary>
        public const string AC_GPIO6_ENABLEGPSREPORT = "AC_GPIO6_ENABLEGPSREPORT";

        /// <summary>
        /// FID for  Transmit GPS Location Reports/GPIO 7
        /// </summary>
        public const string AC_GPIO7_ENABLEGPSREPORT = "AC_GPIO7_ENABLEGPSREPORT";

        /// <summary>
        /// FID for  Transmit GPS Location Reports/GPIO 8
        /// </summary>
        public const string AC_GPIO8_ENABLEGPSREPORT = "AC_GPIO8_ENABLEGPSREPORT";

        /// <summary>
        /// FID for  Transmit GPS Location Reports/GPIO 10
        /// </summary>
        public const string AC_GPIO10_ENABLEGPSREPORT = "AC_GPIO10_ENABLEGPSREPORT";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM1 Zone
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM1_Zone = "MBPTTCHANSELECTION_ITEM1_Zone";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM2 Zone
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM2_Zone = "MBPTTCHANSELECTION_ITEM2_Zone";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM3 Zone
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM3_Zone = "MBPTTCHANSELECTION_ITEM3_Zone";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM4 Zone
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM4_Zone = "MBPTTCHANSELECTION_ITEM4_Zone";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM5 Zone
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM5_Zone = "MBPTTCHANSELECTION_ITEM5_Zone";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM6 Zone
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM6_Zone = "MBPTTCHANSELECTION_ITEM6_Zone";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM7 Zone
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM7_Zone = "MBPTTCHANSELECTION_ITEM7_Zone";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM1
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM1 = "MBPTTCHANSELECTION_ITEM1";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM2
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM2 = "MBPTTCHANSELECTION_ITEM2";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM3
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM3 = "MBPTTCHANSELECTION_ITEM3";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM4
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM4 = "MBPTTCHANSELECTION_ITEM4";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM5
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM5 = "MBPTTCHANSELECTION_ITEM5";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM6
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM6 = "MBPTTCHANSELECTION_ITEM6";

        /// <summary>
        /// FID for the MB_PTT_CH_SEL_ITEM7
        /// </summary>
        public const string MBPTTCHANSELECTION_ITEM7 = "MBPTTCHANSELECTION_ITEM7";

        /// <summary>
        /// FID for the Revert Channel Number
        /// </summary>
        public const string RevertChannelNumber = "BR_WLRVTCHLNUM";

        /// <summary>
        /// FID for the Revert Channel Zone
        /// </summary>
        public const string BR_WL2REVERTCHANNELITEMNAME_ITEM_Zone = "BR_WL2REVERTCHANNELITEMNAME_ITEM_Zone";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq1
        /// </summary>
        public const string TRC_Tone_FREQ1_FunctionSelection = "BR_WLTRC7TONEFREQ1FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq2
        /// </summary>
        public const string TRC_Tone_FREQ2_FunctionSelection = "BR_WLTRC7TONEFREQ2FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq3
        /// </summary>
        public const string TRC_Tone_FREQ3_FunctionSelection = "BR_WLTRC7TONEFREQ3FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq4
        /// </summary>
        public const string TRC_Tone_FREQ4_FunctionSelection = "BR_WLTRC7TONEFREQ4FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq5
        /// </summary>
        public const string TRC_Tone_FREQ5_FunctionSelection = "BR_WLTRC7TONEFREQ5FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq6
        /// </summary>
        public const string TRC_Tone_FREQ6_FunctionSelection = "BR_WLTRC7TONEFREQ6FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq7
        /// </summary>
        public const string TRC_Tone_FREQ7_FunctionSelection = "BR_WLTRC7TONEFREQ7FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq8
        /// </summary>
        public const string TRC_Tone_FREQ8_FunctionSelection = "BR_WLTRC7TONEFREQ8FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq9
        /// </summary>
        public const string TRC_Tone_FREQ9_FunctionSelection = "BR_WLTRC7TONEFREQ9FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq10
        /// </summary>
        public const string TRC_Tone_FREQ10_FunctionSelection = "BR_WLTRC7TONEFREQ10FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq11
        /// </summary>
        public const string TRC_Tone_FREQ11_FunctionSelection = "BR_WLTRC7TONEFREQ11FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq12
        /// </summary>
        public const string TRC_Tone_FREQ12_FunctionSelection = "BR_WLTRC7TONEFREQ12FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq13
        /// </summary>
        public const string TRC_Tone_FREQ13_FunctionSelection = "BR_WLTRC7TONEFREQ13FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq14
        /// </summary>
        public const string TRC_Tone_FREQ14_FunctionSelection = "BR_WLTRC7TONEFREQ14FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq15
        /// </summary>
        public const string TRC_Tone_FREQ15_FunctionSelection = "BR_WLTRC7TONEFREQ15FUNCTIONSELECTION";

        /// <summary>
        /// FID for the TRC CTCSS/CDCSS-Function Select for Square Wave Freq16
        /// </summary>
        public const string TRC_Tone_FREQ16_FunctionSelection = "BR_WLTRC7TONEFREQ16FUNCTIONSELECTION";

        /// <summary>
        /// FID for the Microphone Call target ID
        /// </summary>
        public const string BRDA_MICROPHONECALLTARGETID = "BRDA_MICROPHONECALLTARGETID";

        /// <summary>
        /// FID for the Microphone Call type
        /// </summary>
        public const string BRDA_MICROPHONECALLTYPE = "BRDA_MICROPHONECALLTYPE";

        /// <summary>
        /// FID for the Enables the rear emergency pin prior to power up
        /// </summary>
        public const string EnableRearEmergencyPinPriorToPowerUp = "AC_ENABLEREAREMERGENCYPINPRIORTOPOWERUP";

        /// <summary>
        /// FID for the Enables the speaker DC Bias Control
        /// </summary>
        public const string RC_SPEAKERDCBIASENABLE = "RC_SPEAKERDCBIASENABLE";
    }
}
