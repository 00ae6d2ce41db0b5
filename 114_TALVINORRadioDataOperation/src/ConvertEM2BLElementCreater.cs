using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// The creater for convert EM to BL.
    /// </summary>
    public class ConvertEM2BLElementCreater : BaseCECreater
    {
        /// <summary>
        /// Marks every converter this creater builds as working in the EM to BL direction.
        /// </summary>
        public ConvertEM2BLElementCreater()
        {
            this.CurrentPAC = PACType.Convert_EM2BL;
        }
    }
}
