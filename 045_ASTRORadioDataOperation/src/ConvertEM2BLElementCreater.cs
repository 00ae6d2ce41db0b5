using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioDataOperation
{
    /// <summary>
    /// Creator for converters used when writing entity values back into the document.
    /// </summary>
    public class ConvertEM2BLElementCreater : BaseCECreater
    {
        public ConvertEM2BLElementCreater()
        {
            CurrentPAC = PACType.VoyageOPsPAC;//In this case of this function, the BL structure already exists, i.e. is not to be created.
        }
    }

}
