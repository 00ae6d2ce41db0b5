/*
 * Re-exposes the library's CE_Default in this namespace, passing creator and sync-item map
 * straight to the base constructor.
 */
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;

namespace ASTRO.RadioDataOperation
{
    public class CE_Default : global::BL.RadioDataHandler.Interface.CE_Default
    {
        public CE_Default(global::BL.RadioDataHandler.Interface.ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
			: base(ce_Creater, thisMapOfSyncItem)
        { }
    }
}
