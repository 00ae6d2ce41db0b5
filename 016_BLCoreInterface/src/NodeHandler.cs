/*
 * Answers state questions about field nodes: whether a bool field is checked, enabled or disabled,
 * whether a list field's value matches one of several strings, and where a ref field's set value
 * comes from. Each check comes in two forms. One takes the field itself. The other takes a holder
 * node plus a name, validates both, looks the field up through GetSibling (or GetChild for
 * records), and forwards to the first form. Most single-field forms fold a null field into the
 * answer instead of throwing, and each NullOr variant is the exact negation of the opposite plain
 * check. The class keeps no state, so calls can come in any order.
 */
using Pritatro.Common.LegacyCustomException;
using System.Linq;

namespace BL.Core.Interface
{
    /// <summary>
    /// 取得字段节点状态信息。如enable、可见等
    /// </summary>
    internal class NodeHandler : INodeHandler
    {
        #region BoolField

        /// <summary>
        /// 判断BoolField节点是否可见并且被勾选
        /// </summary>
        /// <param name="field">被判断的BoolField</param>
        /// <returns>可见并且被勾选 true；否则false</returns>
        public bool IsBoolFieldValueTrue(IBoolField field)
        {
            // Only null and Value are checked, not TieredOut. A tiered-out field whose Value is
            // true still returns true here, while IsBoolFieldEnabled returns false for it.
            return field != null && field.Value;
        }

        /// <summary>
        /// 判断某个节点的sibling中名称为siblingFieldName的BoolField节点是否可见并且被勾选
        /// </summary>
        /// <param name="field">holder节点不能为空</param>
        /// <param name="siblingFieldName">siblingFieldName表示被判断的节点的名称不能为空</param>
        /// <returns>如果holder和被判断的节点都可见并且被勾选返回true；否则返回false</returns>
        public bool IsBoolFieldValueTrue(INode field, string siblingFieldName)
        {
            // GetBoolField throws for a null holder or an empty name. Whatever GetSibling returns,
            // including null, is then judged by the single-field overload, which treats null as
            // false.
            var boolField = GetBoolField(field, siblingFieldName);
            return IsBoolFieldValueTrue(boolField);
        }

        /// <summary>
        /// 判断record节点的名称为childFieldName的BoolField节点是否可见并且被勾选
        /// </summary>
        /// <param name="record">holder节点不能为空</param>
        /// <param name="childFieldName">被判断的节点的名称不能为空</param>
        /// <returns>如果holder和被判断的节点都可见并且被勾选返回true；否则返回false</returns>
        public bool IsChildBoolFieldValueTrue(IRecord record, string childFieldName)
        {
            // Looks the field up among the record's children rather than among siblings. The
            // result then gets the same checked-only test as the single-field overload.
            var boolField = GetChildBoolField(record, childFieldName);
            return IsBoolFieldValueTrue(boolField);
        }

        /// <summary>
        /// 判断BoolField节点是否可用
        /// </summary>
        /// <param name="field">被判断的BoolField</param>
        /// <returns>BoolField可用  true；否则false</returns>
        public bool IsBoolFieldEnabled(IBoolField field)
        {
            // Enabled means present, checked and not tiered out. Example: Value true with
            // TieredOut false gives true; Value true with TieredOut true gives false; a null field
            // gives false.
            return field != null && field.Value && !field.TieredOut;
        }

        /// <summary>
        /// 判断某个节点的sibling中名称为siblingFieldName的BoolField节点是否可用
        /// </summary>
        /// <param name="field">holder节点不能为空</param>
        /// <param name="siblingFieldName">siblingFieldName表示被判断的节点的名称不能为空</param>
        /// <returns>如果holder和被判断的节点都可用返回true；否则返回false</returns>
        public bool IsBoolFieldEnabled(INode field, string siblingFieldName)
        {
            // Same lookup and exceptions as the other sibling overloads; a null lookup result
            // gives false.
            var boolField = GetBoolField(field, siblingFieldName);
            return IsBoolFieldEnabled(boolField);
        }

        /// <summary>
        /// 判断BoolField节点是否为空或者可用
        /// </summary>
        /// <param name="field">被判断的BoolField</param>
        /// <returns>BoolField为空或者可用 true；否则false</returns>
        public bool IsBoolFieldNullOrEnabled(IBoolField field)
        {
            // This is the exact negation of IsBoolFieldDisabled. It is false only when the field
            // exists, is unchecked and is not tiered out, so a tiered-out field passes whatever
            // its Value is.
            return (field == null || field.Value || field.TieredOut);
        }

