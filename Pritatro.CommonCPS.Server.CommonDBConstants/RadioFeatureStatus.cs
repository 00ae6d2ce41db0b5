namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// No caller, comment or data shows their numbers, so the members are numbered in order.
    /// </summary>
    public enum RadioFeatureStatus
    {
        Disabled,
        ENABLED_EXTERNAL,
        PURCHASED_EXTERNAL,
        DISABLED_UNLOCKABLE,
        ENABLED_INTERNAL,
        PURCHASED_INTERNAL,
        DISABLED_INTERNAL,
        NotSupported,
        PurchasedAndConfigurationNotUsed,
        FreeAndConfigurationUsed,
        FreeAndConfigurationNotUsed,
        PurchasedAndConfigurationUsed,
        PurchasedAndConfigurationNotUsedButInvalid,
        NotPurchasedAndConfigurationUsed,
        NotInUse,
        NotPurchasedAndConfigurationNotUsed,
        RadioCannotHaveThisFeature,
        NotPaid,
        Missing,
        Extra,
        QuantityError,
        DONE,
    }
}
