/*
 * A static facade that holds one IKeyUtility, created lazily as KeyUtility or replaced through the
 * setter. LoadKeysFromDocument and UpdateKeysInDocument forward straight to that instance to read
 * or write PCRKeyData in a document.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.RadioFeatures.Utility
{
    public static class KeyUtil
    {
        private static readonly object _lockObj = new object();

        private static IKeyUtility _utility;
        /// <summary>
        /// Utility instance. 
        /// You can replace with mockup during unit test.
        /// </summary>
        public static IKeyUtility Utility
        {
            get
            {
                // Double-checked locking creates the default instance once even under concurrent
                // first access.
                if (_utility == null)
                {
                    lock (_lockObj)
                    {
                        if (_utility == null)
                        {
                            _utility = new KeyUtility();
                        }
                    }
                }

                return _utility;
            }

            set
            {
                // Assigning null makes the next get create a fresh KeyUtility.
                lock (_lockObj)
                {
                    _utility = value;
                }
            }
        }

        public static PCRKeyData LoadKeysFromDocument(IBLDocument doc)
        {
            return Utility.LoadKeysFromDocument(doc);
        }

        public static void UpdateKeysInDocument(IBLDocument doc, PCRKeyData keys)
        {
            Utility.UpdateKeysInDocument(doc, keys);
        }
    }
}
