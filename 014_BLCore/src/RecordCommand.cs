/*
 * Abstract Command base that only forwards its BLNode target to Command.
 */
using System;

namespace BL.Core
{
    [ Serializable ]
    internal abstract class RecordCommand : Command
    {
        public RecordCommand ( BLNode tar ) : base ( tar )
        {
        }
    }
}
