namespace Pritatro.CommonCPS.RadioManagement.CPSCore
{
	using System;
	using System.Windows;
	using Global;
	using Infrastructure;

	/// <summary>
	/// The desktop program's start: the shell in the main window, for PCR, the only product line
	/// that the local service, command handler and communication service accept. A path on the
	/// command line is opened as an archive (CpsOperation.LaunchNewApplicationToModifyConfiguration
	/// starts the program that way).
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			var window = new Window { WindowState = WindowState.Maximized };
			CpsBootstrapper.Launch(window, PACIdentifier.PCR);
			Application.Current.MainWindow = window;
			// The shell answers true when a view objects to closing.
			window.Closing += (s, e) => e.Cancel = ((CpsMainView)window.Content).OnShuttingDown();
			if (args.Length > 0)
			{
				window.Loaded += (s, e) => CommandProxy.GetInstance().OpenArchiveCommand.Execute(args[0]);
			}

			Application.Current.Run(window);
			CpsBootstrapper.Dispose();
		}
	}
}
