/*
 * Builds a map from identifier to delegate by scanning assemblies with reflection.
 * GenerateCallbackMap looks at each class that carries TAttr itself. For every public method of
 * such a class that also carries TAttr, it creates a TCallback delegate and stores it under the
 * attribute's Identifier. Subclasses can filter attributes (IsTargetAttribute), change what is
 * stored (AddDelegateToCallbackMap, AddCallback) or add entries afterwards (LoadCallbackConfig).
 * GetCallback finds nothing until GenerateCallbackMap has run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BL.Compile.Interface;
using BL.Compile.Service.Interface.Callback;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Definitions;

namespace BL.Compile.Service.Callback
{
    abstract class Callback<TCallback, TAttr> : ICallback<TCallback>, ICallback where TCallback : class where TAttr : VersioningAttribute
    {
        public Dictionary<string, TCallback> CallbackMap { get; } = new Dictionary<string, TCallback>();

        public virtual Type CallbackType
        {
            get { return typeof(TCallback); }
        }

        public TCallback GetCallback(string name)
        {
            // An unknown name returns default(TCallback), which is null because TCallback is a
            // class, rather than throwing.
            if (CallbackMap.Keys.Contains(name))
                return CallbackMap[name];
            return default(TCallback);
        }

        public virtual void LoadCallbackConfig(ProductFamily productFamily)
        {
        }

        public virtual bool IsTargetAttribute(TAttr attr)
        {
            return true;
        }

        protected void Clear()
        {
            CallbackMap.Clear();
        }

        public virtual void GenerateCallbackMap(List<Assembly> assemblies)
        {
            foreach (Assembly assembly in assemblies)
            {
                foreach (Type type in assembly.GetTypes())
                {
                    if (type.IsClass == true)
                    {
                        // Only the class's own TAttr attributes count (inherit is false). Classes
                        // without one are skipped.
                        Attribute[] aAttributes = (type.GetCustomAttributes(typeof(TAttr), false)) as Attribute[];
                        if (aAttributes.Length != 0)
                        {
                            AddDelegateToCallbackMap(type, aAttributes as TAttr[]);
                        }
                    }
                }
            }
        }

        protected virtual void AddDelegateToCallbackMap(Type typeClass, TAttr[] hostFieldAttributes)
        {
            // GetMethods returns only public methods, including inherited ones. If a method's
            // signature does not fit TCallback, CreateDelegate throws.
            foreach (MethodInfo mi in typeClass.GetMethods())
            {
                foreach (TAttr attr in (mi.GetCustomAttributes(typeof(TAttr), false)) as TAttr[])
                {
                    if (IsTargetAttribute(attr))
                    {
                        AddCallback(attr.Identifier, Delegate.CreateDelegate(typeof(TCallback), mi) as TCallback);
                    }
                }
            }
        }

        protected virtual void AddCallback(string name, TCallback cb)
        {
            // A name seen twice throws, whether the two methods come from the same assembly or
            // from different scanned assemblies.
            if (CallbackMap.Keys.Contains(name))
            {
                throw new LegacyCommonException(CommonErrorCode.INTERNAL_ERROR,
                    string.Format(CultureInfo.InvariantCulture, "duplicated callback : {0}", name));
            }
            CallbackMap[name] = cb;
        }
    }
}
