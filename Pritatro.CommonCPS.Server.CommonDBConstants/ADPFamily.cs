namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The product family that the shared ASTRO digital platform constraints (122 SharedConstrains:
    /// ASTRO25 unit IDs, DVRS, MDC IDs, Bluetooth DUN) are limited to through [ProductCPVersion].
    /// </summary>
    public static class ADPFamily
    {
        public const ProductFamily Radio = ProductFamily.APX;
    }
}
