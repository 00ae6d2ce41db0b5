namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// The product family a device reports. It is not the server's product family
    /// (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily): ProductFamilyConverter maps one
    /// to the other (FM2 to FMR2 and back). The families are flags (093's PCR validation tests them
    /// with HasFlag against the masks 0x8007A, read and write, and 0x80078, update; None, 0, is
    /// tested apart): the PCR radios' families take the masks' bits, MOTOTRBO (the family a
    /// configuration of the line converts to) the bit that only read and write allow, and PCR, the
    /// line as a whole, is its radios together. Every other family takes an odd number: bit 0 is in
    /// neither mask, so none of them passes; nothing shows their numbers, so they follow in order.
    /// </summary>
    public enum ProductFamily
    {
        MARS = 1,
        ASTRO_25 = 3,
        Unknown = 5,
        PCR = MOTOTRBO_1_SITE | CP | DP | PCR_R5 | R5AP,
        TELTERA = 7,
        Astro = 9,
        FM = 11,
        FM2 = 13,
        MTX = 15,
        APX = 17,
        APXT = 19,
        VM = 21,
        MOTOTRBO = 1 << 1,
        WAVE = 23,
        EMBEDDED = 25,
        VHF = 27,
        UHF = 29,
        DUALBAND = 31,
        BLUETOOTHMANAGER = 33,
        QuantarMxr = 35,
        Paradise = 37,
        ParadiseLight = 39,
        Bahama = 41,
        Phonix = 43,
        Matrix = 45,
        MatrixRepeater = 47,
        mtsi = 49,
        CentraCom = 51,
        MxP = 53,
        MATRIXR = 55,
        MATRIXMR = 57,
        ASTRO25 = 59,
        CP = 1 << 4,
        DP = 1 << 5,
        TypeDP4000 = 61,
        None = 0,
        PCR_R5 = 1 << 6,
        R5AP = 1 << 19,
        MOTOTRBO_1_SITE = 1 << 3,
        MNP300 = 63,
        MNP200 = 65,
    }
}
