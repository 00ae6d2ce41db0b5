/*
 * Holds a reference field's value split into either a record UUID with its set name or plain
 * Prepend text.
 */
using BL.Core.Interface;

namespace BL.DBUpgrade
{
    public class ReferRecordInfo
    {
        public string UUID { get; set; }

        public string ReferSetName { get; set; }

        public string Prepend { get; set; }

        public bool HasRefer { get { return this.UUID.IsUnqiueRecordIdentifier(); } }
    }


}
