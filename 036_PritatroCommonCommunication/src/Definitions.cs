/*
 * Holds shared four-character string IDs, the maximum transport packet size, and a set of numbered
 * record types.
 */
using System;

namespace Pritatro.Common.Communication
{
    public static class Definitions
    {
    
        public const String PSDT_PSDT_A_ID = "PDTA";
        public const String PSDT_PSDT_B_ID = "PDTB";
        public const String PSDT_HOST_FIRMWARE_A_ID = "HFWA";
        public const String PSDT_HOST_FIRMWARE_B_ID = "HFWB";
        public const String PSDT_HOST_FIRMWARE_S_ID = "HFWS";//Paradise Full Rom
        public const String PSDT_DSP_FIRMWARE_A_ID = "DFWA";
        public const String PSDT_DSP_FIRMWARE_B_ID = "DFWB";
        public const int MaxTransportPacketSize = 1400;
    }

    /// <summary>
    /// Each member's value equals the digit in its name, so S7 is 7; there are no members for 4 to
    /// 6.
    /// </summary>
    public enum SrecType
    {
        S0 = 0,
        S1 = 1,
        S2 = 2,
        S3 = 3,
        S7 = 7,
        S8 = 8,
        S9 = 9,
    }
}
