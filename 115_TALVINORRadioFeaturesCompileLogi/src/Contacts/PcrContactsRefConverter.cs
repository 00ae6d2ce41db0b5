/*
 * Base converter for fields that refer to a contact through one of its call records. Pack stores
 * the first record of the selected contact's first non-empty child set, or a prepend-list index
 * when nothing is selected. UnPack repairs a failed reference by walking up from the call record
 * to its contact and confirming that the contact is among the top-level PCRContacts. It throws if
 * the reference is still unresolved.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Contacts
{
    public class PcrContactsRefConverter : AbstractBLValueConverter
    {
        public override void UnPack(IField dlField)
        {
            IRefField refFld = dlField.Cast<IRefField>();
            ReferenceValue refValue = refFld.CPValue as ReferenceValue;
            if (refValue.ResolveStatus == ResolvedStatus.RESOLVED_ERROR)
            {
                // ReferRecord is a call record inside a child set of a contact, so two Parent
                // steps reach the contact record itself.
                IRecord refContact = refValue.ReferRecord.Parent.Parent.Cast<IRecord>();

                IRecSet candidates = dlField.Document.Root.GetRecSetOfTopLevel("PCRContacts");

                foreach (IRecord record in candidates)
                {
                    // This is reference equality, since the operands are interfaces. On a hit, the
                    // field's value becomes the contact's UUID and the status is marked resolved.
                    if (record == refContact)
                    {
                        refFld.Value = refContact.UUID;
                        refValue.ResolveStatus = ResolvedStatus.RESOLVED_OK;
                        break;
                    }
                }
            }

            if (refValue.ResolveStatus == ResolvedStatus.RESOLVED_ERROR)
            {
                throw new ArgumentOutOfRangeException("dlField", string.Format(CultureInfo.InvariantCulture, "something wrong during resolving reference: {0}", dlField == null ? null : dlField.FullName));
            }
        }

        public override void Pack(IField dlField)
        {
            IRefField refFld = dlField.Cast<IRefField>();

            ReferenceValue refValue = new ReferenceValue();
            if (refFld.SelRecord != null)
            {
                // Children are visited in order and only record sets count. A contact whose sets
                // are all empty leaves ReferRecord unassigned.
                foreach (var child in refFld.SelRecord.Children)
                {
                    if (child is IRecSet && (child as IRecSet).Any())
                    {
                        refValue.ReferRecord = (child as IRecSet)[0];
                        break;
                    }
                }
            }
            else
            {
                refValue.IsPrependValue = true;
                refValue.ReferenceIndex = refFld.PrependKeyValueList.FindCPValueByStringValue(refFld.Value);
            }
            refFld.CPValue = refValue;
        }
    }
}
