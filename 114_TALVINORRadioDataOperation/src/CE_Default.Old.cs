/*
 * Subclass that adds no behaviour to the library's CE_Default; its constructor forwards the
 * creator and sync item map.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioDataOperation
{
    public class CE_Default : BL.RadioDataHandler.Interface.CE_Default
    {
        public CE_Default(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }
}
