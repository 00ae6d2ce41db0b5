namespace TALVINOR.RadioFeatures.CompileLogic.Classifier
{
    /// <summary>
    /// Codeplug versions at which the DMR3 channel and list layouts change; the classifiers compare
    /// a codeplug's version against them. Each value is major * 100 + minor of the codeplug version,
    /// so the order is the version order. The list entry classifiers name 10.00, 10.05 and 14.00
    /// after the releases 2.6, 2.8 and 2.9 (PCR_2_8 and V_10_05 are both 10.05).
    /// </summary>
    internal enum PCRVersion
    {
        V_6 = 600,
        PCR_2_6 = 1000,
        V_10_05 = 1005,
        PCR_2_8 = 1005,
        V_14 = 1400,
        PCR_2_9 = 1400
    }
}
