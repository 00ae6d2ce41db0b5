namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The product families of the radio subsystems that the schedule job dialog treats apart
    /// (PcrScheduleJobContextValidator compares a radio's family with them).
    /// </summary>
    public static class ProductSubsystemTypes
    {
        public const ProductFamily Astro25RadioSubsystem = ProductFamily.ASTRO25;
        public const ProductFamily DmrRadioSubsystem = ProductFamily.DMR;
        public const ProductFamily TriDentRadioSubsystem = ProductFamily.TriDent;
        public const ProductFamily XRCRadioSubsystem = ProductFamily.XRC;
    }
}
