/*
 * Carries what PBAParser's ReadField overloads need to find and unpack one field: block type and
 * instance, layout, endianness and layout standard, plus flags for an ISH indicator byte, a
 * trailing checksum and legacy leniency.
 */
using System.Collections.Generic;
using BL.Compile.Core.Ish.Layouts;
using BL.Compile.Interface;
using  BL.Compile.Service.Callback;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Service
{
    class FieldParameters
    {
        public int BlkType { get; set; }
        public int BlkID { get; set; }

        /// <summary>
        /// A true Key selects list-let entry unpacking and passes Value to the unpacker; a false
        /// Key selects composite block unpacking.
        /// </summary>
        public KeyValuePair<bool, int> ListLetData { get; set; }
        public FieldLayout FieldLayout { get; set; }
        public ProductFamily ProductFamily { get; set; }

        public CPLayout_Standard cpLayoutStd { get; set; }
        public bool IsBigEndian { get; set; }
        public bool ContainISHIndicator { get; set; }

        public bool ContainChecksum { get; set; }

        public bool IsLegacyCodeplug { get; set; }
    }
}
