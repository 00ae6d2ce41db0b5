/*
 * Re-exposes the library's CE_Default_OneWay here; the constructor forwards creator and sync-item
 * map unchanged to the base.
 */
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;

namespace ASTRO.RadioDataOperation
{
	#region CE_Default_OneWay
	public class CE_Default_OneWay : global::BL.RadioDataHandler.Interface.CE_Default_OneWay
	{
		public CE_Default_OneWay(global::BL.RadioDataHandler.Interface.ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
			: base(ce_Creater, thisMapOfSyncItem)
		{ }
	}
	#endregion
}
