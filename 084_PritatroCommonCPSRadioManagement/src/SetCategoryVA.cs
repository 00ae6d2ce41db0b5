/*
 * Adds voice-announcement records to a record set, one record per chosen package. PreAddOneSet
 * collects the names already stored in vaFieldName and fetches all voice-announcement package
 * summaries from the server. It offers only packages whose names are not yet used (ignoring case)
 * and caches each package's duration by name. AddOneSet appends as many records as were selected
 * and writes the package names into their vaFieldName fields in one batch. Multi-set and copy adds
 * are refused, and a pasted set is accepted only if its alias names an offered package.
 */
using System;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Xml.Linq;
using Pritatro.CommonCPS.Server;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    class SetCategoryVA : SetCategorNormal
    {
        private readonly string vaFieldName;
        /// <summary>
        /// Package name to duration, rebuilt on each PreAddOneSet; summaries that are not
        /// PCRVoiceAnnouncementSummary, or that have no duration, map to 0.
        /// </summary>
        Dictionary<string, int> vaDurationDic = new Dictionary<string, int>();

        public SetCategoryVA(IRecSet recSet, string vaFieldName)
            : base(recSet)
        {
            this.vaFieldName = vaFieldName;
        }

        public override AddSetsContext PreAddOneSet()
        {
            List<string> usedVaList = new List<string>();
            foreach (var record in RecSet)
            {
                usedVaList.Add(record[vaFieldName].StrValue());
            }
            // The page range from 0 to int.MaxValue requests every voice-announcement package in
            // one call.
            IList<PackageSummary> resultVaList = ServerAccessor.GetInstance().GetPackageSummaries(0, int.MaxValue, CommonDBConstants.PackageType.VOICE_ANNOUNCEMENT);
            vaDurationDic = GetVAPackageSummary(resultVaList);

            return PrepareVaContext(resultVaList, usedVaList);
        }

        public override void AddOneSet(AddSetsContext context = null)
        {
            // The context must be an AddVAContext; a null context passes the cast but throws when
            // SelectedVAs is read.
            AddVAContext vaContext = (AddVAContext)context;

            RecSet.Document.SetModifyFlag();
            // The appended records are found by index from the old total. For example, with 3
            // existing records and 2 selected packages, records 3 and 4 receive SelectedVAs[0] and
            // SelectedVAs[1]. This relies on the append adding records at the end.
            int startNumber = RecSet.TotalNum;

            RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().AppendMultipleRecords(RecSet, vaContext.SelectedVAs.Count);

            IList<KeyValuePair<IField, object>> fieldIFieldValueTypes = new List<KeyValuePair<IField, object>>();

            int i = 0;
            for (int j = startNumber; j < RecSet.TotalNum; ++j)
            {
                var record = RecSet[j];
                fieldIFieldValueTypes.Add(new KeyValuePair<IField, object>(record[vaFieldName], vaContext.SelectedVAs[i].Name));
                i++;
            }

            RMCBLL.RMCBLLFactory.Get_EditorOperations_SingleInstance().BatchSetFieldsValueInOneOperation(RecSet.Document, fieldIFieldValueTypes);

            InitAddedSetName(RecSet, vaContext.SelectedVAs.Count);

            Refresh();

            ActiveSet = Sets.Last();
        }

        /// <summary>
        /// A null context passes once the base check does. Otherwise, outside teleport mode a
        /// force-load record set is refused. The selection must also be non-empty and fit the
        /// capacity: with MaxNum 16, TotalNum 14 and 3 selected, 17 exceeds 16 and the add is
        /// refused.
        /// </summary>
        public override bool CanAddOneSet(AddSetsContext context)
        {
            if (!base.CanAddOneSet(context))
            {
                return false;
            }
            if (context != null)
            {
                if ((!TelePortMode) && RecSet != null && ConfigEditorUtility.IsForceLoadType(RecSet.RecSetNatureType))
                {
                    return false;
                }
                AddVAContext fmContext = (AddVAContext)context;
                return ((fmContext.SelectedVAs != null) && fmContext.SelectedVAs.Any() && ((fmContext.SelectedVAs.Count + RecSet.TotalNum) <= RecSet.MaxNum) && IsOutofMaxDuration(fmContext));
            }
            return true;
        }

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
        /// The alias must match an offered package name exactly, including case, whereas
        /// PrepareVaContext filters used names ignoring case. The element added carries only the
        /// package name.
        /// </summary>
        public override bool SelectSetToPasteFrom(XElement setXElement, AddSetsContext context)
        {
            if (context is AddVAContext)
            {
                string vaName = setXElement.Attribute("alias")?.Value;
                if ((vaName != null) && ((AddVAContext)context).VACollection.Any(va => va.Name.Equals(vaName)))
                {
                    VoiceAnnouncement element = new VoiceAnnouncement(new PackageSummary() { PackageName = vaName });
                    ((AddVAContext)context).SelectedVAs.Add(element);
                    return true;
                }
            }
            return false;
        }

        private bool IsOutofMaxDuration(AddVAContext context)
        {
            return true;
        }

        private Dictionary<string, int> GetVAPackageSummary(IList<PackageSummary> listVaFiles)
        {
            Dictionary<string, int> vaMap = new Dictionary<string, int>();
            if (listVaFiles != null)
            {
                foreach (var va in listVaFiles)
                {
                    // When the server returns a package name more than once, the first entry's
                    // duration is kept.
                    if (!vaMap.ContainsKey(va.PackageName))
                    {
                        PCRVoiceAnnouncementSummary pcrVaSum = va as PCRVoiceAnnouncementSummary;
                        vaMap.Add(va.PackageName, pcrVaSum == null ? 0 : pcrVaSum.Duration.GetValueOrDefault());
                    }
                }
            }
            return vaMap;
        }

        private AddVAContext PrepareVaContext(IList<PackageSummary> packageList, List<string> usedVaList)
        {
            // A package is offered when no name already used in the record set equals its name
            // ignoring case; SelectedVAs starts empty for the caller to fill.
            var newVaList = packageList.Where(va => !usedVaList.Any(usedVa => usedVa.Equals(va.PackageName, StringComparison.OrdinalIgnoreCase)));
            var vaList = new List<VoiceAnnouncement>();
            foreach (var package in newVaList)
            {
                var packageUi = ModelConverter.ToUiModel(package);
                vaList.Add(packageUi as VoiceAnnouncement);
            }
            AddVAContext addVAContext = new AddVAContext
            {
                VACollection = new ObservableCollection<VoiceAnnouncement>(vaList),
                SelectedVAs = new ObservableCollection<VoiceAnnouncement>()
            };
            return addVAContext;
        }
    }
}
