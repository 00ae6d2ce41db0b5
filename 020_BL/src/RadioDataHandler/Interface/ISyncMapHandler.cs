using System.Collections.Generic;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// A PAC's sync map: for each BL record set, which of its fields are synchronised with the
    /// entity model and how.
    /// </summary>
    public interface ISyncMapHandler
    {
        /// <summary>
        /// Null when the record set has no map.
        /// </summary>
        MapOfOneTypeOfRecset Search_MapOfOneRecSet(string RecSetName);

        List<string> GetPCIFieldList();
    }
}
