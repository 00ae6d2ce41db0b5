/*
 * Boolean checks on bool, list and reference fields. Most come in pairs: one overload takes the
 * field itself, and the other names the field by a node plus a sibling field name, in the style of
 * INode.GetSibling(string).
 */
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Core.Interface
{
    public interface INodeHandler
    {
        bool IsBoolFieldValueTrue(IBoolField field);
        bool IsBoolFieldValueTrue(INode field, string siblingFieldName);

        /// <summary>
        /// Takes a record and a child field name instead of a sibling name.
        /// </summary>
        bool IsChildBoolFieldValueTrue(IRecord record, string childFieldName);
        bool IsBoolFieldEnabled(IBoolField field);
        bool IsBoolFieldEnabled(INode field, string siblingFieldName);
        bool IsBoolFieldNullOrEnabled(IBoolField field);
        bool IsBoolFieldNullOrEnabled(INode field, string siblingFieldName);
        bool IsBoolFieldDisabled(IBoolField field);
        bool IsBoolFieldDisabled(INode field, string siblingFieldName);
        bool IsBoolFieldNullOrDisabled(IBoolField field);
        bool IsBoolFieldNullOrDisabled(INode field, string siblingFieldName);
        bool IsListFieldApplicable(IListField field);
        bool IsListFieldApplicable(INode field, string siblingFieldName);
        /// <summary>
        /// The values are a params array, so callers list them inline, as in ListFieldEquals(field,
        /// "A", "B"). A call with no values passes an empty array rather than null.
        /// </summary>
        bool ListFieldEquals(IListField field, params string[] values);
        bool ListFieldEquals(INode field, string siblingFieldName, params string[] values);
        bool ListFieldIsNullOrEquals(IListField field, params string[] values);
        bool ListFieldIsNullOrEquals(INode field, string siblingFieldName, params string[] values);
        bool ListFieldNotEquals(IListField field, params string[] values);
        bool ListFieldNotEquals(INode field, string siblingFieldName, params string[] values);
        bool ListFieldIsNullOrNotEquals(IListField field, params string[] values);
        bool ListFieldIsNullOrNotEquals(INode field, string siblingFieldName, params string[] values);
        string GetRefSetNameOfRefField(IRefField field);
        bool IsRefFieldApplicable(IRefField field);
        bool IsRefFieldSetValue(IRefField field);
        bool IsRefFieldSetValue(INode field, string siblingFieldName);
    }
}
