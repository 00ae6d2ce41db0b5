/*
 * Base class for phone-system converters that set a boolean service flag from whether a code
 * string is filled. The radio model is judged on the first VirtualRadioModel record: only PCR
 * radios with a full keypad or PRO5100 radios with a display get the flag forced. On those radios
 * an empty code gives false and a non-empty code gives true. Otherwise the displayed value is used
 * if nothing was stored.
 */
#region Using Directives

using System;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;

#endregion Using Directives

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    public abstract class PhoneSystems_ConverterBase : AbstractBLValueConverter
    {
        /// <summary>
        /// current is the flag field and code is the string it depends on. The same model test
        /// appears in both branches, so on a matching model only the code decides the flag.
        /// </summary>
        protected void ConSetter(IField current, IStrField code)
        {
            IBoolField serviceField = ConvertTo<IBoolField>(current);
            //Current Virtual Radio Model
            IRecord rcdModel = serviceField.GetRecSetOfTopLevel("VirtualRadioModel")[0];

            if (String.IsNullOrEmpty(code.Value))
            {
                if ((current.Document.ProductLine == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PCR
                    && DeviceRelatedUtil.HasFullKeypad(rcdModel))
                    || (current.Document.ProductLine == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PRO5100
                    && DeviceRelatedUtil.IsDisplay(rcdModel)))
                {
                    serviceField.CPValue = false;
                }
            }
            else
            {
                if ((current.Document.ProductLine == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PCR
                    && DeviceRelatedUtil.HasFullKeypad(rcdModel))
                    || (current.Document.ProductLine == Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.PRO5100
                    && DeviceRelatedUtil.IsDisplay(rcdModel)))
                {
                    serviceField.CPValue = true;
                }
            }

            // On models outside both cases CPValue is left untouched above; if it is still null,
            // the user's displayed choice is stored.
            if (serviceField.CPValue == null)
            {
                serviceField.CPValue = serviceField.Value;
            }
        }
    }
}
