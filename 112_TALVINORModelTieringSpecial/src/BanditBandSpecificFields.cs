using BL.Core.Interface;
using BL.Constructor.ModelTiering;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCore;
using TALVINOR.RadioFeatures;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Handles Bandit Band specific options (E.g Frequency Band)
    /// </summary>
    internal class BanditBandSpecificFields
    {
        /// <summary>
        /// Returns option calculated from the document
        /// </summary>
        /// <param name="radio">Record which contains parameters to calculate the option</param>
        /// <returns>HOption object</returns>
        public HOption CalculateFrequencyFromDocument(IRecord radio)
        {
            #region Collect Strings from Document and Validate

            // The Bandit variant reads the field as IListField, where the Andros variant reads it
            // as IValueField.
            var listField = radio.GetFieldNotNull<IListField>(PCRFieldConst.RF_ENABLER);
            // Substring(1) drops the first character of the RF enabler value, e.g. "X123" gives
            // "123"; an empty value throws.
            var id = listField.Value.Substring(1);
            #endregion

            #region Create Statement and Return it

            return new PCRHOption{OptionID = id, OptionTag = ModelTieringConsts.VirtualOptions_FrequencyBand};
            #endregion
        }
    }
}
