/*
 * Mutable holder whose public Result starts at default(ReturnType), so null for reference types,
 * until it is assigned.
 */
namespace Pritatro.CommonCPS.RadioManagement.Events
{
	public class ResultPayload<ReturnType>
	{
		public ReturnType Result;

		public ResultPayload()
		{
			Result = default(ReturnType);
		}
	}
}
