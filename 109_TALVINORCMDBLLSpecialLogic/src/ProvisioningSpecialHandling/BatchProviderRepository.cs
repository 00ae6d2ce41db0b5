/*
 * Singleton that scans the executing assembly once for concrete IBatchProvider types. It files
 * each type's constructor under its attribute's TableName, in a list ordered with higher CPVersion
 * values first and DEFAULT entries last. GetBatchProvider walks that list and picks the first
 * entry whose version is not above the requested one, falling back to DEFAULT, then calls that
 * entry's constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TALVINOR.CMDBLL.SpecialLogic.ProvisioningSpecialHandling
{
    internal class BatchProviderRepository
    {
        private readonly Dictionary<string, List<KeyValuePair<string, ConstructorInfo>>> repository;

        private BatchProviderRepository()
        {
            this.repository = new Dictionary<string, List<KeyValuePair<string, ConstructorInfo>>>();

            foreach (var type in Assembly.GetExecutingAssembly().GetTypes())
            {
                if (typeof(IBatchProvider).IsAssignableFrom(type) && !type.IsAbstract)
                {
                    this.BatchProviderRepositoryIterateTypes(type);
                }
            }
        }

        private void BatchProviderRepositoryIterateTypes(Type type)
        {
            // Every concrete provider type must carry the attribute, because TableName is read
            // with no null check.
            var customAttri = type.GetCustomAttribute<BatchProviderAttribute>();
            if (!this.repository.ContainsKey(customAttri.TableName))
            {
                this.repository.Add(customAttri.TableName, new List<KeyValuePair<string, ConstructorInfo>>());
            }

            int i;
            // Finds the slot for the new entry: before the first DEFAULT entry or before the first
            // entry whose key is ordinally at or below the new version. For example, inserting
            // "1.5" into ["2.0","1.0"] stops at index 1, giving ["2.0","1.5","1.0"]. A new DEFAULT
            // entry goes before any existing DEFAULT, or at the end.
            for (i = 0; i < this.repository[customAttri.TableName].Count; i++)
            {
                if (this.repository[customAttri.TableName][i].Key == BatchProviderAttribute.DEFAULT)
                {
                    break;
                }
                else if (!customAttri.CPVersion.Equals(BatchProviderAttribute.DEFAULT))
                {
                    if (string.Compare(customAttri.CPVersion, this.repository[customAttri.TableName][i].Key, StringComparison.Ordinal) >= 0)
                    {
                        break;
                    }
                }
            }

            // Stores the first constructor that GetConstructors returns, whether public or not.
            this.repository[customAttri.TableName].Insert(i, new KeyValuePair<string, ConstructorInfo>(customAttri.CPVersion, type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).First()));
        }

        public IBatchProvider GetBatchProvider(string tblName, string cpVer, params object[] paras)
        {
            IBatchProvider pvr = null;
            List<KeyValuePair<string, ConstructorInfo>> providerList;
            if (this.repository.TryGetValue(tblName, out providerList))
            {
                // With ["2.0","1.5",DEFAULT], cpVer "1.7" picks the "1.5" entry and cpVer "1.0"
                // picks DEFAULT. The comparison is ordinal, so "10.0" sorts below "9.0". If
                // nothing matches, Value is null and the result is null, which is also the result
                // for an unknown table. paras must fit the chosen constructor.
                pvr = providerList.FirstOrDefault(
                    repositoryTableItem => repositoryTableItem.Key == BatchProviderAttribute.DEFAULT
                        || string.CompareOrdinal(cpVer, repositoryTableItem.Key) >= 0)
                        .Value?.Invoke(paras) as IBatchProvider;
            }

            return pvr;
        }

        public static BatchProviderRepository Instance { get; } = new BatchProviderRepository();
    }
}
