using System.Collections.Generic;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace BL.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// The channel types a zone may not take: those that the channel type rule of the zone's
    /// channels refuses for the zone's type (118 MatrixParadiseNoCapacityPlusDataVoiceCheck: no
    /// Capacity Plus data or voice channel in a normal zone, no pool type channel in a channel pool).
    /// A depending record that is no zone rules out no type.
    /// </summary>
    class ZoneWeakTypeListOperations : IWeakTypeListOperations
    {
        public KeyValuePair<string, IList<string>> GetInvalidTypesOfSetBaseOnDependRecord(IBLDocument doc, IRecord depRec, IRecSet recSet)
        {
            IListField zoneType = depRec?.GetField("ZP_ZONETYPE") as IListField;
            if (zoneType == null)
            {
                return new KeyValuePair<string, IList<string>>();
            }

            return new KeyValuePair<string, IList<string>>(recSet.WeakTypeFieldName, depRec.MatrixParadiseNoCapacityPlusDataVoiceCheck(zoneType.Value));
        }
    }
}
