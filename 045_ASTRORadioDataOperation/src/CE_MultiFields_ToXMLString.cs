/*
 * Makes the shared multi-field to XML string converter available in this namespace, forwarding
 * construction to the base unchanged.
 */
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;

namespace ASTRO.RadioDataOperation
{
    public class CE_MultiFields_ToXMLString : BL.RadioDataHandler.Interface.CE_MultiFields_ToXMLString
    {
        public CE_MultiFields_ToXMLString(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            :
            base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }
}
