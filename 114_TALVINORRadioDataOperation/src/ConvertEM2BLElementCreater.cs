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
        /// Serves the PCR PAC; its converters and record handlers stand in this namespace.
        /// </summary>
        public ConvertEM2BLElementCreater()
        {
            this.CurrentPAC = PACType.PCR;
        }

        protected override string ClassNamespace => GetType().Namespace;
    }
}
