using System;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// One APK application of a radio's sync data (SyncDataTypes.ApkApplicationData). Its values
    /// are set by field id from the sync records; no caller names a field of it.
    /// </summary>
    [Serializable]
    public class ApkApplicationDesc
    {
    }

    /// <summary>
    /// One application shortcut of a radio's sync data (SyncDataTypes.TELTERAApplicationShortcutData).
    /// Its values are set by field id from the sync records; no caller names a field of it.
    /// </summary>
    [Serializable]
    public class TELTERAShortcutDesc
    {
    }
}
