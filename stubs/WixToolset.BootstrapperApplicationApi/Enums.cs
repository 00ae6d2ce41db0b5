// Stand-in for the enums of the WiX bootstrapper application API: only the members the installer
// names, numbered in order.
namespace WixToolset.BootstrapperApplicationApi
{
    public enum LogLevel { None, Standard, Verbose, Debug, Error }

    public enum LaunchAction { Unknown, Layout, Uninstall, Install, Repair, UpdateReplace }

    public enum Display { Unknown, Embedded, None, Passive, Full }

    public enum ResumeType { None, Unexpected, Reboot, RebootPending, Arp }

    public enum PackageState { Unknown, Obsolete, Absent, Present }

    public enum RequestState { None, Absent, Present, ForcePresent, Repair, Mend }

    public enum Result { None, Ok, Cancel, Abort, Retry, Ignore, Error }

    public enum ApplyRestart { None, RestartRequired, RestartInitiated }

    public enum ErrorType { Elevate, WindowsInstaller, ExePackage }

    public enum RelatedBundlePlanType { None }

    public enum BOOTSTRAPPER_APPLYCOMPLETE_ACTION { None, Restart }
}
