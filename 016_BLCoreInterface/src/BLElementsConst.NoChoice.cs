/*
 * Holds two shared name/value pairs, both set to the text "NULL" and the value -1, that other
 * classes use to mark a selection as absent.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace BL.Core.Interface
{
    /// <summary>
    /// 业务逻辑层各种元素的一些常量，其它类使用
    /// </summary>
    public static class BLElementsConst
    {
        /// <summary>
        /// Marks that no valid selection was made.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
#pragma warning disable SA1401 // FieldsMustBePrivate
        public static KeyValuePair<string, int> NoValidSelection = new KeyValuePair<string, int>("NULL", -1);
#pragma warning restore SA1401 // FieldsMustBePrivate

        /// <summary>
        /// Marks a choice that was not found; its key and value equal those of NoValidSelection, so
        /// comparing by value cannot tell the two apart.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
#pragma warning disable SA1401 // FieldsMustBePrivate
        public static KeyValuePair<string, int> ChoiceNotFound = new KeyValuePair<string, int>("NULL", -1);
#pragma warning restore SA1401 // FieldsMustBePrivate
    }
}
