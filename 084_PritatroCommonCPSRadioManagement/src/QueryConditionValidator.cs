/*
 * Keeps a QueryCondition consistent while the user edits it, choosing what to do from the name of
 * the property that changed. A new set type clears the field, operator and value. A new field
 * derives the DB set type, DB field name, target set type and record index, then resets the
 * operator and options. A change to value, operator or connector re-checks the value and converts
 * it to its DB form. Each handled change marks the root node dirty.
 */
using System.ComponentModel;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary>
    /// This validator is used to validate a QueryCondition specific instance
    /// </summary>
    public class QueryConditionValidator : IUIModelValidate
    {
        /// <summary>
        /// A null event does nothing, and property names not listed below are ignored.
        /// </summary>
        public virtual void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
        {
            QueryCondition queryConditionEntity = uiModel as QueryCondition;

            if (e == null)
                return;

            switch (e.PropertyName)
            {
                // A new set type invalidates everything chosen under it. The field, value, error
                // and tooltip are cleared, the operator returns to IsNotBlank, which needs no
                // value, and the editor goes back to a text box. SetFieldList and
                // InitialFieldLocationBySetType run before the field properties are cleared.
                case "SetTypeUI":
                    queryConditionEntity.RootNode.DirtyFlag = true;

                    //set data
                    queryConditionEntity.SetBinding = null;
                    queryConditionEntity.SetTypeDB = null;

                    queryConditionEntity.SetFieldList();
                    queryConditionEntity.InitialFieldLocationBySetType();
                    queryConditionEntity.FieldUIName = null;
                    queryConditionEntity.FieldBinding = null;
                    queryConditionEntity.FieldBindingName = null;
                    queryConditionEntity.FieldDBName = null;

                    queryConditionEntity.SetBinding = null;
                    queryConditionEntity.Operator = Operator.IsNotBlank;
                    queryConditionEntity.ValueUI = null;
                    queryConditionEntity.ValueDB = null;
                    queryConditionEntity.ValueError = null;
                    queryConditionEntity.ToolTip = null;
                    queryConditionEntity.ValueEditType = ValueEditType.TextBox;
                    break;
                case "FieldUIName":
                    queryConditionEntity.RootNode.DirtyFlag = true;

                    //set data
                    queryConditionEntity.InitialFieldLocationByField();
                    
                    // View columns use the bound set type and field name directly, with no field
                    // lookup.
                    if (queryConditionEntity.IsSetTypeViewColumn())
                    {
                        queryConditionEntity.TargetSetTypeDB = queryConditionEntity.SetTypeBinding;
                        queryConditionEntity.SetTypeDB = queryConditionEntity.SetTypeBinding;
                        queryConditionEntity.FieldDBName = queryConditionEntity.FieldBindingName;
                    }
                    else
                    {
                        queryConditionEntity.FieldBinding = null;
                        queryConditionEntity.FieldDBName = null;
                        // Other fields are resolved through GetBindingField. Without a field the
                        // DB names cannot be set, so a null result throws LegacyCommonException.
                        FieldBase fieldBase = queryConditionEntity.GetBindingField();
                        if (fieldBase == null)
                        {
                            throw new LegacyCommonException(CommonErrorCode.NullInvalid, "field");
                        }

                        queryConditionEntity.TargetSetTypeDB = queryConditionEntity.SetTypeBinding;
                        // The index stays -1 unless the field belongs to a record in a set other
                        // than the target.
                        queryConditionEntity.IndexDB = -1;

                        // The three multi-selection list field kinds take the set type from the
                        // field node's own name. The column comes from their list, slave-reference
                        // or reference field name.
                        if (fieldBase is MultiSelectionList_ListField)
                        {
                            queryConditionEntity.SetTypeDB = fieldBase.Node.Name;
                            queryConditionEntity.FieldDBName = (fieldBase as MultiSelectionList_ListField).ListFieldName;
                        }
                        else if (fieldBase is MultiSelectionList_MasterRefField)
                        {
                            queryConditionEntity.SetTypeDB = fieldBase.Node.Name;
                            queryConditionEntity.FieldDBName = (fieldBase as MultiSelectionList_MasterRefField).SlaveRefFieldName;
                        }
                        else if (fieldBase is MultiSelectionList_SingleRefField)
                        {
                            queryConditionEntity.SetTypeDB = fieldBase.Node.Name;
                            queryConditionEntity.FieldDBName = (fieldBase as MultiSelectionList_SingleRefField).RefFieldName;
                        }
                        else
                        {
                            // A plain field takes its set from the record that owns its node. If
                            // that set differs from the bound set type, the record number is kept
                            // in IndexDB; otherwise IndexDB stays -1.
                            string setName = (fieldBase.Node.Parent as global::BL.Core.Interface.IRecord).RecSet.Name;
                            queryConditionEntity.SetTypeDB = setName;
                            queryConditionEntity.FieldDBName = fieldBase.Node.Name;

                            if (queryConditionEntity.TargetSetTypeDB != queryConditionEntity.SetTypeDB)
                            {
                                int recordNumber = (fieldBase.Node.Parent as global::BL.Core.Interface.IRecord).RecNum;
                                queryConditionEntity.IndexDB = recordNumber;
                            }
                        }

                        // An embedded set type is mapped to its top-level set type through the
                        // data-mining cache, which overrides the target chosen above.
                        if (DataMiningDataCache.GetInstance().DataMiningEmbededSetTypeAndTopSetType.ContainsKey(queryConditionEntity.SetTypeBinding))
                        {
                            queryConditionEntity.TargetSetTypeDB = DataMiningDataCache.GetInstance().DataMiningEmbededSetTypeAndTopSetType[queryConditionEntity.SetTypeBinding];
                        }

                        // Any value entered for the previous field no longer applies.
                        queryConditionEntity.ValueUI = null;
                        queryConditionEntity.ToolTip = null;
                        queryConditionEntity.ValueDB = null;
                        queryConditionEntity.ValueError = null;
                    }

                    // Operator and value options are rebuilt for the new field before the operator
                    // is reset.
                    queryConditionEntity.SetAvailableOperatorAndValueForField();
                    queryConditionEntity.Operator = Operator.IsNotBlank;

                    break;
                case "ValueUI":
                    // The old error is cleared first so that only the outcome of this conversion
                    // remains.
                    queryConditionEntity.ValueError = null;
                    queryConditionEntity.RootNode.DirtyFlag = true;

                    //convert UI value to DB value
                    queryConditionEntity.SetAndValidateDBValue();
                    break;
                case "AndOr":
                case "Operator":
                    queryConditionEntity.ValueError = null;

                    // Example: with an empty value, IsBlank and IsNotBlank pass, but any other
                    // operator gets RMC_OperatorErrorForEmptyString and the DB conversion is
                    // skipped.
                    if (string.IsNullOrEmpty(queryConditionEntity.ValueUI) &&
                        queryConditionEntity.Operator != Operator.IsBlank && queryConditionEntity.Operator != Operator.IsNotBlank)
                    {
                        queryConditionEntity.ValueError = Resources.RMC_OperatorErrorForEmptyString;
                    }

                    if (string.IsNullOrEmpty(queryConditionEntity.ValueError))
                    {
                        queryConditionEntity.SetAndValidateDBValue();
                    }

                    queryConditionEntity.RootNode.DirtyFlag = true;
                    break;
                default:
                    break;
            }
        }
    }
}
