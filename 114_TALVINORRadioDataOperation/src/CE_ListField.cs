/*
 * Declares a converter type in this namespace whose list-field behaviour is inherited unchanged
 * from the framework's CE_ListField base class.
 */
#region Using Directive

using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;

#endregion

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// CE_ListField
    /// </summary>
    public class CE_ListField : BL.RadioDataHandler.Interface.CE_ListField
    {
        /// <summary>
        /// Passes the creator and the map item through to the base constructor unchanged.
        /// </summary>
        public CE_ListField(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }
}