        /// <summary>
        /// 判断某个节点的sibling中名称为siblingFieldName的BoolField节点是否空或者可用
        /// </summary>
        /// <param name="field">holder节点不能为空</param>
        /// <param name="siblingFieldName">siblingFieldName表示被判断的节点的名称不能为空</param>
        /// <returns>如果被判断的节点为空或者不为空且是可用的返回true；否则返回false</returns>
        public bool IsBoolFieldNullOrEnabled(INode field, string siblingFieldName)
        {
            // A null lookup result returns true here, because null counts as acceptable in this
            // variant.
            var boolField = GetBoolField(field, siblingFieldName);
            return IsBoolFieldNullOrEnabled(boolField);
        }

        /// <summary>
        /// 判断BoolField节点是否不可用
        /// </summary>
        /// <param name="field">被判断的BoolField</param>
        /// <returns>BoolField不可用  true；否则false</returns>
        public bool IsBoolFieldDisabled(IBoolField field)
        {
            // Disabled means present, unchecked and not tiered out. A null or tiered-out field is
            // neither enabled nor disabled, so both this method and IsBoolFieldEnabled return
            // false for it.
            return field != null && !field.Value && !field.TieredOut;
        }

        /// <summary>
        /// 判断某个节点的sibling中名称为siblingFieldName的BoolField节点是否不可用
        /// </summary>
        /// <param name="field">holder节点不能为空</param>
        /// <param name="siblingFieldName">siblingFieldName表示被判断的节点的名称不能为空</param>
        /// <returns>如果holder和被判断的节点都不可用返回true；否则返回false</returns>
        public bool IsBoolFieldDisabled(INode field, string siblingFieldName)
        {
            // Same lookup and exceptions as GetBoolField; a null lookup result gives false.
            var boolField = GetBoolField(field, siblingFieldName);
            return IsBoolFieldDisabled(boolField);
        }

        /// <summary>
        /// 判断BoolField节点是否为空或者不可用
        /// </summary>
        /// <param name="field">被判断的BoolField</param>
        /// <returns>BoolField为空或者不可用  true；否则false</returns>
        public bool IsBoolFieldNullOrDisabled(IBoolField field)
        {
            // This is the exact negation of IsBoolFieldEnabled: only a present, checked,
            // non-tiered-out field returns false.
            return (field == null || !field.Value || field.TieredOut);
        }

        /// <summary>
        /// 判断某个节点的sibling中名称为siblingFieldName的BoolField节点是否为空或者不可用
        /// </summary>
        /// <param name="field">holder节点不能为空</param>
        /// <param name="siblingFieldName">siblingFieldName表示被判断的节点的名称不能为空</param>
        /// <returns>如果被判断的节点为空或者不为空且是不可用的返回true；否则返回false</returns>
        public bool IsBoolFieldNullOrDisabled(INode field, string siblingFieldName)
        {
            // A null lookup result returns true, matching the single-field overload.
            var boolField = GetBoolField(field, siblingFieldName);
            return IsBoolFieldNullOrDisabled(boolField);
        }

        /// <summary>
        /// This is the shared lookup for the sibling-based bool overloads. The argument checks run
        /// before the lookup, so a bad holder or name throws rather than quietly producing a false
        /// answer.
        /// </summary>
        private static IBoolField GetBoolField(INode field, string siblingFieldName)
        {
            if (field == null)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentNull, "field");
            }

