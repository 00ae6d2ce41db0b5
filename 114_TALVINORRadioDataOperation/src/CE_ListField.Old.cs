/*
 * Subclass of the library's CE_ListField with no added behaviour; its constructor forwards the
 * creator and sync item map.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioDataOperation
{
    public class CE_ListField : BL.RadioDataHandler.Interface.CE_ListField
    {
        public CE_ListField(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }
}
