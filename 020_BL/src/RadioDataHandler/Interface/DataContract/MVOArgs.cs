using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.RadioDataHandler.Interface.DataContract
{
    /// <summary>
    /// An MVO entry read from a radio (or given to apply to a document) with the values of the
    /// radio's PCI option fields, by field name.
    /// </summary>
    public class MVOArgs
    {
        public MVOEntry MvoEntry { get; set; }

        public Dictionary<string, string> Fields_OfOptions { get; set; }
    }
}
