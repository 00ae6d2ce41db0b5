/*
 * Declares a converter type in this namespace that adds no members of its own. All conversion
 * behaviour comes from the framework's CE_Default base class.
 */
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using BL.RadioDataHandler;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// CE_Default
    /// </summary>
    public class CE_Default : BL.RadioDataHandler.Interface.CE_Default
    {
        /// <summary>
        /// Hands the creator and map item straight to the base constructor without any checks of
        /// its own.
        /// </summary>
        public CE_Default(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }
}
