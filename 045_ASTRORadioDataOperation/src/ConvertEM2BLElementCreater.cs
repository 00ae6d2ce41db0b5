/*
 * A base converter creator set up for ASTRO by assigning CurrentPAC in its constructor.
 */
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioDataOperation
{
    public class ConvertEM2BLElementCreater : BaseCECreater
    {
        public ConvertEM2BLElementCreater()
        {
            CurrentPAC = PACType.ASTRO;
        }
    }

}
