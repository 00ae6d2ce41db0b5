/*
 * Loads the minimal-options XML from the model-tiering resource repository, trims each
 * MinimalOption list to one entry per product family, and indexes fields and recordsets by name.
 * Instance builds and caches one accessor per GlobalUtility.FeatureTestMode value, so Deserialize
 * runs once for each mode, on first access. The static constructor resolves the PACV1 repository
 * manager first, because Deserialize takes both the resource prefix and the stream from it.
 * Filtering changes the deserialized objects in place before they are indexed, so lookups see only
 * the trimmed lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Constructor.Interface;
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Xml.Serialization;

namespace TALVINOR.ModelTiering.Special
{
    public class MinimalOptionsAccessor
    {
        private const string MinimalOptionsName = "MinimalOptions.xml";

        /// <summary>
        /// Holds one cached accessor per test mode and is also the lock object used by Instance.
        /// </summary>
        private static readonly Dictionary<TestModeEnum, MinimalOptionsAccessor> dic_MultiInstance = new Dictionary<TestModeEnum, MinimalOptionsAccessor>();

        private readonly Dictionary<string, OptionField> minimalOptionFields = new Dictionary<string, OptionField>();
        private readonly Dictionary<string, OptionRecset> minimalOptionRecordSets = new Dictionary<string, OptionRecset>();

        private MinimalOptionsAccessor()
        {
        }

        public static MinimalOptionsAccessor Instance
        {
            get
            {
                // The lock makes check-and-add a single step, so concurrent first reads for the
                // same mode deserialize only once and get the same accessor.
                lock (dic_MultiInstance)
                {
                    if (!dic_MultiInstance.ContainsKey(GlobalUtility.FeatureTestMode))
                    {
                        dic_MultiInstance.Add(GlobalUtility.FeatureTestMode, Deserialize());
                    }
                    return dic_MultiInstance[GlobalUtility.FeatureTestMode];
                }
            }
        }

        private static RepositoryManager ResManager { get; }

        static MinimalOptionsAccessor()
        {
            ResManager = DependencyInjectionMainContainer.MainDependencyInjectionContainer
                .GetInstance<IRFHandlerFactory>().GetRepositoryManager(PACType.PACV1);
        }

        private static MinimalOptionsAccessor Deserialize()
        {
            string retrieveModelTieringResPrefix =
                   ResManager.RetrieveModelTieringResPrefix();
            // The resource path is the repository's model-tiering prefix followed by the fixed
            // file name.
            var nameToPath =  retrieveModelTieringResPrefix + MinimalOptionsName;
            var serializer = new XmlSerializer(typeof(PCRMinimalOptions));
            
            using (var sr = ResManager.GetResourceStream(nameToPath))
            {
                var minimalOptions = (PCRMinimalOptions) serializer.Deserialize(sr);
                var result = new MinimalOptionsAccessor();

                // Trimming runs before indexing, so the stored OptionField and OptionRecset
                // objects hold the filtered lists. Dictionary.Add throws on a repeated Name, so
                // every field name and every recordset name must be unique in the XML.
                FilterByMaxSupportedVersion(minimalOptions);
                minimalOptions.Fields.ForEach(x => result.minimalOptionFields.Add(x.Name, x));
                minimalOptions.Recsets.ForEach(x=> result.minimalOptionRecordSets.Add(x.Name, x));

                return result;
            }
        }

        private static void FilterByMaxSupportedVersion(PCRMinimalOptions minimalOptions)
        {
            FilterByMaxSupportedVersion_EnumerateFields(minimalOptions);
            FilterByMaxSupportedVersion_EnumerateRecsets(minimalOptions);
        }

        private static void FilterByMaxSupportedVersion_EnumerateFields(PCRMinimalOptions minimalOptions)
        {
            foreach (var field in minimalOptions.Fields)
            {
                if (field.EnabledValues != null && field.EnabledValues.Any())
                {
                    foreach (var ev in field.EnabledValues)
                    {
                        // Lists with zero or one entry are not filtered, so a single entry stays
                        // even if its version is above the family maximum.
                        if (ev.MinimalOptions != null && ev.MinimalOptions.Count > 1)
                        {
                            KeepOnlyTheMax_LessAndEqualToSupportedVersion(ev.MinimalOptions);
                        }
                    }
                }
                if (field.DisabledValue != null && 
                    field.DisabledValue.MinimalOptions != null && 
                    field.DisabledValue.MinimalOptions.Count > 1)
                {
                    KeepOnlyTheMax_LessAndEqualToSupportedVersion(field.DisabledValue.MinimalOptions);
                }
            }
        }

        private static void FilterByMaxSupportedVersion_EnumerateRecsets(PCRMinimalOptions minimalOptions)
        {
            foreach (var recset in minimalOptions.Recsets)
            {
                if (recset.MinimalOptions != null && recset.MinimalOptions.Count > 1)
                {
                    KeepOnlyTheMax_LessAndEqualToSupportedVersion(recset.MinimalOptions);
                }
            }
        }

        /// <summary>
        /// For each family in the list, keeps the highest-versioned entry at or below that family's
        /// maximum supported version and removes every other entry of that family. Example:
        /// versions 01.00, 03.00 and 02.00 with a maximum of 02.50 sort to 03.00, 02.00, 01.00.
        /// 03.00 is removed as too new, 02.00 is kept, and 01.00 is removed as older. If no entry
        /// qualifies, the family loses all of its entries.
        /// </summary>
        private static void KeepOnlyTheMax_LessAndEqualToSupportedVersion(List<MinimalOption> minimalOptions)
        {
            var itemsToRemove = new List<MinimalOption>();
            foreach (var familyGroup in minimalOptions.GroupBy(item => item.Family))
            {
                var family = familyGroup.Key;
                var maxSupportedVersion = DependencyInjectionMainContainer.MainDependencyInjectionContainer
                   .GetInstance<IMVOHandlerFactory>().GetMvoHanlder(PACType.PACV1).GetMaxSupportedVersion(family).Trim();

                List<MinimalOption> familyItems = new List<MinimalOption>(familyGroup);
                // The comparer compares m2 to m1, reversing the default ascending order, so the
                // newest version comes first.
                familyItems.Sort((m1, m2) => 
                  new BLVersion(m2.SuppotedVersion).Trim().CompareTo(new BLVersion(m1.SuppotedVersion).Trim()));
                MinimalOption lastSupportedItem = null;
                foreach (var minimalOptionItem in familyItems)
                {
                    // Once one entry is kept, every later and older entry of the same family is
                    // queued for removal.
                    if (lastSupportedItem == null)
                    {
                        if (new BLVersion(minimalOptionItem.SuppotedVersion).Trim() <= maxSupportedVersion)
                        {
                            lastSupportedItem = minimalOptionItem;
                        }
                        else
                        {
                            itemsToRemove.Add(minimalOptionItem);
                        }
                    }
                    else
                    {
                        itemsToRemove.Add(minimalOptionItem);
                    }
                }
                
            }

            // Removal happens only after all families have been examined. List.Remove deletes one
            // occurrence, matched by reference, for each queued item.
            foreach (var item in itemsToRemove)
            {
                minimalOptions.Remove(item);
            }
        }

        public OptionField GetMinimalOptionField(string name)
        {
            // An unknown name returns null instead of throwing, but a null name makes ContainsKey
            // throw.
            if (!minimalOptionFields.ContainsKey(name))
            {
                return null;
            }

            return minimalOptionFields[name];
        }

        public OptionRecset GetMinimalOptionRecordSet(string name)
        {
            if (!minimalOptionRecordSets.ContainsKey(name))
            {
                return null;
            }

            return minimalOptionRecordSets[name];
        }
    }
}
