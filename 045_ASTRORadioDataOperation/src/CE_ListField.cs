/*
 * Makes the shared list field converter available in this namespace without changing how it
 * behaves; the constructor only forwards its arguments.
 */
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using Pritatro.Common.CommonLib;

namespace ASTRO.RadioDataOperation
{
    public class CE_ListField : BL.RadioDataHandler.Interface.CE_ListField
    {
        public CE_ListField(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            :
            base(ce_Creater, thisMapOfSyncItem)
        {

        }


    }
}
