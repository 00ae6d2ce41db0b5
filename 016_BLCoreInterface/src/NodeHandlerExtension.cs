/*
 * Exposes each INodeHandler check as an extension method on the field, holder node or record
 * types, and forwards the arguments unchanged to one shared handler. The handler is created lazily
 * as a NodeHandler on the first read of Handler, using double-checked locking on _lockObj. The
 * setter can replace it, which changes the behaviour of every extension call at once. Exceptions
 * and null handling are whatever the current handler does. With the default NodeHandler, the
 * sibling-based overloads throw for a null holder or an empty name.
 */
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Core.Interface
{
    /// <summary>
    /// 取得字段节点状态信息。如enable、可见等
    /// </summary>
    public static class NodeHandlerExtension
    {
        /// <summary>
        /// Both the lazy creation in the getter and the setter lock on this one object, so they
        /// cannot interleave.
        /// </summary>
        private static readonly object _lockObj = new object();
        /// <summary>
        /// Shared by all threads and all extension methods. It stays null until the first read of
        /// Handler, or after null is assigned.
        /// </summary>
        private static INodeHandler _handler;

        /// <summary>
        /// 处理程序
        /// </summary>
        public static INodeHandler Handler
        {
            // double锁
            get
            {
                // Fast path: once a handler exists, reads skip the lock entirely.
                if (_handler == null)
                {
                    lock (_lockObj)
                    {
                        // The second check inside the lock stops two threads that both saw null
                        // from each creating a handler.
                        if (_handler == null)
                        {
                            _handler = new NodeHandler();
                        }
                    }
                }

                // The value is read again after the lock is released, so a caller racing with the
                // setter gets either the old or the new handler.
                return _handler;
            }
            set
            {
                lock (_lockObj)
                {
                    // Assigning null does not switch the checks off; the next read of Handler
                    // builds a fresh NodeHandler.
                    _handler = value;
                }
            }
        }

        #region 扩展接口项

        /// <summary>
        /// 判断BoolField节点是否可见并且被勾选
        /// </summary>
        /// <param name="field">被判断的BoolField</param>
        /// <returns>可见并且被勾选 true；否则false</returns>
        public static bool IsBoolFieldValueTrue(this IBoolField field)
        {
            // The default handler checks only null and Value here, not TieredOut.
            return Handler.IsBoolFieldValueTrue(field);
        }

        /// <summary>
        /// 判断某个节点的sibling中名称为siblingFieldName的BoolField节点是否可见并且被勾选
        /// </summary>
        /// <param name="field">holder节点不能为空</param>
        /// <param name="siblingFieldName">siblingFieldName表示被判断的节点的名称不能为空</param>
        /// <returns>如果holder和被判断的节点都可见并且被勾选返回true；否则返回false</returns>
        public static bool IsBoolFieldValueTrue(this INode field, string siblingFieldName)
        {
            // The holder and name are validated by the handler before the sibling lookup, so
            // invalid arguments throw.
            return Handler.IsBoolFieldValueTrue(field, siblingFieldName);
        }

        /// <summary>
        /// 判断record节点的名称为childFieldName的BoolField节点是否可见并且被勾选
        /// </summary>
        /// <param name="record">holder节点不能为空</param>
        /// <param name="childFieldName">被判断的节点的名称不能为空</param>
        /// <returns>如果holder和被判断的节点都可见并且被勾选返回true；否则返回false</returns>
        public static bool IsChildBoolFieldValueTrue(this IRecord record, string childFieldName)
        {
            // Works on the record's children rather than its siblings; the default handler throws
            // for a null record or an empty name.
            return Handler.IsChildBoolFieldValueTrue(record, childFieldName);
        }

        /// <summary>
        /// 判断BoolField节点是否可用
        /// </summary>
        /// <param name="field">被判断的BoolField</param>
        /// <returns>BoolField可用  true；否则false</returns>
        public static bool IsBoolFieldEnabled(this IBoolField field)
        {
            // The default handler requires the field to be present, checked and not tiered out.
            return Handler.IsBoolFieldEnabled(field);
        }

        /// <summary>
        /// 判断某个节点的sibling中名称为siblingFieldName的BoolField节点是否可用
        /// </summary>
        /// <param name="field">holder节点不能为空</param>
        /// <param name="siblingFieldName">siblingFieldName表示被判断的节点的名称不能为空</param>
        /// <returns>如果holder和被判断的节点都可用返回true；否则返回false</returns>
        public static bool IsBoolFieldEnabled(this INode field, string siblingFieldName)
        {
            // A missing or null sibling gives false with the default handler.
            return Handler.IsBoolFieldEnabled(field, siblingFieldName);
        }

        /// <summary>
        /// 判断BoolField节点是否为空或者可用
        /// </summary>
        /// <param name="field">被判断的BoolField</param>
        /// <returns>BoolField为空或者可用 true；否则false</returns>
        public static bool IsBoolFieldNullOrEnabled(this IBoolField field)
        {
            // Returns the negation of IsBoolFieldDisabled for the same field with the default
            // handler, so null passes.
            return Handler.IsBoolFieldNullOrEnabled(field);
        }

        /// <summary>
        /// 判断某个节点的sibling中名称为siblingFieldName的BoolField节点是否空或者可用
        /// </summary>
        /// <param name="field">holder节点不能为空</param>
        /// <param name="siblingFieldName">siblingFieldName表示被判断的节点的名称不能为空</param>
        /// <returns>如果被判断的节点为空或者不为空且是可用的返回true；否则返回false</returns>
        public static bool IsBoolFieldNullOrEnabled(this INode field, string siblingFieldName)
        {
            // A null sibling result passes, but a null holder still throws.
            return Handler.IsBoolFieldNullOrEnabled(field, siblingFieldName);
        }

        /// <summary>
        /// 判断BoolField节点是否不可用
        /// </summary>
        /// <param name="field">被判断的BoolField</param>
        /// <returns>BoolField不可用  true；否则false</returns>
        public static bool IsBoolFieldDisabled(this IBoolField field)
        {
            // Null or tiered-out fields give false with the default handler, as they do for
            // IsBoolFieldEnabled.
            return Handler.IsBoolFieldDisabled(field);
        }

        /// <summary>
        /// 判断某个节点的sibling中名称为siblingFieldName的BoolField节点是否不可用
        /// </summary>
        /// <param name="field">holder节点不能为空</param>
        /// <param name="siblingFieldName">siblingFieldName表示被判断的节点的名称不能为空</param>
        /// <returns>如果holder和被判断的节点都不可用返回true；否则返回false</returns>
        public static bool IsBoolFieldDisabled(this INode field, string siblingFieldName)
        {
            // The default handler validates the holder and name before the sibling lookup.
            return Handler.IsBoolFieldDisabled(field, siblingFieldName);
        }

        /// <summary>
        /// 判断BoolField节点是否为空或者不可用
        /// </summary>
        /// <param name="field">被判断的BoolField</param>
        /// <returns>BoolField为空或者不可用  true；否则false</returns>
        public static bool IsBoolFieldNullOrDisabled(this IBoolField field)
        {
            // Returns the negation of IsBoolFieldEnabled for the same field with the default
            // handler.
            return Handler.IsBoolFieldNullOrDisabled(field);
        }

        /// <summary>
        /// 判断某个节点的sibling中名称为siblingFieldName的BoolField节点是否为空或者不可用
        /// </summary>
        /// <param name="field">holder节点不能为空</param>
        /// <param name="siblingFieldName">siblingFieldName表示被判断的节点的名称不能为空</param>
        /// <returns>如果被判断的节点为空或者不为空且是不可用的返回true；否则返回false</returns>
        public static bool IsBoolFieldNullOrDisabled(this INode field, string siblingFieldName)
        {
            // A null sibling result gives true, but an empty name still throws.
            return Handler.IsBoolFieldNullOrDisabled(field, siblingFieldName);
        }

        /// <summary>
        /// 这个方法用来判断在ListField中，某个值的选项是否可用
        /// </summary>
        /// <remarks>
        /// 在ListField中中，针对于某个值，不存在被隐藏的选项； 如果ListField为空的情况可以被看作是不可用
        /// </remarks>
        public static bool IsListFieldApplicable(this IListField field)
        {
            // Only presence and TieredOut matter with the default handler; the value is not
            // examined.
            return Handler.IsListFieldApplicable(field);
        }

        /// <summary>
        /// 判断名字是siblingFieldName的ListField节点是否可用
        /// </summary>
        /// <param name="field">holder列表，不能为空</param>
        /// <param name="siblingFieldName">关注的节点名称不能为空</param>
        /// <returns>如果关注的节点可用返回true；否则返回false</returns>
        public static bool IsListFieldApplicable(this INode field, string siblingFieldName)
        {
            // A null sibling result gives false with the default handler.
            return Handler.IsListFieldApplicable(field, siblingFieldName);
        }

        /// <summary>
        /// 判断某个ListField节点的值是否可用
        /// </summary>
        /// <param name="field">被判断的节点，不能为null</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        public static bool ListFieldEquals(this IListField field, params string[] values)
        {
            // With the default handler, an empty values array throws even for a null field, and
            // matching is ordinal and case-sensitive.
            return Handler.ListFieldEquals(field, values);
        }

        /// <summary>
        /// 判断名字是siblingFieldName的ListField节点的值是否可用
        /// </summary>
        /// <param name="field">holder节点，不能为null</param>
        /// <param name="siblingFieldName">待取节点的名字，不能为null或者空字符串</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        /// <returns>返回真，如果siblingFieldName对应的值可用</returns>
        public static bool ListFieldEquals(this INode field, string siblingFieldName, params string[] values)
        {
            // The values params array is passed through as is, so calling with no values throws in
            // the default handler.
            return Handler.ListFieldEquals(field, siblingFieldName, values);
        }

        /// <summary>
        /// 判断某个ListField节点的值为空或是可用
        /// </summary>
        /// <param name="field">被判断的节点</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        /// <returns>真如果节点为空或是可用</returns>
        public static bool ListFieldIsNullOrEquals(this IListField field, params string[] values)
        {
            // With the default handler, null or tiered-out fields return true, provided at least
            // one value is given.
            return Handler.ListFieldIsNullOrEquals(field, values);
        }

        /// <summary>
        /// 判断名字是siblingFieldName的ListField节点的值为空或是可用
        /// </summary>
        /// <param name="field">holder节点，不能为null</param>
        /// <param name="siblingFieldName">待取节点的名字，不能为null或者空字符串</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        /// <returns>返回真，如果siblingFieldName对应节点为空或者被用户勾选</returns>
        public static bool ListFieldIsNullOrEquals(this INode field, string siblingFieldName, params string[] values)
        {
            // The holder and name are checked first, and then the values rule of the single-field
            // form applies.
            return Handler.ListFieldIsNullOrEquals(field, siblingFieldName, values);
        }

        /// <summary>
        /// 判断某个ListField节点的值是否不可用
        /// </summary>
        /// <param name="field">被判断的节点，不能为null</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        /// <returns>如果值没有被选或者不可被选返回true；否则返回false</returns>
        public static bool ListFieldNotEquals(this IListField field, params string[] values)
        {
            // True only when a present, non-tiered-out field's value matches none of the given
            // values.
            return Handler.ListFieldNotEquals(field, values);
        }

        /// <summary>
        /// 判断名字是siblingFieldName的节点的值是否不可用
        /// </summary>
        /// <param name="field">holder节点，不能为null</param>
        /// <param name="siblingFieldName">待取节点的名字，不能为null或者空字符串</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        public static bool ListFieldNotEquals(this INode field, string siblingFieldName, params string[] values)
        {
            // A null sibling result gives false with the default handler.
            return Handler.ListFieldNotEquals(field, siblingFieldName, values);
        }

        /// <summary>
        /// 判断某个ListField节点的值是否为空或者可用
        /// </summary>
        /// <param name="field">被判断的节点，不能为null</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        public static bool ListFieldIsNullOrNotEquals(this IListField field, params string[] values)
        {
            // Returns the negation of ListFieldEquals for the same values with the default
            // handler.
            return Handler.ListFieldIsNullOrNotEquals(field, values);
        }

        /// <summary>
        /// 判断名字是siblingFieldName的节点的值是否为空或者可用
        /// </summary>
        /// <param name="field">holder节点，不能为null</param>
        /// <param name="siblingFieldName">待取节点的名字，不能为null或者空字符串</param>
        /// <param name="values">具体的值。在可变参数的括号内用逗号隔开。 比如IsListFieldValueApplicable(field, "aaa","bbb")</param>
        public static bool ListFieldIsNullOrNotEquals(this INode field, string siblingFieldName, params string[] values)
        {
            // A null sibling result gives true, provided values is not empty.
            return Handler.ListFieldIsNullOrNotEquals(field, siblingFieldName, values);
        }

        /// <summary>
        /// 以string的形式得到RefField中set值的来自节点的名称
        /// </summary>
        /// <returns>如果节点来自别的节点，返回被参考节点的名称；如果节点自己有值，返回null；如果节点自己被禁选，返回null</returns>
        public static string GetRefSetNameOfRefField(this IRefField field)
        {
            // Unlike most extensions here, the default handler throws for a null field instead of
            // returning a value.
            return Handler.GetRefSetNameOfRefField(field);
        }

        /// <summary>
        /// 判断RefField是否可用
        /// </summary>
        /// <param name="field">被判断的RefField，不能为null</param>
        /// <returns>RefField可用返回true；否则返回flase</returns>
        public static bool IsRefFieldApplicable(this IRefField field)
        {
            // Only presence and TieredOut decide the result with the default handler.
            return Handler.IsRefFieldApplicable(field);
        }

        /// <summary>
        /// 判断refField中set的值是否来源于自己
        /// </summary>
        /// <param name="field">被判断的节点</param>
        /// <returns>refField中set的值来源于自己返回true;否则返回false</returns>
        public static bool IsRefFieldSetValue(this IRefField field)
        {
            // With the default handler this is true exactly when GetRefSetNameOfRefField returns
            // CurReferSetType rather than null.
            return Handler.IsRefFieldSetValue(field);
        }

        /// <summary>
        /// 判断refField中set的值是否来源于自己
        /// </summary>
        /// <param name="field">holder节点</param>
        /// <param name="siblingFieldName">被判断的节点名称</param>
        /// <returns>refField中set的值来源于自己返回true;否则返回false</returns>
        public static bool IsRefFieldSetValue(this INode field, string siblingFieldName)
        {
            // The default handler validates the holder and name inline before the lookup.
            return Handler.IsRefFieldSetValue(field, siblingFieldName);
        }
        #endregion
    }
}
