/*
 * For subscriber products, CP_MTSTFCCTP1RSSITHRSHD is packed from the GUI value in the sibling
 * CP_MTSTFCCTP1RSSITHRSHD_SUBS plus 130, ignoring this field's own value. On unpack, its own CP
 * value minus 130 is written back into itself. It pairs with CpMtstfcctp1RssithrshdSubsConverter,
 * whose UnPack reads this field's CP value.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    /// <summary>
    /// Converter for CP_MTSTFCCTP1RSSITHRSHD
    /// for Astro-Subscriber
    /// </summary>
    [BLValueConverter("ConventionalPersonality", "CP_MTSTFCCTP1RSSITHRSHD", ProductFamily.ASTRO25_SUBSCRIBER, "")]
    public class CpMtstfcctp1RssithrshdSubscriberConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Pack implementation. 
        /// </summary>
        /// <param name="dlField">The DLField.</param>
        public override void Pack(IField dlField)
        {
            IIntegerField curField = dlField.Cast<IIntegerField>();
            IIntegerField convField = dlField.GetSiblingNotNull<IIntegerField>("CP_MTSTFCCTP1RSSITHRSHD_SUBS");
            // A sibling value of -90 packs as -90 + 130 = 40.
            curField.CPValue = convField.Value + 130;
        }


        /// <summary>
        /// UnPack implementation.
        /// </summary>
        /// <param name="dlField">The DL field.</param>
        public override void UnPack(IField dlField)
        {
            IIntegerField curField = dlField.Cast<IIntegerField>();
            curField.Value = System.Convert.ToInt32(curField.CPValue, System.Globalization.NumberFormatInfo.InvariantInfo) - 130;
        }
    }
}
