/*
 * Re-exposes the library's CE_DefaultEmbeddedRecSet in this namespace; the constructor only hands
 * the creator and sync-item map to the base class.
 */
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;

namespace ASTRO.RadioDataOperation
{
    #region CE_DefaultEmbeddedRecSet
    public class CE_DefaultEmbeddedRecSet : global::BL.RadioDataHandler.Interface.CE_DefaultEmbeddedRecSet
    {
        public CE_DefaultEmbeddedRecSet(global::BL.RadioDataHandler.Interface.ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        { }
    }
    #endregion
}
