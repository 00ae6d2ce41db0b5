/*
 * Prism event carrying an ArchiveProtectionState payload for changing the protect-archive icon.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ChangeProtectArchiveIconEvent: CompositePresentationEvent<ArchiveProtectionState>
	{
	}
}
