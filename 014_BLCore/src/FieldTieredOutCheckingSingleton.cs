/*
 * Exposes one shared FieldTieredOutChecking, created once at type initialization.
 */
namespace BL.Core
{
    public static class FieldTieredOutCheckingSingleton
    {
        public static FieldTieredOutChecking Instance { get; } = new FieldTieredOutChecking();
    }
}
