// Stand-in for the WiX managed bootstrapper application API: the application base class with the
// engine callbacks the installer overrides, the command the bundle was started with, the bundle's
// data, read from the bundle's BootstrapperApplicationData.xml beside the program as the engine
// leaves it there, and ManagedBootstrapperApplication.Run, which here starts the application on the
// stand-in engine with a command read from this process's own arguments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Linq;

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

        /// <summary>
        /// These callbacks are empty, whereas WiX's raise the matching event (OnDetectBegin raises
        /// DetectBegin, and so on); this stub declares no such events.
        /// </summary>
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

        /// <summary>/quiet or /silent runs without UI, /passive with progress only; /uninstall,
        /// /repair and /layout pick the action.</summary>
        public static BootstrapperCommand FromArgs(string[] args)
        {
            bool Has(params string[] names) => args.Any(a => names.Any(n => a.Equals(n, StringComparison.OrdinalIgnoreCase)));
            return new BootstrapperCommand
            {
                Display = Has("/quiet", "/silent") ? Display.None : Has("/passive") ? Display.Passive : Display.Full,
                Action = Has("/uninstall") ? LaunchAction.Uninstall : Has("/repair") ? LaunchAction.Repair : Has("/layout") ? LaunchAction.Layout : LaunchAction.Install,
                CommandLine = string.Join(" ", args.Select(a => a.Contains(' ') ? $"\"{a}\"" : a))
            };
        }

        /// <summary>Splits at spaces outside double quotes and drops the quotes, so
        /// <c>/InstallFolder="C:\A B" x</c> gives <c>/InstallFolder=C:\A B</c> and <c>x</c>.</summary>
        public static string[] ParseCommandLineToArgs(string commandLine)
        {
            // Only double quotes are special in this split, and a backslash is copied as it
            // stands, whereas WiX's ParseCommandLineToArgs follows the Windows CommandLineToArgvW
            // rules, where backslashes before a quote escape it.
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

    /// <summary>The bundle's data: the bundle's name (WixBundleProperties/@DisplayName) and its
    /// packages (WixPackageProperties: Package, DisplayName, PrereqPackage), read from
    /// BootstrapperApplicationData.xml in the program's folder.</summary>
    public class BootstrapperApplicationData : IBootstrapperApplicationData
    {
        public const string DefaultFileName = "BootstrapperApplicationData.xml";

        public BootstrapperApplicationData() : this(Path.Combine(AppContext.BaseDirectory, DefaultFileName)) { }

        public BootstrapperApplicationData(string path)
        {
            var root = XDocument.Load(path).Root;
            Bundle.Name = (string)root.Elements().FirstOrDefault(e => e.Name.LocalName == "WixBundleProperties")?.Attribute("DisplayName") ?? string.Empty;
            foreach (var package in root.Elements().Where(e => e.Name.LocalName == "WixPackageProperties"))
            {
                var id = (string)package.Attribute("Package");
                var prereq = (string)package.Attribute("PrereqPackage");
                Bundle.Packages[id] = new PackageManifest
                {
                    Id = id,
                    DisplayName = (string)package.Attribute("DisplayName"),
                    PrereqPackage = prereq != null && XmlConvert.ToBoolean(prereq)
                };
            }
        }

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
