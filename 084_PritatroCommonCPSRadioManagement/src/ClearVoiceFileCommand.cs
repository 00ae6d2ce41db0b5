/*
 * Clears a set's voice-file references and decides whether that command may run. Execute walks the
 * fields of the owning Set. Each reference field that is editable or visible and not already on
 * index 0 gets its node value reset to the node's first prepend key. The set's comment text is
 * saved first, holds a new GUID while this runs, and is put back at the end. CanExecute adds a
 * per-record editability check to the base answer.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.RadioManagement.CommonBase;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    internal class ClearVoiceFileCommand : CommandField
    {
        public override void Execute(object parameter)
        {
            // The parent is cast with 'as' but is not null-checked here, so this command only
            // works when it is owned by a Set.
            Set itemSet = this.Parent as Set;

            StringField field = (StringField)itemSet.Fields[ConfigEditorConst.SetComment];
            string commentBak = field.Text;
            field.Text = Guid.NewGuid().ToString();
            foreach (FieldBase fieldBase in itemSet.Fields)
            {
                RefFieldBase refField = fieldBase as RefFieldBase;
                if (refField != null)
                {
                    // Fields that are both hidden and read-only keep their current reference.
                    if (fieldBase.IsEditable || fieldBase.IsVisible)
                    {
                        if (refField.SelectedIndex != 0)
                        {
                            IRefField refNode = refField.Node as IRefField;
                            // Index 0 is treated as the cleared state, so the first prepend key is
                            // written straight into the node rather than through the field.
                            refNode.Value = refNode.PrependKeys[0];
                        }
                    }
                }
            }

            field.Text = commentBak;
        }

        public override bool CanExecute(object parameter)
        {
            bool flag = base.CanExecute(parameter);

            if (flag)
            {
                Set itemSet = this.Parent as Set;
                IRecord rec = itemSet.BLRecord;

                // The command's own Name is the key for the editability rule, so two command
                // fields with different names on the same record can get different answers.
                flag = RadioFeatureOperationFactory.GetSpecialOperationInstance().IsEditable(rec, this.Name);
            }

            return flag;
        }
    }
}
