using System;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// What changed in a radio, in a codeplug's ChangeIndicator beside the ChangeIndicator bits:
    /// they take the next free bits, as nothing shows theirs.
    /// </summary>
    [Flags]
    public enum ChangeRadioIndicatorFlags
    {
        EEPROM = 1 << 16,
        FLASHCODE_CHANGED = 1 << 17,
        EEPROM_TO_FLASHCODE = 1 << 18,
    }

    /// <summary>
    /// How an imported codeplug overwrites the radio's (ChangeIndicator bits after
    /// ChangeRadioIndicatorFlags).
    /// </summary>
    [Flags]
    public enum OverwriteIndicator
    {
        FlashOverwrited = 1 << 19,
        MstSequnceChanged = 1 << 20,
    }
}
