/*
 * Re-exposes the library's CE_MultiFields_ToXMLString_OneWay under this namespace, with a
 * constructor that only forwards creator and sync-item map to the base.
 */
using BL.RadioDataHandler.Interface;
using BL.Core.Interface;

namespace ASTRO.RadioDataOperation
{
    #region CE_MultiFields_ToXMLString_OneWay
    public class CE_MultiFields_ToXMLString_OneWay : global::BL.RadioDataHandler.Interface.CE_MultiFields_ToXMLString_OneWay
    {
        public CE_MultiFields_ToXMLString_OneWay(global::BL.RadioDataHandler.Interface.ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }
    }
    #endregion
}
