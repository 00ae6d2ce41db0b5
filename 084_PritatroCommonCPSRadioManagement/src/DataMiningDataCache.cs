/*
 * Caches data mining lookups for the whole process: set-type maps keyed by query type, and one
 * default configuration document per product family. Callers take the single instance from
 * GetInstance, then call GetDataMiningSetTypes for the set-type map that fits a query type, or
 * GetDoc for a document built on first request for the product family of a set type binding.
 * Cached maps and documents persist until Dispose, which disposes every cached document and clears
 * the instance reference so the next GetInstance starts a new cache.
 */
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using RMCBLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class DataMiningDataCache : IDisposable
    {
        #region fileds

        /// <summary>
        /// Created on the first GetInstance call and set back to null by Dispose(true).
        /// </summary>
        private static DataMiningDataCache instance;
        private bool disposed = false;
        Dictionary<string, string> dataMiningSetTypesForQueryRadio = null;
        Dictionary<string, string> dataMiningSetTypesForQueryConfig = null;
        Dictionary<string, string> dataMiningSetTypesForQuerySet = null;
        /// <summary>
        /// Base list shared by the ConfigData and RadioData branches, fetched from
        /// DataMiningUtility at most once per cache.
        /// </summary>
        Dictionary<string, string> dataMiningSetTypesForQueryRadioAndConfig = null;

        #endregion

        /// <summary>
        /// Private so instances come only from GetInstance; both public dictionaries start empty
        /// rather than null.
        /// </summary>
        private DataMiningDataCache()
        {
            DataMiningSetTypeAndContainFields = new Dictionary<string, List<UIFieldInfo>>();
            DataMiningEmbededSetTypeAndTopSetType = new Dictionary<string, string>();
        }

        /// <summary>
        /// Dispose(false) only sets the disposed flag, so cached documents are disposed only
        /// through an explicit Dispose call.
        /// </summary>
        ~DataMiningDataCache()
        {
            Dispose(false);
        }
        public Dictionary<string, List<UIFieldInfo>> DataMiningSetTypeAndContainFields { get; set; }

        #region field
        Dictionary<string, string> dataMiningEmbededSetTypeAndTopSetType;

        public Dictionary<string, string> DataMiningEmbededSetTypeAndTopSetType
        {
            get
            {
                return dataMiningEmbededSetTypeAndTopSetType;
            }
            set
            {
                // Assigning the same reference again changes nothing.
                if (value != dataMiningEmbededSetTypeAndTopSetType)
                {
                    dataMiningEmbededSetTypeAndTopSetType = value;
                }
            }
        }
        #endregion
        public static DataMiningDataCache GetInstance()
        {
            if (instance == null)
            {
                instance = new DataMiningDataCache();
            }

            return instance;
        }

        public Dictionary<string, string> GetDataMiningSetTypes(DataMiningQueryType queryType)
        {
            // The SetAll map is fetched once and then returned from the cache.
            if (queryType == DataMiningQueryType.SetAll)
            {
                if (dataMiningSetTypesForQuerySet == null)
                {
                    dataMiningSetTypesForQuerySet = DataMiningUtility.GetSetTypeListForQuerySet();
                }
                return dataMiningSetTypesForQuerySet;
            }
            else if (queryType == DataMiningQueryType.ConfigData)
            {
                // Unlike the other branches, this map is rebuilt on every call: each call returns
                // a new dictionary holding the base entries plus ConfigurationColumns.
                // Dictionary.Add throws if the base list already has that key.
                dataMiningSetTypesForQueryConfig = new Dictionary<string, string>();

                if (dataMiningSetTypesForQueryRadioAndConfig == null)
                {
                    dataMiningSetTypesForQueryRadioAndConfig = DataMiningUtility.GetSetTypeListForQueryRadioAndConfig();
                }

                foreach (var item in dataMiningSetTypesForQueryRadioAndConfig)
                {
                    dataMiningSetTypesForQueryConfig.Add(item.Key, item.Value);
                }

                dataMiningSetTypesForQueryConfig.Add("ConfigurationColumns", Resources.RMC_Configuration_Columns);

                return dataMiningSetTypesForQueryConfig;
            }
            else if (queryType == DataMiningQueryType.RadioData)
            {
                // Built only once, so the PACIdentifier check below is evaluated only at build
                // time. A base list of 5 entries gives 8 entries, or 9 when the identifier is
                // ASTRO.
                if (dataMiningSetTypesForQueryRadio == null)
                {
                    if (dataMiningSetTypesForQueryRadioAndConfig == null)
                    {
                        dataMiningSetTypesForQueryRadioAndConfig = DataMiningUtility.GetSetTypeListForQueryRadioAndConfig();
                    }

                    dataMiningSetTypesForQueryRadio = new Dictionary<string, string>();

                    foreach (var item in dataMiningSetTypesForQueryRadioAndConfig)
                    {
                        dataMiningSetTypesForQueryRadio.Add(item.Key, item.Value);
                    }

                    dataMiningSetTypesForQueryRadio.Add("ConfigurationColumns", Resources.RMC_Configuration_Columns);
                    dataMiningSetTypesForQueryRadio.Add("SystemColumns", Resources.RMC_System_Columns);
                    dataMiningSetTypesForQueryRadio.Add("RadioColumns", Resources.RMC_Radio_Columns);

                    if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO)
                    {
                        dataMiningSetTypesForQueryRadio.Add("DataProfileColumns", Resources.RMC_DataProfile_Columns);
                    }
                }

                return dataMiningSetTypesForQueryRadio;
            }
            else
            {
                // Any other query type has no map.
                return null;
            }
        }

        public IBLDocument GetDoc(string setTypeBinding)
        {
            IBLDocument doc = null;

            // Only the first product family returned for the binding and the current PAC type is
            // used.
            IReadOnlyList<ProductFamily> productFamilys = RMCBLLFactory.Get_EditorOperations_SingleInstance().GetSetProductFamily(setTypeBinding, ConfigEditorUtility.CurPacType);
            var productFamily = productFamilys[0];

            if (dataMiningDoc == null)
            {
                dataMiningDoc = new Dictionary<ProductFamily, IBLDocument>();
            }

            if (!dataMiningDoc.ContainsKey(productFamily))
            {
                // The null argument is cast to MVOEntry to select that overload. The new document
                // is cached per product family, so set types from the same family share one
                // document.
                doc = RMCBLLFactory.Get_EditorOperations_SingleInstance().CreateDefaultConfigurationStructure(productFamily, (MVOEntry)null);
                dataMiningDoc.Add(productFamily, doc);
            }
            else
            {
                doc = dataMiningDoc[productFamily];
            }
            return doc;
        }
        public IBLDocument GetDoc(string setTypeBinding, PACType pac)
        {
            IBLDocument doc = GetDoc(setTypeBinding);
            // A document whose product line does not convert to the requested PAC type yields
            // null, but it stays in the cache.
            if (doc != null && doc.ProductLine.Convert() == pac)
            {
                return doc;
            }
            return null;
        }


        Dictionary<ProductFamily, IBLDocument> dataMiningDoc;


        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (disposed == true)
            {
                return;
            }

            if (disposing == true)
            {
                if (dataMiningDoc != null && dataMiningDoc.Any())
                {
                    foreach (var item in dataMiningDoc)
                    {
                        // Every cached document is disposed before the dictionary is cleared, so
                        // no disposed document stays reachable through GetDoc.
                        item.Value.Dispose();
                    }

                    dataMiningDoc.Clear();
                }

                // Clearing the static reference makes the next GetInstance create a new cache;
                // this object stays marked disposed.
                instance = null;
                dataMiningSetTypesForQueryRadio = null;
                dataMiningSetTypesForQuerySet = null;
                dataMiningSetTypesForQueryRadioAndConfig = null;
            }

            disposed = true;
        }
        #endregion
    }
}
