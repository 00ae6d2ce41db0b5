/*
 * Re-exposes the library's CE_SingleInstanceRecSet_to_XMLString in this namespace; the constructor
 * forwards creator and sync-item map to the base.
 */
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;

namespace ASTRO.RadioDataOperation
{
	#region CE_SingleInstanceRecSet_to_XMLString
	public class CE_SingleInstanceRecSet_to_XMLString : global::BL.RadioDataHandler.Interface.CE_SingleInstanceRecSet_to_XMLString
	{
		public CE_SingleInstanceRecSet_to_XMLString(global::BL.RadioDataHandler.Interface.ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
			: base(ce_Creater, thisMapOfSyncItem)
		{ }
	}
	#endregion
}
