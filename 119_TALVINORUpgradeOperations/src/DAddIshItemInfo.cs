/*
 * Callback signature passed to the native ISH readers, receiving one unsigned 16-bit value per
 * call.
 */
using System;

namespace TALVINOR.Upgrade.Operations
{
    internal delegate void DAddIshItemInfo(UInt16 strishInfo);
}
