/*
 * Picks the conference-upgrade special handler for a PAC type through one shared factory instance:
 * the Pcg type gets its own handler, and every other value falls back to the default handler.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.DBUpgrade.PacSpecialLogic;

namespace BL.DBUpgrade
{
    public class PacSpecialHandlerFactory
    {
        private static readonly PacSpecialHandlerFactory instance = new PacSpecialHandlerFactory();
        public static PacSpecialHandlerFactory GetInstance()
        {
            return instance;
        }

        public IPacSpecialHandlerForConfUpgrader Create(PACType pac)
        {
            // Each call returns a new handler object, so callers do not share handler state
            // between calls.
            if (pac == PACType.Pcg)
            {
                return new PcrSpecialHandlerForConfUpgrader();
            }
            return new DefaultSpecialHandlerForConfUpgrader();
        }
    }
}
