/*
 * Keeps, for each callback name, a list of delegates of type TCallback, each tied to a
 * CallbackIdentifier built from a product family and a CP version. The lists are filled in two
 * ways: by reflecting over methods that carry TAttr, or by direct registration from a subclass's
 * LoadCallbackConfig. Subclasses choose which attributes count by overriding IsTargetAttribute. A
 * lookup walks a name's list in registration order and returns the first non-null delegate that an
 * entry yields for the requested identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Service.Callback
{
    /// <typeparam name="TAttr">T must be VersioningAttribute</typeparam>
    internal class IdentifiedCallback<TCallback, TAttr> : Callback<List<CallbackWithIdentifier<Delegate>>, TAttr>
        where TCallback : class
        where TAttr : VersioningAttribute
    {

        public override Type CallbackType => typeof(TCallback);

        /// <summary>
        /// Loads the specific callbacks and stores into <see cref="Callback{TOut,TAttr}.CallbackMap"/>. 
        /// Particular developers must override this method.
        /// </summary>
        /// <param name="productFamily"></param>
        public override void LoadCallbackConfig(ProductFamily productFamily)
        {
        }

        /// <summary>
        /// Find all defined callbacks decorated with <typeparamref name="TAttr"/>.
        /// </summary>
        public Dictionary<string, TCallback> GetCallbackMapByProVer(CallbackIdentifier cbID)
        {
            // Only names that have a delegate for cbID appear in the result; names without one are
            // left out rather than mapped to null.
            Dictionary<string, TCallback> dictRtn = new Dictionary<string, TCallback>();

            foreach (var item in CallbackMap)
            {
                TCallback callback = GetCallback(item.Key, cbID);

                if (callback != null)
                {
                    dictRtn[item.Key] = callback;
                }
            }

            return dictRtn;
        }


        /// <summary>
        /// Returns the callback decorated with <typeparamref name="TAttr"/> and specific attribute value
        /// If not found, return null.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="cbID"></param>
        /// <returns></returns>
        public TCallback GetCallback(string name, CallbackIdentifier cbID)
        {
            // An unknown name throws, whereas a known name with no match for cbID returns null.
            if (!CallbackMap.Keys.Contains(name))
            {
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                           "CallbackMap of {0} cannot be found!", name), nameof(name));
            }
            else
            {
                Delegate rtn = null;
                // Earlier registrations win, because the loop stops at the first entry that gives
                // a delegate.
                foreach (var eachCB in CallbackMap[name])
                {
                    rtn = eachCB.GetCallback(cbID);
                    if (rtn != null)
                    {
                        break;
                    }
                }

                if (rtn == null)
                {
                    return null;
                }

                // The as cast gives null if the stored delegate is not a TCallback.
                return rtn as TCallback;
            }
        }

        protected override void AddDelegateToCallbackMap(Type typeClass, TAttr[] hostFieldAttributes)
        {
            // GetMethods lists public methods only, so a non-public method that carries TAttr is
            // never registered.
            MethodInfo[] methods = typeClass.GetMethods();
            foreach (var method in methods)
            {
                // Passing false means attributes are not looked up through inheritance. A method
                // carrying several TAttr is registered once for each of them.
                TAttr[] attrs = method.GetCustomAttributes(typeof(TAttr), false) as TAttr[];
                // parameters in VersioningAttribute may be wrong, but we don't care here
                foreach (TAttr attr in attrs)
                {
                    if (IsTargetAttribute(attr))
                    {
                        // The delegate is created for the type TCallback, so a decorated method
                        // whose signature does not fit TCallback makes CreateDelegate throw during
                        // loading.
                        this.AddCallbackLogic(attr.Identifier, attr.ToCallbackIdentifier(),
                            Delegate.CreateDelegate(typeof(TCallback), method));
                    }
                }
            }
        }

        protected void AddCallbackLogic(string type, CallbackIdentifier pf, Delegate olCB)
        {
            if (!CallbackMap.Keys.Contains(type))
            {
                CallbackMap.Add(type, new List<CallbackWithIdentifier<Delegate>>());
            }

            List<CallbackWithIdentifier<Delegate>> cbList = CallbackMap[type];
            // Each call appends a new single-entry wrapper. Registering the same name and
            // identifier twice therefore keeps both, and GetCallback returns the first.
            var cbWithID = new CallbackWithIdentifier<Delegate>(type);
            cbWithID.AddCallback(pf, olCB);
            cbList.Add(cbWithID);
        }
    }
}
