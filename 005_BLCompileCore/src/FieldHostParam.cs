/*
 * Plain settable holder describing a field container's host: its owning block type and a
 * list-entry flag. Until set, these default to null and false.
 */
using BL.Compile.Interface;

namespace BL.Compile.Core
{
    /// <summary>
    /// 描述fieldcontainer所属的block
    /// </summary>
    public class FieldHostParam
    {
        /// <summary>
        /// Null until assigned; nothing here checks it.
        /// </summary>
        public ICPBlockType Block
        {
            get;
            set;
        }

        /// <summary>
        /// 指定FieldContainer是否为ListEntry
        /// </summary>
        public bool IsListEntry
        {
            get;
            set;
        }

    }

  
}
