/*
 * Packs and unpacks the CP_ENHCPRVCYIT privacy-key reference through PrivacyaliasConverter, with
 * one class per product family. The subscriber variant adds a RANDOM choice, encoded as a
 * reference of type 4011 and id 65535. In Capmax channels it packs other prepended values against
 * the first enhanced privacy key. Pack and UnPack must use the same type and id pair.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_ENHCPRVCYIT
    /// </summary>
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_ENHCPRVCYIT", ProductFamily.SLTR_SPECIAL, "")]
    public class CpEnhcprvcyitConverter : PrivacyaliasConverter
    {
        /// <summary>
        /// Pack implementation. 
        /// </summary>
        /// <param name="dlField">The field.</param>
        public override void Pack(IField dlField)
        {
            IRefField curField = dlField.Cast<IRefField>();
            base.Pack(curField, CP_ENHCPRVCYIT_Lov.NONE.Key);
        }
    }

    /// <summary>
    /// Converter for CP_ENHCPRVCYIT
    /// for Subscriber products
    /// </summary>
    [BL.Compile.Interface.BLValueConverter("ConventionalPersonality", "CP_ENHCPRVCYIT", ProductFamily.ASTRO25_SUBSCRIBER, "")]
    public class CpEnhcprvcyitSubscriberConverter : PrivacyaliasConverter
    {
        /// <summary>
        /// Item type that tags the RANDOM reference; UnPack tests against this same field.
        /// </summary>
        private int ENHPRI_CMP_TYPE = 4011;

        public override void Pack(IField dlField)
        {
            // Set when a special case has written CPValue; if none has, the generic base Pack runs
            // at the end.
            bool bAssigned = false;
            IRefField curField = dlField.Cast<IRefField>();
            if (curField.IsValuePrepend)
            {
                if (curField.Value == "RANDOM")
                {
                    // RANDOM has no key record, so a reference with status NotExists is built by
                    // hand with id 65535.
                    ReferenceValue refValue = new ReferenceValue();
                    refValue.ResolveStatus = ResolvedStatus.NotExists;
                    refValue.IshItemName = new IshItemName(ENHPRI_CMP_TYPE, 65535);
                    curField.CPValue = refValue;
                    bAssigned = true;
                }
                else if (dlField.IsInChannel(Utility.ChannelTypes.Capmax))
                {
                    var securityRecords = curField.GetRecSetOfTopLevel("Security");
                    var securityRecord = securityRecords[0];
                    if (securityRecord != null)
                    {
                        //EnhancedPrivacyKeys
                        var enprivkeysrecordset = securityRecord.GetChild("EnhancedPrivacyKeys") as IRecSet;
                        if ((enprivkeysrecordset != null) && (enprivkeysrecordset.TotalNum > 0))
                        {
                            // Only the first Security record and its first EnhancedPrivacyKeys
                            // entry are used. An empty or missing set falls through to the base
                            // Pack.
                            base.Pack(curField, enprivkeysrecordset[0]);
                            bAssigned = true;
                        }
                    }
                }
            }
            if (!bAssigned)
            {
                base.Pack(dlField);
            }
        }

        public override void UnPack(IField dlField)
        {
            IRefField curField = dlField.Cast<IRefField>();
            ReferenceValue refValue = curField.CPValue as ReferenceValue;
            // Type 4011 with id 65535 is the marker Pack writes for RANDOM; any other type or id
            // goes to the base UnPack.
            if (refValue.IshItemName.Type == ENHPRI_CMP_TYPE)
            {
                if (refValue.IshItemName.Id == 65535)
                {
                    curField.Value = CP_ENHCPRVCYIT_Lov.RANDOM.Key;
                }
                else
                {
                    base.UnPack(dlField);
                }
            }
            else
            {
                base.UnPack(dlField);
            }
        }

    }
}
