/*
 * Passes a field name, separator character and index unchanged to its integer-field base
 * converter, adding no behavior of its own.
 */
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    public class BaseCpRoutegatewayipConverter : ConcatwithPackonlyconverter<IIntegerField>
    {
        public BaseCpRoutegatewayipConverter(string field, char separator, int index) : base(field, separator, index)
        {
        }
    }
}
