using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Контрольные Каналы
    /// </summary>
    [Serializable]
    public static class ControlChannelsItemsSet
    {
        /// <summary>
        /// Изменение частоты приема
        /// </summary>
        public const string RXFrequency_MHz = "TRKSCCLELL_RXFREQ"; // uint

        /// <summary>
        /// Изменение частоты передачи
        /// </summary>
        public const string TXFrequency_MHz = "TRKSCCLELL_TXFREQ"; // uint
    }
}
