/*
 * Presents one named entry of the enclosing bag as a string field. The wrapper stores only a name
 * and, on every access, looks the real field up through the bag's indexer, so it follows whatever
 * the latest build put under that name. Text, validity, applicability, editability and visibility
 * are all forwarded to that looked-up field, and a NullField answers when the name has no entry.
 */
using BL.Core.Interface;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal abstract partial class PeudoFieldsBagBase
    {
        internal class PeudoFieldWrapper : FieldBase, IStringEdit
        {
            private readonly PeudoFieldsBagBase _bag;
            /// <summary>
            /// Returned by Field when the bag has no entry, or a null entry, for Name, so the
            /// forwarding properties have an object to call.
            /// </summary>
            private readonly NullField nullField = new NullField();

            public PeudoFieldWrapper(PeudoFieldsBagBase bag) : base(null)
            {
                _bag = bag;
            }

            public string Text
            {
                get { return Field.ToString(); }
                // Assignments are discarded; the text always comes from the looked-up field.
                set { }
            }

            public override string ValueForCompare => Text;

            public int MaxLength => 1024;

            public FieldBase Field
            {
                get
                {
                    // Each read goes through the bag's locked indexer, which runs
                    // BuildFieldsIfNeeded first and may rebuild the table.
                    var r = _bag[Name];
                    if (r == null)
                    {
                        return nullField;

                    }

                    return r;
                }
            }

            public override bool IsApplicable => Field.IsApplicable;

            public override bool IsEditable => Field.IsEditable;

            public override bool IsValid => Field.IsValid;

            public override bool IsVisible
            {
                get { return Field?.IsVisible ?? false; }
            }

            public override void RaisePropertyChanged(
                RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.None)
            {
                base.RaisePropertyChanged(refreshPropertiesOperations);
                // Also notifies Text, because its value comes from the underlying field rather
                // than from anything stored here.
                this.RaisePropertyChanged("Text");
                IsSelfChangeOnly = false;
            }

            public override string ToString() => Field.ToString();
        }
    }
}
