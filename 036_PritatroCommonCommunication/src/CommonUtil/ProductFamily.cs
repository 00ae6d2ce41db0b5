namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// The product family a device reports. It is not the server's product family
    /// (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily): ProductFamilyConverter maps one
    /// to the other (FM2 to FMR2 and back). No caller, comment or data shows their numbers, so the
    /// members are numbered in the order their first users come in the build order.
    /// </summary>
    public enum ProductFamily
    {
        MARS,
        ASTRO_25,
        Unknown,
        PCR,
        TELTERA,
        Astro,
        FM,
        FM2,
        MTX,
        APX,
        APXT,
        VM,
        MOTOTRBO,
        WAVE,
        EMBEDDED,
        VHF,
        UHF,
        DUALBAND,
        BLUETOOTHMANAGER,
        QuantarMxr,
        Paradise,
        ParadiseLight,
        Bahama,
        Phonix,
        Matrix,
        MatrixRepeater,
        mtsi,
        CentraCom,
        MxP,
        MATRIXR,
        MATRIXMR,
        ASTRO25,
        CP,
        DP,
        TypeDP4000,
        None,
        PCR_R5,
        R5AP,
        MOTOTRBO_1_SITE,
        MNP300,
        MNP200,
    }
}
