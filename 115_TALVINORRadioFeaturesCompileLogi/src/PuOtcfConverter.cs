using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// PU_OTCF Value converter.
    /// </summary>
    [BLValueConverter("PhoneCalls", "PU_OTCF", ProductFamily.R2SKMA, "")]
    public class PuOtcfConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void Pack(IField dlField)
        {
            // The stored flag is always worked out again from the references at pack time, so the
            // user's edited value is not packed.
            dlField.Cast<IBoolField>().CPValue = this.InUsedInOTC(dlField);
        }

        /// <summary>
        /// UnPack the specified data field.
        /// </summary>
        /// <param name="dlField">Data logic field.</param>
        public override void UnPack(IField dlField)
        {
            var boolField = dlField.Cast<IBoolField>();
            // The unboxing cast throws if CPValue is not a boxed bool.
            boolField.Value = (bool)boolField.CPValue;
        }

        /// <summary>
        /// Determine whether the PhoneCalls has been used in OTC.
        /// </summary>
        /// <param name="dlField">DLField from xml</param>
        /// <returns>Used or not  in OTC</returns>
        private bool InUsedInOTC(IField dlField)
        {
            // The references are gathered from the record two levels up, which holds this field's
            // record set. Only a List result is used; any other collection type counts as no
            // references.
            var referenfields = (dlField.Parent.Parent as IRecSet).Parent.Cast<IRecord>().ListAllReferFields() as List<IRefField>;
            if (referenfields != null && referenfields.Any())
            {
                foreach (var item in referenfields)
                {
                    var refRecord = item.Parent.Cast<IRecord>();
                    // Only references coming from records in OneTouchAccessItems count. The first
                    // of those whose call mode is phone call makes the flag true.
                    if (refRecord.Parent.Cast<IRecSet>().Name.Equals("OneTouchAccessItems"))
                    {
                        var dlCallType = refRecord.GetFieldNotNull< IListField>("OTC_CALLMODETYPE").Value;
                        if (dlCallType == OTC_CALLMODETYPE_Lov.PHONECALLMODE.Key)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
