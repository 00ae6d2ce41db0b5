/*
 * Undoable change of a field's MVO default flag. The old value is read from the field in the
 * constructor, so the command must be built before the flag changes; Execute then applies the new
 * or old value through SetMVODefaultInternal.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;

namespace BL.Core
{
    #region Command

    [ Serializable ]
    [ DataContract ( IsReference = true ) ]
    internal class UseMVODefaultCommand : Command
    {
        private readonly bool oldValue;
        private readonly bool newValue;

        public UseMVODefaultCommand ( BLNode field, bool newValue ) : base ( field )
        {
            this.newValue = newValue;

            oldValue = ( field as IFieldHelper ).UseMVODefault;

            ModifyInfoType = ModifyInfoType.ValueChange;
        }

        public override void Execute ( bool flag )
        {
            if ( flag )
            {
                ( targetObject as IFieldHelper ).SetMVODefaultInternal ( newValue );
            }
            else
            {
                ( targetObject as IFieldHelper ).SetMVODefaultInternal ( oldValue );
            }
        }

        public override EditCommandInfo GetModifyInfo ( bool flag )
        {
            var info = new EditCommandInfo ();

            if ( flag )
            {
                // E.g. newValue true gives "MVO Default:True"; the undo text has a space before
                // the colon.
                info.OperationDescription = string.Format ( CultureInfo.InvariantCulture,  "MVO Default:{0}", newValue );
            }
            else
            {
                info.OperationDescription = string.Format ( CultureInfo.InvariantCulture, "MVO Default :{0}", oldValue );
            }

            info.TagNode = targetObject;
            // Null when the field's parent is not an IRecord, because of the as-cast.
            info.TagRecord = targetObject.Parent as Interface.IRecord;

            return info;
        }
    }
    #endregion
}
