/*
 * Builds fixed tables for 80 channels in one zone and serves them by index, plus version-based and
 * fixed defaults. The static constructor fills talkaround flags, CP_USELD keys, receive-only flags
 * and receive and transmit frequencies once, before any getter can run. The getters only read
 * those arrays. Channels 0-7 and 40-47 allow talkaround and transmit 0.750 above receive, while
 * the rest transmit on their receive frequency.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TALVINOR.RadioFeatures.Consts
{
    public class AssemblyHelper
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this call into a caller, which would make
        /// GetExecutingAssembly report the caller's assembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Assembly GetAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
    }

    public static class CBChannelConsts
    {
        public const int CBZONE_COUNT = 1;
        public const int CBCHANNEL_COUNT = 80;

        public static readonly BLVersion R24B = new BLVersion("08.04.05");

        /// <summary>
        /// Each table has one entry per channel, indexed 0 to 79. Field initializers create the
        /// tables before the static constructor body fills them.
        /// </summary>
        private static readonly string[] CP_USELD = new string[CBCHANNEL_COUNT];
        private static readonly bool[] AllowTalkaroundValues = new bool[CBCHANNEL_COUNT];
        private static readonly bool[] RXOnlyValues = new bool[CBCHANNEL_COUNT];
        private static readonly decimal[] RXFrequencyValues = new decimal[CBCHANNEL_COUNT];
        private static readonly decimal[] TXFrequencyValues = new decimal[CBCHANNEL_COUNT];

        static CBChannelConsts() 
        {
            InitializeAlloqTalkAroundAndRxOnly();
            InitializeFreqency();
        }

        /// <summary>
        /// Channels are spaced 0.025 apart in two interleaved banks. Channel 0 receives at 476.425
        /// and channel 39 at 477.400, while channel 40 starts 0.0125 higher at 476.4375.
        /// </summary>
        private static void InitializeFreqency()
        {
            decimal RXStart = 476.425000M;
            decimal step = 0.025000M;
            for (int i = 0; i < 40; i++)
            {
                RXFrequencyValues[i] = RXStart + i * step;
            }

            RXStart = 476.437500M;
            for (int i = 40; i < 80; i++)
            {
                RXFrequencyValues[i] = RXStart + (i - 40) * step;
            }

            // Channels 0-7 transmit 0.750 above receive; for example, channel 0 receives 476.425
            // and transmits 477.175. Channels 8-39 start at 476.625, which equals their receive
            // frequency.
            decimal TXStart = 477.175000M;
            for (int i = 0; i < 8; i++)
            {
                TXFrequencyValues[i] = TXStart + i * step;
            }

            TXStart = 476.625000M;
            for (int i = 8; i < 40; i++)
            {
                TXFrequencyValues[i] = TXStart + (i - 8) * step;
            }

            // The second bank repeats this split with the 0.0125 offset: channels 40-47 transmit
            // 0.750 above receive, and channels 48-79 transmit on their receive frequency.
            TXStart = 477.187500M;
            for (int i = 40; i < 48; i++)
            {
                TXFrequencyValues[i] = TXStart + (i - 40) * step;
            }

            TXStart = 476.637500M;
            for (int i = 48; i < 80; i++)
            {
                TXFrequencyValues[i] = TXStart + (i - 48) * step;
            }
        }

        private static void InitializeAlloqTalkAroundAndRxOnly()
        {
            for (int i = 0; i < CBCHANNEL_COUNT; i++)
            {
                // Talkaround and CP_USELD are set together, so each channel that allows talkaround
                // gets the OFF key and every other channel gets the ON key.
                if ((i >= 0 && i < 8) || (i >= 40 && i < 48))
                {
                    AllowTalkaroundValues[i] = true;
                    CP_USELD[i] = CP_USELD_Lov.OFF.Key;
                }
                else
                {
                    AllowTalkaroundValues[i] = false;
                    CP_USELD[i] = CP_USELD_Lov.ON.Key;
                }

                // Only channels 21, 22, 60, 61 and 62 are receive-only.
                if (i == 21 || i == 22 || i == 60 || i == 61 || i == 62)
                {
                    RXOnlyValues[i] = true;
                }
                else
                {
                    RXOnlyValues[i] = false;
                }
            }
        }

        /// <summary>
        /// The index must be 0 to 79, or this throws IndexOutOfRangeException; the other getters
        /// behave the same way.
        /// </summary>
        public static string GetCP_USELD(int index)
        {
            return CP_USELD[index];
        }

        public static bool GetAllowTalkaroundValue(int index)
        {
            return AllowTalkaroundValues[index];
        }

        public static bool GetRXOnlyValue(int index)
        {
            return RXOnlyValues[index];
        }

        public static decimal GetRXFrequencyValue(int index)
        {
            return RXFrequencyValues[index];
        }

        public static decimal GetTXFrequencyValue(int index)
        {
            return TXFrequencyValues[index];
        }

        /// It is 124dBm in RRSP, 80dBm in CP for backwards compatibility, and because CB needs more tolerence for it usually
        /// Startted from R4.11.0, defautl value is 80, keep 124 if less than R4.11.0
        public const int CP_MTSTFCCTP1RSSITHRSHD_SUBS_DefaultValue = -80;
        public const int CP_MTSTFCCTP1RSSITHRSHD_SUBS_DefaultValue_R4APre = -124;
        /// <summary>
        /// Versions at or above R24B get -80 and older ones get -124; the &gt;= test uses
        /// BLVersion's comparison operator.
        /// </summary>
        public static int RSSIDefaultValue(BLVersion cpVersion)
        {
            if (cpVersion >= R24B)
            {
                return CP_MTSTFCCTP1RSSITHRSHD_SUBS_DefaultValue;
            }
            return CP_MTSTFCCTP1RSSITHRSHD_SUBS_DefaultValue_R4APre;
        }

        public const int CP_TOT_DefaultValue = 180;
    }
}
