/*
 * Five DMR3 record kinds with explicit integer values from 0 to 4.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.Helper
{
	public enum Dmr3Type : int
	{
		Dmr3System = 0,
		Dmr3Site = 1,
		FlexibleChannel = 2,
		ControlChannel = 3,
		RevertChannel = 4
	}
}
