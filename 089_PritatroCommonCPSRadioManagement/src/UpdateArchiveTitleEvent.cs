/*
 * Prism event carrying the string used to update the archive title.
 */
using Microsoft.Practices.Prism.Events;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class UpdateArchiveTitleEvent: CompositePresentationEvent<string>
	{
	}
}
