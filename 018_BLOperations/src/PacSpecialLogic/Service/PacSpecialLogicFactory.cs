using BL.RFHooks;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Operations.PacSpecialLogic.Service
{
    /// <summary>
    /// Hands out the PAC special logic that a PAC's start-up registered in the RF handler factory
    /// (handler name "PacSpecialLogic").
    /// </summary>
    public static class PacSpecialLogicFactory
    {
        public static IPacSpecialLogic GetPacSpecialLogic(PACType pacType)
        {
            return (IPacSpecialLogic)RFHandlerFactory.Instance().GetHandler(pacType, "PacSpecialLogic");
        }
    }
}
