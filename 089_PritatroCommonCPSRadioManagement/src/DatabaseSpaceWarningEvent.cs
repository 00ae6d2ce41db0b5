/*
 * Prism event carrying a DatabaseSpaceLevel payload to warn subscribers about database space.
 */
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class DatabaseSpaceWarningEvent : CompositePresentationEvent<DatabaseSpaceLevel>
	{
	}
}
