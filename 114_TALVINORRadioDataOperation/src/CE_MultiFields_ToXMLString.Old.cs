/*
 * Subclass of the library's CE_MultiFields_ToXMLString with no added behaviour; its constructor
 * only forwards the creator and sync item map.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioDataOperation
{
    public class CE_MultiFields_ToXMLString : BL.RadioDataHandler.Interface.CE_MultiFields_ToXMLString
    {
        public CE_MultiFields_ToXMLString(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }
}
