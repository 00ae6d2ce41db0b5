using System;

namespace Pritatro.Common.Communication.Pba
{
    /// <summary>
    /// How a FileItem is copied to the radio (the first FileItem argument). The welcome bitmap's
    /// file item passes 35 (0x23), which is these three flags together.
    /// </summary>
    [Flags]
    public enum FileCopyType : ushort
    {
        WEB_FILE = 0x01,
        DELETE_OLD = 0x02,
        NAME_REQIRED = 0x20,
    }
}
