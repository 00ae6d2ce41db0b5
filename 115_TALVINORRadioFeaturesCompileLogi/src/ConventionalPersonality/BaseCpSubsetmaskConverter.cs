/*
 * Forwards a field name, separator character and index to its integer-field base converter
 * constructor, with nothing added.
 */
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    public class BaseCpSubsetmaskConverter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public BaseCpSubsetmaskConverter(string field, char separator, int index) : base(field, separator, index)
        {
        }
    }
}
