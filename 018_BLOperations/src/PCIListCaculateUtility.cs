/*
 * Both methods get the MVO handler for the given PAC type from the factory and ask it for the
 * document's used or visible PCI options.
 */
using BL.Constructor.Service;
using BL.Core.Interface;
using BL.DBNodeOperation;
using BL.Operations.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations
{
	internal static class PCIListCaculateUtility
	{
		public static HOption[] GetUsedPCIs(PACType curPac, IBLDocument doc)
		{
			return MVOHandlerFactory.Instance().GetMvoHanlder(curPac).GetUsedPCIs(doc);
		}

		public static HOption[] GetVisiblePCIs(PACType curPac, IBLDocument doc)
		{
			return MVOHandlerFactory.Instance().GetMvoHanlder(curPac).GetVisiblePCIs(doc);
		}
	}
}
