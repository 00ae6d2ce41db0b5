/*
 * Undoable change of a node's Valid flag together with its InvalidError message, with both old and
 * new states supplied by the caller. Execute(true) applies the new pair and Execute(false)
 * restores the old one; the ModifyInfoType is None.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;

using BL.Core.Interface;

namespace BL.Core
{
    #region Set Valid

    [ Serializable ]
    [ DataContract ( IsReference = true ) ]
    internal class ValidCommand : Command
    {
        private readonly bool oldValue;
        private readonly bool newValue;

        /// <summary>
        /// Binary serialization skips both messages, so a deserialized command holds null for them.
        /// </summary>
        [ NonSerialized ]
        private readonly CPSMessage _oldInvalidError;

        [ NonSerialized ]
        private readonly CPSMessage _newInvalidError;

        public ValidCommand ( BLNode node, bool oldValue, bool newValue, CPSMessage oldInvalidError, CPSMessage newInvalidError ) : base ( node )
        {
            this.oldValue = oldValue;

            this.newValue = newValue;

            _oldInvalidError = oldInvalidError;
            _newInvalidError = newInvalidError;

            ModifyInfoType = ModifyInfoType.None;
        }

        public override void Execute ( bool flag )
        {
            if ( flag )
            {
                targetObject.Valid = newValue;

                targetObject.InvalidError = _newInvalidError;
            }
            else
            {
                // Restores in reverse order of the forward path: error message first, then Valid.
                targetObject.InvalidError = _oldInvalidError;

                targetObject.Valid = oldValue;
            }
        }

        public override EditCommandInfo GetModifyInfo ( bool flag )
        {
            var info = new EditCommandInfo ();

            if ( flag )
            {
                // E.g. newValue false gives "Validate:False"; only the record is tagged, taken as
                // the node's parent cast to IRecord.
                info.OperationDescription = string.Format ( CultureInfo.InvariantCulture, "Validate:{0}", newValue );
            }
            else
            {
                info.OperationDescription = string.Format ( CultureInfo.InvariantCulture, "Validate:{0}", oldValue );
            }

            info.TagRecord = targetObject.Parent as IRecord;

            return info;
        }
    }
    #endregion
}
