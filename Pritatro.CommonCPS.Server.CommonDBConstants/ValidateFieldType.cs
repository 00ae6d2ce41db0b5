namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in the order
    /// their first users come in the build order.
    /// None comes first, so a value never set reads None.
    /// </summary>
    public enum ValidateFieldType
    {
        None,
        Radio,
        Codeplug,
        Group,
        Configuration,
        Job,
        Template,
        MatrixKey,
        System,
        PCRSystem,
        DataProfile,
        Package,
        QuerySummary,
        QueryGroup,
        Support,
        SACRecord,
        TGSARecord,
        Duplicated,
        Redefined,
        IPProgramSystem,
        ApplicationFeature,
        OtapAuthKey,
        IsUsedByFirmware,
        Update,
        JobRadioLink,
        All,
        PreSharedKey,
        MatrixM1EncryptionKey,
        QuerySummaryRecord,
        RASKEY,
        Sac,
        MatrixKeyValidate,
        TgsaRecord,
        Valid,
        CompleteJobField,
        JobContainerStatus,
        UseDB,
        Timestamp,
        DateTimeCheck,
        DEVICE,
        TEMPLATE,
        ForUpdateOrDelete,
        VirtualCodeplug,
        WorkingConfiguration,
        TelePortSet,
    }
}
