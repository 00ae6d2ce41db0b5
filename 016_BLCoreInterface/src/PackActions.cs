using System;

namespace BL.Core.Interface
{
    /// <summary>
    /// Extra steps taken while a document is packed; callers test them as flags.
    /// </summary>
    [Flags]
    public enum PackActions
    {
        Nothing = 0,
        APDynEnumPack = 1,
    }

    /// <summary>
    /// Extra steps taken when a document enters edit mode after unpacking; callers test them as
    /// flags, Nothing means none.
    /// </summary>
    [Flags]
    public enum UnpackActions
    {
        Nothing = 0,
        APResetToDefaultVal = 1,
        APResetMVODefaultVal = 2,
    }
}
