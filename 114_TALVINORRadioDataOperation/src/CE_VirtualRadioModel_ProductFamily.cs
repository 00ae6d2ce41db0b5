namespace TALVINOR.RadioDataOperation
{
    using BL.Core.Interface;
    using BL.RadioDataHandler.Interface;
    using Pritatro.Common.LegacyCustomException;

    /// <summary>
    /// VirtualRadioModel_ProductFamily
    /// </summary>
    public class CE_VirtualRadioModel_ProductFamily : BL.RadioDataHandler.Interface.CE_VirtualRadioModel_ProductFamily
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CE_VirtualRadioModel_ProductFamily class.
        /// </summary>
        /// <param name="ce_Creater">CE_Creater Instance</param>
        /// <param name="thisMapOfSyncItem">MapOfSyncItem Instance</param>
        public CE_VirtualRadioModel_ProductFamily(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem) : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        #endregion Constructor
    }
}
