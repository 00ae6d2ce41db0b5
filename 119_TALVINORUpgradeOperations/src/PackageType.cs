/*
 * Numbers the three package kinds from 1, so default value zero names none.
 */
namespace TALVINOR.Upgrade.Operations
{
    enum PackageType
    {
        Codeplug = 1,
        Firmware = 2,
        PakInfo = 3
    }
}
