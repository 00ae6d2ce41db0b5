/*
 * Declares an empty public class with no members.
 */
namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
	public class RadioManagementInfrastructure
	{
	}

}
