namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// The product line the client runs for (RuntimeInfo.PACIdentifier); Unspecified is the value
    /// before one is set (callers that wrote None or UNKNOWN were pointed at it). Callers send and compare its name (ToString), so each line has one name
    /// only: a caller that wrote another spelling (Pcr, PcrityClient, Matrix, MOTOTRBO, APX, APXNext,
    /// Android ...) was pointed at it. No caller shows their numbers, so they are numbered in order.
    /// Future is the line the force-load set map was written for besides PCR; nothing sets it yet.
    /// </summary>
    public enum PACIdentifier
    {
        Unspecified,
        ASTRO,
        PCR,
        TELTERA,
        Vpa,
        /// <summary>The line whose zones hold their channels in a "Channel" field (RMZoneList1).</summary>
        Nienver,
        Radius,
        Apx,
        MXM,
        Common,
        MC750,
        Future,
        /// <summary>The radio management client of a server (help served on its home page).</summary>
        RM,
        CSS,
        CPS1,
        CPS2,
        CPS3,
        BCD35AndAbove,
        /// <summary>The lines the server session names (RMCInfo.Pac): CPS, WPM, MUR and PAC1 to PAC3.</summary>
        CPS,
        WPM,
        MUR,
        PAC1,
        PAC2,
        PAC3,
        XTS5000,
        XTS3000,
        XTN,
        VRM,
        VLR,
        TAIT,
        SRO,
        PSR,
        CPlus,
        BLL,
        // The lines 084's configuration editor names besides these (its CurPacType and preload
        // fields map them onto PACType); nothing sets them yet.
        XE,
        CP200D,
        CPProgress,
        Astro2500,
        Atria,
        Capitala,
        PcrConfigEditor,
        // The lines 082's commands name besides these (DP and SP as PacIdentifier also holds them,
        // FACTAPI the one that migrates with a default region); nothing sets them yet.
        DP,
        SP,
        FACTAPI,
        // The lines 082's commands test for besides these (licences, IP programming systems, MVO).
        ACN,
        DIT,
        MototrboPro,
        FACTCPS,
        NEW_MR,
        // The lines 082's commands test for besides these (licence assignment,
        // MVO selection, schedule and restore jobs, compare filters, batch jobs, SRO dialogs).
        ASTRO_25,
        AWS,
        Admin,
        Basic,
        Evolve,
        PBA,
        Plus,
        RM_PCR,
        XPR,
        // The line the resource group list loads the server's resources for besides RM.
        RA,
        // The PCR line whose client hides the radio licence module (098); nothing sets it yet.
        BMD,
    }
}
