/*
 * Manages a record set of language packs whose ID, name, version and size columns are named by the
 * caller. PreAddOneSet builds the add dialog's context from the server's suitable packs, minus
 * those already present. CanAddOneSet checks the user's selection against capacity, and AddOneSet
 * appends one record per selected pack and writes all four values in a single batch.
 * SelectSetToPasteFrom lets a copied set's XML add a matching pack to the dialog's selection.
 * Copying sets and adding several blank sets are disabled.
 */
using System;
using CommonUtility;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Core.Interface;
using CommonUtility;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using PCR.SpecialFeatures;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    class PcrSetCategoryLP : SetCategorNormal
    {
        /// <summary>
        /// Column names are supplied at construction and used both to read existing IDs and to
        /// write new records.
        /// </summary>
        private readonly string idFieldName;
        private readonly string nameFieldName;
        private readonly string versionFieldName;
        private readonly string sizeFieldName;

        public PcrSetCategoryLP(IRecSet recSet,string idFieldName,string nameFieldName,string versionFieldName,string sizeFieldName)
            : base(recSet)
        {
            this.idFieldName = idFieldName;
            this.nameFieldName = nameFieldName;
            this.versionFieldName = versionFieldName;
            this.sizeFieldName = sizeFieldName;
        }



         public override AddSetsContext PreAddOneSet()
        {
            // IDs already in the record set are removed from the offer by exact string match
            // against each pack's unified ID.
            List<string> currentLanguagePacks = GetCurrentLanguagesInRecSet();

            List<AddLPContext.LanguagePackItems> suitableLgPacks = GetSuitablesLangugagePacksFromServer();

            suitableLgPacks.RemoveAll(x => currentLanguagePacks.Contains(x.Id));

            AddLPContext context = new AddLPContext()
            {
                SelectedLPs = new ObservableCollection<AddLPContext.LanguagePackItems>(),
                LPCollection = new ObservableCollection<AddLPContext.LanguagePackItems>(suitableLgPacks)
            };

            return context;
        }



        public override void AddOneSet(AddSetsContext context = null)
        {
            AddLPContext specParameter = (AddLPContext)context;

            RecSet.Document.SetModifyFlag();

            // The current count marks where the appended records begin; for example, with 3
            // existing records and 2 selected packs, records 3 and 4 receive SelectedLPs[0] and
            // SelectedLPs[1].
            int setStartIndex = RecSet.TotalNum;
            RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AppendMultipleRecords(this.RecSet, specParameter.SelectedLPs.Count);

            IList<KeyValuePair<IField, object>> batchSetList = new List<KeyValuePair<IField, object>>();
            int n = 0;
            for (int i = setStartIndex; i < RecSet.TotalNum; i++)
            {
                IRecord record = RecSet[i];
                batchSetList.Add(new KeyValuePair<IField, object>(record[idFieldName], specParameter.SelectedLPs[n].Id));
                batchSetList.Add(new KeyValuePair<IField, object>(record[nameFieldName], specParameter.SelectedLPs[n].Name));
                batchSetList.Add(new KeyValuePair<IField, object>(record[versionFieldName], specParameter.SelectedLPs[n].Version));
                batchSetList.Add(new KeyValuePair<IField, object>(record[sizeFieldName], specParameter.SelectedLPs[n].Size));
                n++;
            }

            // All field writes are applied in one editor operation rather than one per field.
            RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().BatchSetFieldsValueInOneOperation(RecSet.Document, batchSetList);

            // Default names are assigned before Refresh, so the rebuilt sets include them.
            InitAddedSetName(RecSet, specParameter.SelectedLPs.Count);

            Refresh();

            //Select last created
            ActiveSet = Sets.Last();
        }

        public override bool CanAddOneSet(AddSetsContext context)
        {
            // The base category rules are checked before any language-pack rule.
            if (!base.CanAddOneSet(context))
            {
                return false;
            }

            // A null context means no selection has been made yet, so only the base rules decide.
            if (context != null)
            {
                //In LightWeight or Slim, LP Set should always be one range. Therefore if LP set already exist, Add set operation should be disabled
                if(!TelePortMode && RecSet !=  null && ConfigEditorUtility.IsForceLoadType(RecSet.RecSetNatureType))
                {
                    return false;
                }

                AddLPContext specParameter = (AddLPContext)context;
                // Needs a non-empty selection that fits the capacity; with MaxNum 10 and 8
                // existing records, selecting 3 packs gives 11, so adding is refused.
                return specParameter.SelectedLPs != null &&
                           specParameter.SelectedLPs.Any() &&
                           !(specParameter.SelectedLPs.Count + RecSet.TotalNum > RecSet.MaxNum);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Adding several blank sets and every form of set copying are turned off for language
        /// packs.
        /// </summary>
        public override bool CanPreAddMultipleSets()
        {
            return false;
        }

        public override bool CanPreAddOneSetCopies(Set set)
        {
            return false;
        }

        public override bool CanAddOneSetCopies(AddSetCopiesContext context)
        {
            return false;
        }

        /// <summary>
        /// This is a special process to move LP in add LP dialog. It is used to make operation process more efficiency.
        /// </summary>
        /// <param name="setXElement">Set Element need to move to other store</param>
        /// <returns>True if add process success, false otherwise</returns>
        public override bool SelectSetToPasteFrom(System.Xml.Linq.XElement setXElement, AddSetsContext context)
        {
            bool isSuccess = false;
            // Any other context type leaves the result false.
            if (context is AddLPContext addLPContext)
            {
                ObservableCollection<AddLPContext.LanguagePackItems> suitableLangugagePacks = addLPContext.LPCollection;
                // Reads the set's child field elements by their "name" attribute; a missing
                // element or a null set yields null values.
                var fieldElements = setXElement == null ? null : setXElement.Elements("field").ToList();
                string languageId = fieldElements?.FirstOrDefault(x => x.Attribute("name")?.Value == "LanguageID")?.Value;
                string languageName = fieldElements?.FirstOrDefault(x => x.Attribute("name")?.Value == "LanguageName")?.Value;
                string languageVersion = fieldElements?.FirstOrDefault(x => x.Attribute("name")?.Value == "LanguageVersion")?.Value;
                string languageSize = fieldElements?.FirstOrDefault(x => x.Attribute("name")?.Value == "LanguageSize")?.Value;

                //Refer: RadioSpyLanguageModelLP read information if they are in suitable LPs.
                if (suitableLangugagePacks.Any(lp => lp.Id == (string)languageId && lp.Name == (string)languageName))
                {
                    //RAPTOR-13283 generate LP items from LP set copy and add it to LP dialog
                    var lg = new AddLPContext.LanguagePackItems()
                    {
                        Id = languageId,
                        Name = languageName,
                        Version = languageVersion,
                        Size = languageSize
                    };
                    addLPContext.SelectedLPs.Add(lg);
                    isSuccess = true;
                }
            }
            return isSuccess;
        }

        private List<string> GetCurrentLanguagesInRecSet()
        {
            List<string> lgPackIDInRecSet = new List<string>();
            foreach (IRecord lgRecord in this.RecSet)
            {
                // Each record's ID field is read as a string field and added in record order.
                IStrField lgPackIDField = lgRecord[idFieldName] as IStrField;
                lgPackIDInRecSet.Add(lgPackIDField.Value);
            }
            return lgPackIDInRecSet;
        }

        private List<AddLPContext.LanguagePackItems> GetSuitablesLangugagePacksFromServer()
        {
            // Collects the latest packs of each suitable family, keeps only those valid for this
            // document, and keys them by unified ID, so the first occurrence of an ID wins when
            // families overlap.
            List<LanguagePackFamily> suitableLpFamilyIdList = PCRSpecialFeatures.Instance.GetSuitableLanguagePackFamiliesForContext(this.BLDocument);
            Dictionary<string, AddLPContext.LanguagePackItems> suitableLpsByFamily = new Dictionary<string, AddLPContext.LanguagePackItems>();
            foreach (LanguagePackFamily lpFamily in suitableLpFamilyIdList)
            {
                var pcrLPs = ServerAccessor.GetInstance().GetPCRLanguagePackLatestByFamily(lpFamily);
                foreach (PCRLanguagePackSummary lpInFamily in pcrLPs)
                {
                    string unifyID = lpInFamily.LpID.ToUnifyConfigID();
                    //Check if current LP is suitable for optimal version currently.
                    if (PCRSpecialFeatures.Instance.CheckLanguagePackValid(unifyID, this.BLDocument) && !suitableLpsByFamily.ContainsKey(unifyID))
                    {
                        AddLPContext.LanguagePackItems item = new AddLPContext.LanguagePackItems()
                        {
                            Id = unifyID,
                            Name = lpInFamily.PackageName,
                            Version = lpInFamily.PackageVersion,
                            Size = lpInFamily.FileSize.ToString()
                        };
                        suitableLpsByFamily.Add(unifyID, item);
                    }
                }
            }
            return suitableLpsByFamily.Values.ToList();
        }
    }
}
