/*
 * Declares a one-way converter in this namespace whose behaviour is inherited unchanged from the
 * framework's CE_Default_OneWay.
 */
using BL.Core.Interface;
using BL.RadioDataHandler;
using BL.RadioDataHandler.Interface;

namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// CE_Default_OneWay
    /// </summary>
    public class CE_Default_OneWay : BL.RadioDataHandler.Interface.CE_Default_OneWay
    {
        /// <summary>
        /// Forwards both arguments unchanged to the base constructor.
        /// </summary>
        public CE_Default_OneWay(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }
}
