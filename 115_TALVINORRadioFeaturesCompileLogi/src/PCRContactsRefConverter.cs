/*
 * Packs a contact reference as a ReferenceValue and unpacks it into the contact's UUID. Pack and
 * UnPack must agree on shape: the packed record is a call record two levels below the contact
 * (contact, then call record set, then call), and UnPack climbs those two parents to find the
 * contact.
 */
using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;


namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Base converter for references to contacts. Packs the first call record of the selected contact
    /// and unpacks it back to the contact that holds it.
    /// </summary>
    public class PCRContactsRefConverter : AbstractBLValueConverter
    {
        public override void UnPack(IField dlField)
        {
            var field = ConvertTo<IRefField>(dlField);
            ReferenceValue rv = field.CPValue as ReferenceValue;
            if (rv.ResolveStatus == ResolvedStatus.Unresolved)
            {
                // ReferRecord.Parent is the call record set and its Parent is the contact, which
                // is matched by reference identity against the top-level PCRContacts records.
                IRecord contact = rv.ReferRecord.Parent.Parent as IRecord;
                foreach (IRecord rec in dlField.Document.Root.GetRecSetOfTopLevel("PCRContacts"))
                {
                    if (rec == contact)
                    {
                        field.Value = contact.UUID;
                        rv.ResolveStatus = ResolvedStatus.Resolved;
                        break;
                    }
                }
            }

            // Reached when no PCRContacts record matches, so the field cannot be set.
            if (rv.ResolveStatus == ResolvedStatus.Unresolved)
            {
                throw new Exception("something wrong during resolving reference: " + dlField.FullName);
            }
        }

        public override void Pack(IField dlField)
        {
            var field = ConvertTo<IRefField>(dlField);
            ReferenceValue rv = new ReferenceValue();
            if (field.SelRecord != null)
            {
                // Children are scanned in order, and the first record set that holds any record
                // wins; other node kinds are skipped.
                foreach (INode child in field.SelRecord.Children)
                {
                    IRecSet calls = child as IRecSet;
                    if (calls != null && calls.Count() > 0)//just use the first one
                    {
                        rv.ReferRecord = calls[0];
                        break;
                    }
                }
            }
            else
            {
                rv.IsPrependValue = true;
                rv.ReferenceIndex = field.PrependKeyValueList.FindCPValueByStringValue(field.Value);
            }
            field.CPValue = rv;
        }
    }
}
