/*
 * Delegate shapes for constraint methods. Each receives the node it runs for as self, plus a value
 * or a trigger node where the shape needs one.
 */
using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;


namespace BL.Core.Interface
{
    public delegate bool ConState(INode self);

    public delegate T ConProperty<T>(INode self);

    public delegate T ConValueConvertBack<T>(INode self, T inputValue);

    public delegate bool ConValidateItem<T>(INode self, T value);

    public delegate bool ConPreCheckValue<T>(INode self, T value);

    public delegate void ConPassiveValueSetter(INode self);

    public delegate void ConActiveValueSetter(INode self, INode trigger);

    /// <summary>
    /// Works per set: it returns nothing and writes a bool for each node into the dictionary the
    /// caller supplies.
    /// </summary>
    public delegate void ConValidAllInOne(IRecSet set, IDictionary<INode, bool> result);

    public delegate string ConSelRecordAlias<T>(INode self, T value);
} 
