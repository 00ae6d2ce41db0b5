using BL.Compile.Interface;
using BL.Core.Interface;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BL.Compile.Service.Callback
{

    /// <summary>
    /// The BL Operation logic callback
    /// </summary>
    internal class BLOperationLogicCallback : OperationLogicCallback<IBLDocument>
    {
        #region Delegate callback related logic

        /// <summary>
        /// Get the callback list for given result name
        /// </summary>
        /// <param name="name">the result name</param>
        /// <param name="cbID">The callback identifier</param>
        /// <returns>the found callback list, if not found then return null</returns>
        public override List<System.Delegate> GetCallbackList(string name, CallbackIdentifier cbID)
        {
            // Null, not an empty list, means no callbacks are registered for this name.
            if (!CallbackMap.Keys.Contains(name))
            {
                return null;
            }
            bool requireReferSet = OperationLogicAttribute.RequireAttachReferSet(name);

            List<System.Delegate> callbackList = new List<System.Delegate>(); 

            //just need at most one delegate for the name
            //locate the delegate by: reverse identifier like productFamily, cpVersion, rfSystem to find the delegate in modified refer set name
            Dictionary<string, CallbackIDWithDelegate> setNameWithDelegate = new Dictionary<string, CallbackIDWithDelegate>();
            
            // Delegates are grouped by the refer set they update; each set keeps at most one
            // delegate.
            foreach (CallbackWithIdentifier<System.Delegate> delegateWithIndentifier in CallbackMap[name])
            {
                AddDelegateWithSetName(setNameWithDelegate, delegateWithIndentifier,cbID,requireReferSet);
            }
         
            // One method can be registered under several refer sets, so it is added only once,
            // compared by declaring type and method name.
            foreach (CallbackIDWithDelegate cbwDel in setNameWithDelegate.Values)
            {
                //add the delegate as least once
                if (callbackList.TrueForAll(m=>
                (GetMethodFullName(m.Method)!= GetMethodFullName(cbwDel.callback.Method))))
                {
                    callbackList.Add(cbwDel.callback);
                }
            }

            return callbackList;
        }

        /// <summary>
        /// The delegate method's declaring type + method name
        /// </summary>
        /// <param name="method">the method</param>
        /// <returns>the full name</returns>
        private string GetMethodFullName(MethodInfo method)
        {
            return method.DeclaringType.FullName + method.Name;
        }

        /// <summary>
        /// Add the delegate with refer set name to the set
        /// </summary>
        /// <param name="setNameWithDelegate">the set name dictionry</param>
        /// <param name="cbDelegate">all the delegates with same result name with different identifier</param>
        /// <param name="cbID">the callback Identifier for lookup</param>
        /// <param name="requiredReferSets"></param>
        private void AddDelegateWithSetName(
            Dictionary<string, CallbackIDWithDelegate> setNameWithDelegate, 
            CallbackWithIdentifier<System.Delegate> cbDelegate,
            CallbackIdentifier cbID, bool requiredReferSets) 
        {
            var cbIDWithDele = cbDelegate.GetCallbackWithIdentifier(cbID);
            if (cbIDWithDele == null)
            {
                return;
            }

            if (cbIDWithDele.Value.Value == null)
            {
                return;
            }
            
            if (requiredReferSets)
            {
                var referSets = cbIDWithDele.Value.Value.Method.GetCustomAttributes(typeof(UpdatedTopSetAttribute), false) as UpdatedTopSetAttribute[];
                // With refer sets required, a delegate lacking UpdatedTopSet attributes is a
                // configuration error and throws.
                if (referSets == null || referSets.Length == 0)
                {
                    throw new System.ArgumentNullException(nameof(cbDelegate), $"BL Operation Logic must have at least one ReferSet");
                }

                for (int i = 0; i < referSets.Length; i++)
                {
                    string setName = referSets[i].SetName;
                    AddSetName(setNameWithDelegate, setName, cbIDWithDele.Value, cbDelegate);
                }
            }
            else
            {
                // A fresh GUID key means delegates without refer sets never replace one another,
                // so all of them are kept.
                AddSetName(setNameWithDelegate, System.Guid.NewGuid().ToString() , cbIDWithDele.Value, cbDelegate);
            }
        }

        /// <summary>
        /// Add the refer set to the refer set dictionary
        /// </summary>
        /// <param name="setNameWithDelegate">the refer set dictionary</param>
        /// <param name="name">the refer set name or guid</param>
        /// <param name="pair">the callback delegate</param>
        /// <param name="cbDelegate">the callback with identifier</param>
        private void AddSetName(Dictionary<string, CallbackIDWithDelegate> setNameWithDelegate, string name, 
            KeyValuePair<CallbackIdentifier, System.Delegate> pair, CallbackWithIdentifier<System.Delegate> cbDelegate)
        {

            if (!setNameWithDelegate.Keys.Contains(name))
            {
                setNameWithDelegate[name] = new CallbackIDWithDelegate() { callback = pair.Value, cbID = pair.Key, cbWithDel= cbDelegate };
                return;
            }

            CallbackIDWithDelegate existedDelegate = setNameWithDelegate[name];
            var currentCbID = pair.Key;
            // A later delegate replaces the stored one only when the stored identifier reports a
            // version match with it; otherwise the first one stays.
            if (existedDelegate.cbID.IsVersionMatch(currentCbID))
            {
                setNameWithDelegate[name] = new CallbackIDWithDelegate() { callback = pair.Value, cbID = pair.Key, cbWithDel = cbDelegate };
            }
        }
        
        #endregion 
    }

    /// <summary>
    /// This class is used when operation callback need store matched cb id and callback together
    /// </summary>
    internal class CallbackIDWithDelegate
    {
        public System.Delegate callback { get; set; }

        public CallbackIdentifier cbID { get; set; }

        public CallbackWithIdentifier<System.Delegate> cbWithDel { get; set; }
    }

}
