using System;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Callers combine the members with | and &amp;: each takes one bit, in order; nothing shows
    /// other numbers.
    /// </summary>
    [Flags]
    public enum ChangeIndicator
    {
        BLUETOOTH_SENSOR = 1 << 0,
        CODEPLUG = 1 << 1,
        OPTIONS = 1 << 2,
        UCM_FW = 1 << 3,
        LANGUAGE_PACKS = 1 << 4,
        TXT_MSG_TEMPLATE = 1 << 5,
        TEXT_TO_SPEECH = 1 << 6,
        VOICE_ANNOUNCEMENT = 1 << 7,
        GENERATE_FW = 1 << 8,
        GENERATE_LPCM = 1 << 9,
        GENERATE_VOICE_ANNOUNCEMENT = 1 << 10,
        GENERATE_TEXT_TO_SPEECH = 1 << 11,
        GENERATE_PCR_BLUETOOTH_SENSOR_FILE = 1 << 12,
        GENERATE_PCR_CFS_CONFIG_FILE = 1 << 13,
        GENERATE_LICENSE = 1 << 14,
        ModePolicy = 1 << 15,
    }
}
