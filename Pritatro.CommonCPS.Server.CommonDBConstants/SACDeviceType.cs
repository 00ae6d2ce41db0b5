namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum SACDeviceType
    {
        DGP,
        MotSolutionsRadio,
        RDAC,
        RNC_CCGW,
        Controller,
        NonRDAC,
        FenvazaDevice,
        NonPritatroRadio,
        Console,
        VoiceGateway,
        DataGateway,
        Mobile,
        MOTOSAC,
        SUSAC,
        GWSAC,
        RFSAC,
        ACCUMULATION,
        RF_CONV,
        RF_MOTOTURBOCONV,
        TP_IP_GATEWAY,
        MOTOBRIDGE,
        STANDALONE,
        KVL4K5VPhone,
        SpectraConsole,
        SpectraConsoleRFSite,
        VehicularGateway,
        VehiclularGatewayRFSite,
        MOTOTRBO,
    }
}
