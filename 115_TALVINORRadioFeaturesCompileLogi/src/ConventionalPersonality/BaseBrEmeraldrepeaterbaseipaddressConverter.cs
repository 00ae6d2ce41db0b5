/*
 * Passes a field name, separator and index to its integer-field base; the octet converters build
 * one as their Pack fallback.
 */
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    public class BaseBrEmeraldrepeaterbaseipaddressConverter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public BaseBrEmeraldrepeaterbaseipaddressConverter(string field, char separator, int index) : base(field, separator, index)
        {
        }
    }
}
