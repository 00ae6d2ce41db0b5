/*
 * Re-exposes the library's CE_VirtualRadioModel_ProductFamily here; the constructor passes creator
 * and sync-item map straight to the base.
 */
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;

namespace ASTRO.RadioDataOperation
{
	#region CE_VirtualRadioModel_ProductFamily
	public class CE_VirtualRadioModel_ProductFamily : global::BL.RadioDataHandler.Interface.CE_VirtualRadioModel_ProductFamily
	{
		public CE_VirtualRadioModel_ProductFamily(global::BL.RadioDataHandler.Interface.ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
			: base(ce_Creater, thisMapOfSyncItem)
		{ }
	}
	#endregion
}
