using System;
using System.Collections.Generic;
using System.Linq;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_WAVEMODE_Lov

    /// <summary>
    /// Datatype for parameter The mode of WAVE and LMR user. WAVE can be LMR preferred or WAVE preferred
    /// WAVE preferred user can request for LMR bridge (call from WAVE to LMR). Whereas LMR preferred user can request for WAVE bridge (call from LMR to WAVE)
    /// </summary>
    [Serializable()]
    public static class CP_WAVEMODE_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_WAVEMODE_Lov with name: 'WAVE_DISABLED' and display value: 'WAVE_DISABLED'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> WAVE_DISABLED = new KeyValuePair<string, Int32?>("WAVE_DISABLED", 0);
        /// <summary>
        /// LOV value for parameter CP_WAVEMODE_Lov with name: 'WAVE_ONLY' and display value: 'WAVE_ONLY'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> WAVE_ONLY = new KeyValuePair<string, Int32?>("WAVE_ONLY", 1);
        /// <summary>
        /// LOV value for parameter CP_WAVEMODE_Lov with name: 'WAVE_LMR_MIXED' and display value: 'WAVE_LMR_MIXED'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> WAVE_LMR_MIXED = new KeyValuePair<string, Int32?>("WAVE_LMR_MIXED", 2);
        /// <summary>
        /// LOV value for parameter CP_WAVEMODE_Lov with name: 'MIX_PREFER_LMR' and display value: 'MIX_PREFER_LMR'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> MIX_PREFER_LMR = new KeyValuePair<string, Int32?>("MIX_PREFER_LMR", 3);
        /// <summary>
        /// LOV value for parameter CP_WAVEMODE_Lov with name: 'MIX_PREFER_WAVE' and display value: 'MIX_PREFER_WAVE'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> MIX_PREFER_WAVE = new KeyValuePair<string, Int32?>("MIX_PREFER_WAVE", 4);
        /// <summary>
        /// LOV value for parameter CP_WAVEMODE_Lov with name: 'BRIDGE' and display value: 'BRIDGE'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> BRIDGE = new KeyValuePair<string, Int32?>("BRIDGE", 5);
    }
    #endregion
}
