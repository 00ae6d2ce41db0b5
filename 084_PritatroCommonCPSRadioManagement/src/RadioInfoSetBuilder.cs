/*
 * Builds the "RadioInformation" set used to show a radio's own data. Instance returns
 * PcrRadioInfoSetBuilder for the PCR runtimes; that subclass can override SetCategoryName and
 * AddExtFields. The radio-and-codeplug overload fetches a BL document holding only the radio node
 * and passes it to the document overload. The document overload wraps the Radios record set in a
 * SetCategoryRadioInfo and replaces the first set's FieldsBuilder with a lambda. Because the field
 * work lives in that lambda, it runs when the set's fields are built, not when BuildRadioInfoSet
 * returns.
 */
using System;
using System.Collections.Generic;

using BL.Core.Interface;

using Pritatro.Common.LogUtility;

using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using RMCBLL;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal class RadioInfoSetBuilder
    {
        protected virtual string SetCategoryName
        {
            get
            {
                return "RadioInformation";
            }
        }

        public static RadioInfoSetBuilder Instance()
        {
            // The PCR config editor (the desktop program's PCR line) gets its own builder subclass;
            // every other runtime uses this base builder.
            return RuntimeInfo.PACIdentifier == PACIdentifier.PcrConfigEditor || RuntimeInfo.PACIdentifier == PACIdentifier.PCR ? new PcrRadioInfoSetBuilder() : new RadioInfoSetBuilder();
        }

        public Set BuildRadioInfoSet(Radio radio, Codeplug codeplug)
        {
            // A radio without a product family value is rejected with the same
            // ArgumentNullException as a null radio.
            if (radio == null || !radio.ProductFamily.HasValue)
                throw new ArgumentNullException("radio");

            if (codeplug == null)
                throw new ArgumentNullException("codeplug");

            var node2Codeplug = new KeyValuePair<Radio, Codeplug>(radio, codeplug);
            IBLDocument doc = RMCBLLFactory.Get_FeatureOperations_SingleInstance().GetDocumentForOnlyRadioNode(node2Codeplug, (ProductFamily)radio.ProductFamily, null);
            return BuildRadioInfoSet(doc);
        }

        public Set BuildRadioInfoSet(IBLDocument doc)
        {
            // When RadioInfoHandler finds no Mvo in the document, the result is null, and callers
            // must handle that.
            if (!RadioInfoHandler.ContainsMvo(doc))
                return null;

            IRecSet radioRecSet = doc.Root.SetsCollection[ConfigEditorConst.Radios] as IRecSet;
            IRecSet configRecSet = doc.Root.SetsCollection[ConfigEditorConst.Configs] as IRecSet;
            SetCategory setCategory = new SetCategoryRadioInfo(radioRecSet) { TelePortMode = false, Name = this.SetCategoryName, IsTopSet = true };
            // Only the category's first set is used and returned.
            Set set = setCategory.Sets[0];
            set.SetType = setCategory.Name;
            // The original builder is captured before being replaced, so the new lambda wraps it
            // instead of discarding its fields.
            Func<Set, FieldCollection> defaultBuilder = set.FieldsBuilder;
            set.FieldsBuilder = (@set) =>
            {
                FieldCollection fieldCol = defaultBuilder(@set);
                DisableSetFields(fieldCol);

                //To hide some set level fields/fields within set scope
                foreach (INode childRecSet in ((INode)radioRecSet[0]).Children)
                {
                    IRecSet rec = childRecSet as IRecSet;
                    // Only child record sets with exactly one allowed and one present instance are
                    // flattened into the set; for example, a record set allowing several entries
                    // is skipped. Fields whose names already exist are skipped, so fields from the
                    // default builder win.
                    if (rec != null && rec.MaxNumOriginal == 1 && rec.TotalNum == 1)
                    {
                        foreach (IField childField in ((INodeSet)rec[0]).FieldsCollection.Values)
                        {
                            if (fieldCol.ContainsFieldName(childField.Name))
                                continue;
                            AddField(childField, fieldCol);
                        }
                    }
                }
                // This is a hook for subclasses; the base class adds nothing here.
                AddExtFields(configRecSet, fieldCol);

                //Update the parent for intermediate field to let it can be searched and given proper RO access
                foreach (FieldBase field in fieldCol)
                {
                    // After this loop, every field, including those added above, has the set as
                    // its parent.
                    field.Parent = @set;
                }

                ConfigEditorUtility.SetFieldsProperties(fieldCol, setCategory.Name);

                return fieldCol;
            };

            return set;
        }

        protected static void AddField(IField childField, FieldCollection fields)
        {
            FieldBase field = ConfigUIModelFactoryProxy.Instance.CreateUiField(childField, true, false, null);
            fields.Add(field);
        }

        protected virtual void AddExtFields(IRecSet configRecSet, FieldCollection fields)
        {
        }

        private static void RemoveField(FieldCollection fieldCol, string fieldName)
        {
            fieldCol.Remove(fieldName);
        }

        private void DisableSetFields(FieldCollection fieldCol)
        {
            // The three set-level fields are removed and re-added as hidden plain text fields, so
            // lookups by these names still succeed. Only the name field keeps display allowed.
            RemoveField(fieldCol, ConfigEditorConst.SetName);
            RemoveField(fieldCol, ConfigEditorConst.SetComment);
            RemoveField(fieldCol, ConfigEditorConst.SetLastModifiedDate);

            PureTextField nameField = new PureTextField() { Name = ConfigEditorConst.SetName };
            nameField.Hide();
            fieldCol.Add(nameField);

            PureTextField commentField = new PureTextField() { Name = ConfigEditorConst.SetComment, IsDisplayAllowed = false };
            commentField.Hide();
            fieldCol.Add(commentField);

            PureTextField dateField = new PureTextField() { Name = ConfigEditorConst.SetLastModifiedDate, IsDisplayAllowed = false };
            dateField.Hide();
            fieldCol.Add(dateField);
        }
    }
}
