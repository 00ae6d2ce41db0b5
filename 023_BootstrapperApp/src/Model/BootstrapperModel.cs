/*
 * Holds the state of one installer run: the current package, progress, needed disk space, cancel
 * and downgrade flags, and the detected and planned actions, with no change notifications.
 */
using WixToolset.BootstrapperApplicationApi;

namespace BootstrapperApp.Model
{
    public class BootstrapperModel
    {
        public string Version;
        public string Package { get; set; }
        public int Progress { get; set; }
        public long RequiredDiskSpace { get; set; }
        public bool IsInstallationCanceled { get; set; }
        public bool IsDowngrade { get; set; }
        public LaunchAction PlannedAction { get; set; }
        public InstallationState InstallState { get; set; }
        public UpgradeDetectionState UpgradeDetectState { get; set; }
    }
}
