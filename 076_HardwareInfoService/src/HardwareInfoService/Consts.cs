/*
 * Holds the minimum RAM in gigabytes and the minimum logical processor count that the checks use.
 */
namespace HardwareInfoService
{
    internal class Consts
    {
        internal const float MinRamSize = 4;

        internal const int MinProcessorCount = 6;
    }
}
