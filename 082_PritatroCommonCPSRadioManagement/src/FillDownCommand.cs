/*
 * Copies the first selected field's value down into the other selected fields with the same name.
 * GenerateChangeSet builds the target values and keeps only the entries that really differ. The
 * writes then go to the source's document as one batch operation. Key fields get the source name
 * plus a running number, and other fields get the source value as it is. Targets left out are
 * listed in a warning dialog.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using BL.Core.Interface;
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using RMCBLL;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;

    internal class FillDownCommand : CommandBase
    {
        public FillDownCommand()
            : base(null, null)
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || paras.Length != 1 || !(paras[0] is System.Collections.IList))
            {
                return false;
            }

            IList<FieldBase> fields = (List<FieldBase>)paras[0];
            // All fields must be non-null and share the first field's name, and there must be at
            // least two. The first field is the source: it must be visible, show its value and
            // have an IField node.
            return !fields.Any(f => f == null || f.Name != fields[0].Name)
                    && fields.Count > 1
                    && fields[0].IsVisible
                    && fields[0].IsValueVisible
                    && fields[0].Node is IField;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            IList<FieldBase> allEffectedFields = (List<FieldBase>)paras[0];
            FieldBase sourceField = allEffectedFields[0];
            // Removes the source from the caller's own list. The remaining items are the targets,
            // so the first target is at index 0.
            allEffectedFields.Remove(sourceField);
            List<KeyValuePair<IField, object>> changeSet = GenerateChangeSet(sourceField, allEffectedFields);

            // Values are compared as strings, with null read as empty, so a target that already
            // holds its new value is not rewritten.
            IEnumerable<KeyValuePair<IField, object>> realChangeSet =
                changeSet.Where(c => ((c.Key.GetFieldValue() ?? String.Empty).ToString() != (c.Value ?? String.Empty).ToString()));

            // When every target already matches, the document is not flagged as modified and
            // nothing is written.
            if (realChangeSet.Any())
            {
                ((INode)sourceField.Node.RecSet).Document.SetModifyFlag();
                RMCBLLFactory.Get_EditorOperations_SingleInstance().BatchSetFieldsValueInOneOperation(
                    ((INode)sourceField.Node.RecSet).Document,
                    realChangeSet.ToList());
                //Notify tree nodes status changed triggered by field value change
                SetEditorUpdateNotifier.OnChangedOfField(sourceField, true);
            }

            // A target gets a warning when its node is missing from the full change set, meaning
            // GenerateChangeSet filtered it out. A target skipped only because it already held the
            // value gets no warning.
            var warnings =
                allEffectedFields.Where(
                    f =>
                    !changeSet.Select(c => c.Key).Contains(f.Node))
                    .Select(f => new FillOperationWarningItem(RfGuiPathHandler.GetGuiPath(f.Node).Path, Pritatro.CommonCPS.ResourceRepository.Resources.RMC_FillDown_FailedReason));

            if (warnings.Any())
            {
                var context = new FillOperationWarningContext() { Warnings = warnings.ToList() };
                Interaction.ShowFillOperationWarningDialog(context);
            }

            return true;
        }
        /// <summary>
        /// Returns the digits the regex finds at the end of the value. Returns "0" when there is no
        /// match.
        /// </summary>
        private string GetIndex(string strValue)
        {
            Match match = regex.Match(strValue);
            if (match.Success)
            {
                return match.Groups[1].Value;
            }
            return "0";
        }
        /// <summary>
        /// get Max length of a field row.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        private int GetMaxLength(FieldBase field)
        {
            // A string field uses its MaxLength. An integer field uses the digit count of
            // MaxOriginal in invariant culture, so 9999 gives 4. Any other field gives 0, which
            // leaves it out of a key-field fill.
            if (field.Node is IStrField)
            {
                return ((IStrField)field.Node).MaxLength;
            }
            else if (field.Node is IIntegerField)
            {
                return ((IIntegerField)field.Node).MaxOriginal.ToString(CultureInfo.InvariantCulture).Length;
            }
            return 0;
        }
        /// <summary>
        /// Generate change set for fill down operation
        /// </summary>
        /// <param name="sourceField">Source field</param>
        /// <param name="targetFields">Target fields are selected .</param>
        /// <returns>Change set.</returns>
        public List<KeyValuePair<IField, object>> GenerateChangeSet(FieldBase sourceField, IList<FieldBase> targetFields)
        {
            object sourceFieldValue = ((IField)sourceField.Node).GetFieldValue();
            string sourceFieldValueString = (sourceFieldValue ?? String.Empty).ToString();
            // For key fields the source is split into a name part and a trailing index. If
            // "Zone12" yields "12", the name is "Zone" and the target at index i gets "Zone"
            // followed by Calculator.Add("12", i+1). An index of "0" keeps the whole value as the
            // name, and that includes a value that ends in a lone 0.
            if (((IField)sourceField.Node).IsKeyField || ((IField)sourceField.Node).IsValueKeyFieldDefault)
            {
                string strStartIndex = GetIndex(sourceFieldValueString);
                string strName = string.Empty;
                if (strStartIndex == "0")
                {
                    strName = sourceFieldValueString;
                }
                else
                {
                    strName = sourceFieldValueString.Remove(sourceFieldValueString.Length - strStartIndex.Length, strStartIndex.Length);
                }
                // A target is filled only when it is visible, editable and applicable, is not on
                // its MVO default, has a node, and the generated text fits within its maximum
                // length.
                return targetFields
                    .Where(f => 
                        f.IsVisible 
                        && f.IsEditable 
                        && f.IsApplicable 
                        && !f.UseMVODefault
                        && f.Node != null
                        && (GetMaxLength(f) >= string.Format(CultureInfo.CurrentCulture, "{0}{1}", strName, Calculator.Add(strStartIndex, (targetFields.IndexOf(f) + 1).ToString(CultureInfo.InvariantCulture))).Length))
                    .Select(f => new KeyValuePair<IField, object>(
                                    (IField)f.Node,
                                    string.Format(CultureInfo.CurrentCulture, "{0}{1}", strName, Calculator.Add(strStartIndex, (targetFields.IndexOf(f) + 1).ToString(CultureInfo.InvariantCulture))))).ToList();
            }
            else
            {
                // Non-key targets receive the source value itself. When the source is a reference
                // field, a target qualifies only if its master field value equals the source's,
                // with a missing master field counted as empty.
                return targetFields
                    .Where(f => f.IsVisible
                                && f.IsEditable
                                && f.IsApplicable
                                && !f.UseMVODefault
                                && f.Node != null
                                && (!(sourceField.Node is IRefField)
                                    || (((IRefField)f.Node).MasterField == null ? String.Empty : ((IRefField)f.Node).MasterField.Value) == (((IRefField)sourceField.Node).MasterField == null ? String.Empty : ((IRefField)sourceField.Node).MasterField.Value)))
                    .Select(f => new KeyValuePair<IField, object>(
                                    (IField)f.Node,
                                    sourceFieldValue)).ToList();
            }
        }
        /// <summary>
        /// RightToLeft matching starts from the end of the string, so group 1 is the run of digits
        /// that ends the value.
        /// </summary>
        static readonly Regex regex = new Regex(".*([0-9]+)$", RegexOptions.RightToLeft);
    }
}
