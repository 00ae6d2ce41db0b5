using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// To check alias exist in a modelnumber alias definition.
    /// </summary>
    internal static class ModelNumberInAlias
    {
        private static readonly Dictionary<string, bool> ModelNumberInAliasMapCache = new Dictionary<string, bool>();

        private static readonly object cacheLock = new object();

        /// <summary>
        /// Check the alias is exit in alias definitions for given modelnumber
        /// </summary>
        /// <param name="productFamily">product family value</param>
        /// <param name="modelNumber">Model number to check alias</param>
        /// <param name="aliasName">alias string to check.</param>
        /// <returns>true as boolen value if one of the alias matches with alias name. Otherwise false</returns>
        public static bool Check(ProductFamily productFamily, string modelNumber, string aliasName)
        {                      
            // The key joins family, model and alias with dots, e.g. "X.T3000A.ALIAS"; a dot inside
            // a part could make two different inputs share a key.
            string key = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}.{2}", productFamily, modelNumber, aliasName);
            // The cache is read under the lock too, since a Dictionary read is not safe while
            // another thread adds a key; the check stops two threads from both adding it.
            lock (cacheLock)
            {
                if (!ModelNumberInAliasMapCache.ContainsKey(key))
                {
                    UpdateAliasMapCache(key, productFamily, modelNumber, aliasName);
                }

                return ModelNumberInAliasMapCache[key];
            }
        }

        /// <summary>
        /// Must be called only while holding cacheLock, because Dictionary.Add is not thread-safe.
        /// </summary>
        private static void UpdateAliasMapCache(string key, ProductFamily productFamily, string modelNumber, string aliasName)
        {
            bool ret;
            // Any failure to create the engine or evaluate the alias is stored as false, so it is
            // cached and never retried for that key.
            try
            {
                ret = new ModelTieringEngineCreator()
                         .CreateInstance(productFamily, modelNumber).ModelTieringData.EvaluateOptions(aliasName);
            }
            catch
            {
                ret = false;
            }

            ModelNumberInAliasMapCache.Add(key, ret);    
        }
    }
}
