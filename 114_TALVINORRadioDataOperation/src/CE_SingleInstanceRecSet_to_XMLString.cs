/*
 * Declares a namespace-local converter whose record-set-to-XML-string behaviour is inherited
 * entirely from the framework base class of the same name.
 */
using System.Web;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using Pritatro.Common.LegacyCustomException;
using BL.RadioDataHandler;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// CE_SingleInstanceRecSet_to_XMLString
    /// </summary>
    public class CE_SingleInstanceRecSet_to_XMLString : BL.RadioDataHandler.Interface.CE_SingleInstanceRecSet_to_XMLString
    {
        /// <summary>
        /// Passes the creator and the map item through to the base constructor unchanged.
        /// </summary>
        public CE_SingleInstanceRecSet_to_XMLString(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }
}