            if (string.IsNullOrEmpty(siblingFieldName))
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentStrIsNullOrEmpty, "siblingFieldName");
            }

            // The type argument goes to GetSibling. Whatever it returns for this name, including
            // null, is passed straight to the caller, which handles null.
            var boolField = field.GetSibling<IBoolField>(siblingFieldName);
            return boolField;
        }

        /// <summary>
        /// Same validation pattern as GetBoolField, but the lookup goes through the record's
        /// children.
        /// </summary>
        private static IBoolField GetChildBoolField(IRecord record, string childFieldName)
        {
            if (record == null)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentNull, "record");
            }

            if (string.IsNullOrEmpty(childFieldName))
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentStrIsNullOrEmpty, "childFieldName");
            }

            // Because of the as cast, a child of another node type becomes null instead of
            // throwing, and then counts as unchecked.
            var boolField = record.GetChild(childFieldName) as IBoolField;
            return boolField;
        }

        #endregion

        #region ListField

        /// <summary>
        /// 这个方法用来判断在ListField中，某个值的选项是否可用
        /// </summary>
        /// <remarks>
        /// 在ListField中中，针对于某个值，不存在被隐藏的选项； 如果ListField为空的情况可以被看作是不可用
        /// </remarks>
        public bool IsListFieldApplicable(IListField field)
        {
            // Applicable means present and not tiered out; the current value is not examined at
            // all.
            return field != null && !field.TieredOut;
        }

        /// <summary>
        /// 判断名字是siblingFieldName的ListField节点是否可用
        /// </summary>
        /// <param name="field">holder列表，不能为空</param>
        /// <param name="siblingFieldName">关注的节点名称不能为空</param>
        /// <returns>如果关注的节点可用返回true；否则返回false</returns>
        public bool IsListFieldApplicable(INode field, string siblingFieldName)
        {
            // GetListField throws for a null holder or an empty name; a null lookup result gives
            // false.
            var listField = GetListField(field, siblingFieldName);
            return IsListFieldApplicable(listField);
        }

        /// <summary>
        /// 判断某个ListField节点的值是否可用
        /// </summary>
        /// <param name="field">被判断的节点，不能为null</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        public bool ListFieldEquals(IListField field, params string[] values)
        {
            // The values check comes before any field check. A null or empty values array
            // therefore throws even when field is null.
            if (values == null || !values.Any())
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentStrIsNullOrEmpty, "values");
            }

            // The comparison is ordinal and case-sensitive. Example: Value "aaa" with values
            // "AAA","aaa" gives true unless the field is tiered out, and "AAA" alone gives false.
            return field != null && values.Any(value => string.Equals(field.Value, value, System.StringComparison.Ordinal)) && !field.TieredOut;
        }

        /// <summary>
        /// 判断名字是siblingFieldName的ListField节点的值是否可用
        /// </summary>
        /// <param name="field">holder节点，不能为null</param>
        /// <param name="siblingFieldName">待取节点的名字，不能为null或者空字符串</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        /// <returns>返回真，如果siblingFieldName对应的值可用</returns>
        public bool ListFieldEquals(INode field, string siblingFieldName, params string[] values)
        {
            // Lookup exceptions come first; after that, the empty-values rule of the single-field
            // overload applies.
            var listField = GetListField(field, siblingFieldName);
            return ListFieldEquals(listField, values);
        }

        /// <summary>
        /// 判断某个ListField节点的值为空或是可用
        /// </summary>
        /// <param name="field">被判断的节点</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        /// <returns>真如果节点为空或是可用</returns>
        public bool ListFieldIsNullOrEquals(IListField field, params string[] values)
        {
            // As in ListFieldEquals, an empty values array throws before the field is looked at.
            if (values == null || !values.Any())
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentStrIsNullOrEmpty, "values");
            }

            // This is the exact negation of ListFieldNotEquals for the same values. Null or
            // tiered-out fields pass; otherwise the value must match one entry.
            return field == null || values.Any(value => string.Equals(field.Value, value, System.StringComparison.Ordinal)) || field.TieredOut;
        }

        /// <summary>
        /// 判断名字是siblingFieldName的ListField节点的值为空或是可用
        /// </summary>
        /// <param name="field">holder节点，不能为null</param>
        /// <param name="siblingFieldName">待取节点的名字，不能为null或者空字符串</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        /// <returns>返回真，如果siblingFieldName对应节点为空或者被用户勾选</returns>
        public bool ListFieldIsNullOrEquals(INode field, string siblingFieldName, params string[] values)
        {
            // A null lookup result returns true, as long as values is not empty.
            var listField = GetListField(field, siblingFieldName);
            return ListFieldIsNullOrEquals(listField, values);
        }

        /// <summary>
        /// 判断某个ListField节点的值是否不可用
        /// </summary>
        /// <param name="field">被判断的节点，不能为null</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        /// <returns>如果值没有被选或者不可被选返回true；否则返回false</returns>
        public bool ListFieldNotEquals(IListField field, params string[] values)
        {
            // An empty or null values array throws here as well, regardless of the field.
            if (values == null || !values.Any())
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentStrIsNullOrEmpty, "values");
            }

            // True only for a present, non-tiered-out field whose value matches none of the
            // entries. Example: Value "ccc" with "aaa","bbb" gives true, and Value "aaa" gives
            // false.
            return field != null && !values.Any(value => string.Equals(field.Value, value, System.StringComparison.Ordinal)) && !field.TieredOut;
        }

        /// <summary>
        /// 判断名字是siblingFieldName的节点的值是否不可用
        /// </summary>
        /// <param name="field">holder节点，不能为null</param>
        /// <param name="siblingFieldName">待取节点的名字，不能为null或者空字符串</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        public bool ListFieldNotEquals(INode field, string siblingFieldName, params string[] values)
        {
            // A null lookup result gives false, since null fields fail this check.
            var listField = GetListField(field, siblingFieldName);
            return ListFieldNotEquals(listField, values);
        }

        /// <summary>
        /// 判断某个ListField节点的值是否为空或者可用
        /// </summary>
        /// <param name="field">被判断的节点，不能为null</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        public bool ListFieldIsNullOrNotEquals(IListField field, params string[] values)
        {
            // The same throw-first rule for empty values applies here.
            if (values == null || !values.Any())
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentStrIsNullOrEmpty, "values");
            }

            // This is the exact negation of ListFieldEquals: it is false only when a present,
            // non-tiered-out field's value matches an entry.
            return field == null || !values.Any(value => string.Equals(field.Value, value, System.StringComparison.Ordinal)) || field.TieredOut;
        }

        /// <summary>
        /// 判断名字是siblingFieldName的节点的值是否为空或者可用
        /// </summary>
        /// <param name="field">holder节点，不能为null</param>
        /// <param name="siblingFieldName">待取节点的名字，不能为null或者空字符串</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        public bool ListFieldIsNullOrNotEquals(INode field, string siblingFieldName, params string[] values)
        {
            // A null lookup result returns true.
            var listField = GetListField(field, siblingFieldName);
            return ListFieldIsNullOrNotEquals(listField, values);
        }

        /// <summary>
        /// Mirrors GetBoolField for list fields, with the same two exceptions for a null holder or
        /// an empty name.
        /// </summary>
        private static IListField GetListField(INode field, string siblingFieldName)
        {
            if (field == null)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentNull, "field");
            }

            if (string.IsNullOrEmpty(siblingFieldName))
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentStrIsNullOrEmpty, "siblingFieldName");
            }

            // Null from the lookup is passed on unchanged and interpreted by each caller's own
            // null rule.
            var listField = field.GetSibling<IListField>(siblingFieldName);
            return listField;
        }

        #endregion

        #region RefField
        /// <summary>
        /// 以string的形式得到RefField中set值的来自节点的名称
        /// </summary>
        /// <returns>如果节点来自别的节点，返回被参考节点的名称；如果节点自己有值，返回null；如果节点自己被禁选，返回null</returns>
        public string GetRefSetNameOfRefField(IRefField field)
        {
            // Unlike most other single-field checks here, a null field throws rather than being
            // folded into the result.
            if (field == null)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentNull, "field");
            }

            // The name is given only when the value comes from another set; a value held by the
            // field itself, or a tiered-out field, yields null.
            var setSource = field.IsValuePrepend || field.TieredOut ? null : field.CurReferSetType;
            // When the field is neither prepended nor tiered out, the result is CurReferSetType
            // exactly as the property holds it, which may itself be null.
            return setSource;
        }

    
        /// <summary>
        /// 判断RefField是否可用
        /// </summary>
        /// <param name="field">被判断的RefField，不能为null</param>
        /// <returns>RefField可用返回true；否则返回flase</returns>
        public bool IsRefFieldApplicable(IRefField field)
        {
            // The set source and value are ignored; only presence and TieredOut decide the result.
            return field != null && !field.TieredOut;
        }

        /// <summary>
        /// 判断refField中set的值是否来源于自己
        /// </summary>
        /// <param name="field">被判断的节点</param>
        /// <returns>refField中set的值来源于自己返回true;否则返回false</returns>
        public bool IsRefFieldSetValue(IRefField field)
        {
            // For a non-null field this is true exactly when GetRefSetNameOfRefField returns
            // CurReferSetType rather than null.
            return field != null && !field.IsValuePrepend && !field.TieredOut;
        }

        /// <summary>
        /// 判断refField中set的值是否来源于自己
        /// </summary>
        /// <param name="field">holder节点</param>
        /// <param name="siblingFieldName">被判断的节点名称</param>
        /// <returns>refField中set的值来源于自己返回true;否则返回false</returns>
        public bool IsRefFieldSetValue(INode field, string siblingFieldName)
        {
            // Validates inline instead of through a shared helper, but with the same two
            // exceptions as GetBoolField and GetListField.
            if (field == null)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentNull, "field");
            }

            if (string.IsNullOrEmpty(siblingFieldName))
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ArgumentStrIsNullOrEmpty, "siblingFieldName");
            }

            // A null lookup result reaches IsRefFieldSetValue and gives false.
            var refField = field.GetSibling<IRefField>(siblingFieldName);

            return IsRefFieldSetValue(refField);
        }

        #endregion

    }
}
