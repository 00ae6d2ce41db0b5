// Stand-in for the WiX managed bootstrapper application API: the application base class with the
// engine callbacks the installer overrides, the command the bundle was started with, the bundle's
// data and ManagedBootstrapperApplication.Run, which here starts the application on the stand-in
// engine with a command read from this process's own arguments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WixToolset.BootstrapperApplicationApi
{
    public static class ManagedBootstrapperApplication
    {
        public static void Run(BootstrapperApplication application)
        {
            var args = Environment.GetCommandLineArgs().Skip(1).ToArray();
            application.Start(new StandInEngine(), BootstrapperCommand.FromArgs(args));
        }
    }

    public abstract class BootstrapperApplication
    {
        protected IEngine engine;

        internal void Start(IEngine engine, IBootstrapperCommand command)
        {
            this.engine = engine;
            OnCreate(new CreateEventArgs(command));
            Run();
        }

        protected abstract void Run();

        protected virtual void OnCreate(CreateEventArgs args) { }
        protected virtual void OnProgress(ProgressEventArgs args) { }
        protected virtual void OnExecuteProgress(ExecuteProgressEventArgs args) { }
        protected virtual void OnDetectBegin(DetectBeginEventArgs args) { }
        protected virtual void OnDetectPackageComplete(DetectPackageCompleteEventArgs args) { }
        protected virtual void OnDetectComplete(DetectCompleteEventArgs args) { }
        protected virtual void OnPlanBegin(PlanBeginEventArgs args) { }
        protected virtual void OnPlanPackageBegin(PlanPackageBeginEventArgs args) { }
        protected virtual void OnPlanRelatedBundleType(PlanRelatedBundleTypeEventArgs args) { }
        protected virtual void OnPlanComplete(PlanCompleteEventArgs args) { }
        protected virtual void OnApplyBegin(ApplyBeginEventArgs args) { }
        protected virtual void OnExecutePackageBegin(ExecutePackageBeginEventArgs args) { }
        protected virtual void OnExecutePackageComplete(ExecutePackageCompleteEventArgs args) { }
        protected virtual void OnApplyComplete(ApplyCompleteEventArgs args) { }
        protected virtual void OnError(ErrorEventArgs args) { }
    }

    public interface IBootstrapperCommand
    {
        LaunchAction Action { get; }
        Display Display { get; }
        ResumeType Resume { get; }
        string CommandLine { get; }
    }

    public class BootstrapperCommand : IBootstrapperCommand
    {
        public LaunchAction Action { get; set; } = LaunchAction.Install;
        public Display Display { get; set; } = Display.Full;
        public ResumeType Resume { get; set; } = ResumeType.None;
        public string CommandLine { get; set; } = string.Empty;

        /// <summary>/quiet or /silent runs without UI, /passive with progress only; /uninstall and
        /// /layout pick the action.</summary>
        public static BootstrapperCommand FromArgs(string[] args)
        {
            bool Has(params string[] names) => args.Any(a => names.Any(n => a.Equals(n, StringComparison.OrdinalIgnoreCase)));
            return new BootstrapperCommand
            {
                Display = Has("/quiet", "/silent") ? Display.None : Has("/passive") ? Display.Passive : Display.Full,
                Action = Has("/uninstall") ? LaunchAction.Uninstall : Has("/layout") ? LaunchAction.Layout : LaunchAction.Install,
                CommandLine = string.Join(" ", args.Select(a => a.Contains(' ') ? $"\"{a}\"" : a))
            };
        }

        /// <summary>Splits at spaces outside double quotes and drops the quotes, so
        /// <c>/InstallFolder="C:\A B" x</c> gives <c>/InstallFolder=C:\A B</c> and <c>x</c>.</summary>
        public static string[] ParseCommandLineToArgs(string commandLine)
        {
            var args = new List<string>();
            var current = new StringBuilder();
            bool quoted = false, any = false;
            foreach (var c in commandLine ?? string.Empty)
            {
                if (c == '"') { quoted = !quoted; any = true; }
                else if (c == ' ' && !quoted)
                {
                    if (any) args.Add(current.ToString());
                    current.Clear();
                    any = false;
                }
                else { current.Append(c); any = true; }
            }
            if (any) args.Add(current.ToString());
            return args.ToArray();
        }
    }

    public interface IBootstrapperApplicationData
    {
        IBundleInfo Bundle { get; }
    }

    public interface IBundleInfo
    {
        string Name { get; }
        IDictionary<string, IPackageInfo> Packages { get; }
    }

    public interface IPackageInfo
    {
        string Id { get; }
        string DisplayName { get; }
        bool PrereqPackage { get; }
    }

    /// <summary>The bundle's data; the stand-in starts with an unnamed bundle without packages.</summary>
    public class BootstrapperApplicationData : IBootstrapperApplicationData
    {
        public BundleManifest Bundle { get; } = new BundleManifest();
        IBundleInfo IBootstrapperApplicationData.Bundle => Bundle;
    }

    public class BundleManifest : IBundleInfo
    {
        public string Name { get; set; } = string.Empty;
        public IDictionary<string, IPackageInfo> Packages { get; } = new Dictionary<string, IPackageInfo>();
    }

    public class PackageManifest : IPackageInfo
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public bool PrereqPackage { get; set; }
    }
}
