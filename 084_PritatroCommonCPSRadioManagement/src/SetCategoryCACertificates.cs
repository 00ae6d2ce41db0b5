/*
 * Set category for CA certificate records, where each record names one CA certificate package in
 * the field given by caFieldName. Adding is a two-step flow: PreAddOneSet collects the names
 * already used and returns a context listing server CA packages not yet referenced, with an empty
 * selection for the caller to fill. CanAddOneSet checks that selection against the record limit,
 * and AddOneSet appends one record per selected certificate and writes their names. Copying sets
 * and pre-adding multiple sets are disabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RMCBLL;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    /// <summary> 
    ///  The set category class for CA certificates. 
    /// </summary>
    class SetCategoryCACertificates : SetCategorNormal
    {
        /// <summary>
        ///  caFieldName holds the name of the CA field in each record. 
        /// </summary>
        private readonly string caFieldName;
        /// <summary>  
        ///  Set category constructor for CA certificates set. 
        /// </summary>
        public SetCategoryCACertificates(IRecSet recSet, string caFieldName)
            : base(recSet)
        {
            this.caFieldName = caFieldName;
        }

        #region Public Functions
        public override AddSetsContext PreAddOneSet()
        {
            var usedCAList = new List<string>();
            foreach (var record in RecSet)
            {
                // Each record's CA name is read as a string so certificates already assigned are
                // left out of the offer.
                usedCAList.Add(((INodeSet)record)[caFieldName].StrValue());
            }
            return PrepareCaContex(usedCAList);
        }
        /// <summary>
        /// Expects the AddCACertificatesContext produced by PreAddOneSet, with its selection filled
        /// in.
        /// </summary>
        public override void AddOneSet(AddSetsContext context = null)
        {
            var caCertificatesContext = (AddCACertificatesContext)context;
            // Marks the document modified before the records are appended.
            RecSet.Document.SetModifyFlag();
            var oldRecNum = RecSet.TotalNum;
            RMCBLLFactory.Get_EditorOperations_SingleInstance().AppendMultipleRecords(RecSet, caCertificatesContext.SelectedCACertificates.Count);
            IList<KeyValuePair<IField, Object>> list = new List<KeyValuePair<IField, Object>>();
            var j = 0;
            // Only the new records are filled: with 3 existing records and 2 selected
            // certificates, records 3 and 4 get selected certificates 0 and 1.
            for (int i = oldRecNum; i < RecSet.TotalNum; i++)
            {
                var record = RecSet[i];
                list.Add(new KeyValuePair<IField, object>(((INodeSet)record)[caFieldName], caCertificatesContext.SelectedCACertificates[j].Name));
                j++;
            }
            // All name assignments are applied as one editor operation rather than one per field.
            RMCBLLFactory.Get_EditorOperations_SingleInstance().BatchSetFieldsValueInOneOperation(RecSet.Document, list);
            InitAddedSetName(RecSet, caCertificatesContext.SelectedCACertificates.Count);
            Refresh();
            // After Refresh, the last set becomes the active one.
            ActiveSet = this.Sets.Last();
        }
        public override bool CanAddOneSet(AddSetsContext context)
        {
            if (!base.CanAddOneSet(context))
            {
                return false;
            }
            if (context != null)
            {
                // Outside teleport mode, force-load record sets cannot be added to.
                if (TelePortMode == false && RecSet != null && ConfigEditorUtility.IsForceLoadType(RecSet.RecSetNatureType))
                {
                    return false;
                }
                var caCertificatesContext = (AddCACertificatesContext)context;
                // Needs at least one selection and room for all of it: with MaxNum 10 and 8
                // records, 2 selections pass and 3 fail.
                return caCertificatesContext.SelectedCACertificates != null
                            && caCertificatesContext.SelectedCACertificates.Any()
                            && (caCertificatesContext.SelectedCACertificates.Count + RecSet.TotalNum <= RecSet.MaxNum);
            }
            // With no context only the base check applies.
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
        #endregion

        #region Private Functions
        /// <summary>
        /// Fetches all CA certificate package summaries, drops those whose PackageName is in
        /// usedVaList, and converts the rest to UI models.
        /// </summary>
        private AddCACertificatesContext PrepareCaContex(List<string> usedVaList)
        {
            IServerAccessor accessor = ServerAccessor.GetInstance(true, false);
            var allVas = accessor.GetPackageSummaries(0, int.MaxValue, PackageType.CA_CERTIFICATES);
            var copyList = allVas.Where(va=>!usedVaList.Contains(va.PackageName));
            var casOfUi = new List<CACertificates>();
            foreach (PackageSummary c in copyList)
            {
                var ca = LocalService.ModelConverter.ToUiModel(c);
                casOfUi.Add((CACertificates)ca);
            }
            var context = new AddCACertificatesContext
            {
                CACertificatesCollection = new ObservableCollection<CACertificates>(casOfUi),
                SelectedCACertificates = new ObservableCollection<CACertificates>()
            };
            return context;
        }
        #endregion
    }
}
