/*
 * An empty WPF Application subclass that CpsBootstrapper creates when no Application is running.
 */
namespace Pritatro.CommonCPS.RadioManagement.CPSCore
{
	using System.Windows;
	using Global;

	public class MyCpsApp : Application
	{
	}
}
