/*
 * Manages a category of records, each naming a Bluetooth sensor package file and its size.
 * PreAddOneSet builds an AddBSContext that lists the BS_SENSOR packages on the server that no
 * record references yet. SelectedBSs is filled either by the caller or, during paste, by
 * SelectSetToPasteFrom. CanAddOneSet checks the selection against the record set's capacity, and
 * AddOneSet appends one record per selection and writes the name and size values in one batch.
 * Adding copies and adding multiple sets are both disabled.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Xml.Linq;

    using BL.Core.Interface;

    using global::RMCBLL;
    using global::RMCBLL.Interfaces;

    using Pritatro.CommonCPS.RadioManagement.LocalService;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    using Pritatro.CommonCPS.RadioManagement.SharedServices;

    public class PcrSetCategoryBS : SetCategorNormal
    {
        /// <summary>
        /// Name of the record field that holds the package file name. It is used as an indexer key
        /// into each record.
        /// </summary>
        private readonly string _fileName;

        /// <summary>
        /// Name of the record field that receives the selected file's size.
        /// </summary>
        private readonly string _fileSize;

        private readonly IServerAccessor _serverAccessor;

        private readonly IEditorOperations _editorOperations;

        public PcrSetCategoryBS(IRecSet recSet, string fileName, string fileSize, IServerAccessor serverAccessor, IEditorOperations editorOperations)
            : base(recSet)
        {
            this._fileName = fileName;
            this._fileSize = fileSize;
            this._serverAccessor = serverAccessor;
            this._editorOperations = editorOperations;
        }

        /// <summary>
        /// When no collaborators are injected, this overload falls back to the shared editor
        /// operations instance and the shared server accessor.
        /// </summary>
        public PcrSetCategoryBS(IRecSet recSet, string fileName, string fileSize)
            : base(recSet)
        {
            this._fileName = fileName;
            this._fileSize = fileSize;
            this._editorOperations = RMCBLLFactory.Get_EditorOperations_SingleInstance();
            this._serverAccessor = ServerAccessor.GetInstance(true, false);
        }

        public override AddSetsContext PreAddOneSet()
        {
            var selectedBSList = new List<string>();

            // Collects the file names already used by existing records, so they can be removed
            // from the offered list.
            foreach (var record in this.RecSet)
            {
                selectedBSList.Add(((INodeSet)record)[this._fileName].StrValue());
            }

            // Start index 0 with count int.MaxValue requests every sensor package summary in a
            // single call.
            var allBSFiles = new List<PackageSummary>(this._serverAccessor.GetPackageSummaries(0, int.MaxValue, PackageType.BS_SENSOR));

            // Matching is by exact PackageName, so a file already present in a record is not
            // offered again.
            allBSFiles.RemoveAll(x => selectedBSList.Contains(x.PackageName));

            var showingBSSummaries = new List<BluetoothSensorFile>();

            foreach (var bSSummary in allBSFiles)
            {
                var bsSummaryUi = ModelConverter.ToUiModel(bSSummary);
                showingBSSummaries.Add((BluetoothSensorFile)bsSummaryUi);
            }

            var context = new AddBSContext
            {
                SelectedBSs = new ObservableCollection<BluetoothSensorFile>(),
                BSCollection = new ObservableCollection<BluetoothSensorFile>(showingBSSummaries)
            };

            return context;
        }

        public override void AddOneSet(AddSetsContext context = null)
        {
            var bsContext = (AddBSContext)context;
            this.RecSet.Document.SetModifyFlag();
            // The count is recorded before the append, so the loop below visits only the newly
            // added records.
            var recordBeforeAdding = this.RecSet.TotalNum;
            this._editorOperations.AppendMultipleRecords(this.RecSet, bsContext.SelectedBSs.Count());
            IList<KeyValuePair<IField, object>> changes = new List<KeyValuePair<IField, object>>();
            var count = 0;
            // Example: with 3 existing records and 2 selections, i runs over 3 and 4 while count
            // runs over 0 and 1. The k-th new record therefore gets the k-th selection.
            for (var i = recordBeforeAdding; i < this.RecSet.TotalNum; i++)
            {
                var record = this.RecSet[i];
                changes.Add(new KeyValuePair<IField, object>((record as INodeSet)[_fileName], (object)bsContext.SelectedBSs[count].Name));
                changes.Add(new KeyValuePair<IField, object>((record as INodeSet)[_fileSize], (object)bsContext.SelectedBSs[count].Size));
                count++;
            }

            // All name and size writes go through one batch operation rather than one operation
            // per field.
            this._editorOperations.BatchSetFieldsValueInOneOperation(this.RecSet.Document, changes);

            // Initializes the names of the newly appended sets.
            this.InitAddedSetName(this.RecSet, bsContext.SelectedBSs.Count());

            this.Refresh(false);
            
            // After the refresh, the last set (the newest one added) becomes active.
            this.ActiveSet = Sets.Last();
        }

        public override bool CanAddOneSet(AddSetsContext context)
        {
            if (!base.CanAddOneSet(context))
            {
                return false;
            }

            if (context != null)
            {
                // Outside TelePortMode, record sets of a force-load nature refuse adds that come
                // with a context.
                if (!TelePortMode && this.RecSet != null  && this.RecSet.RecSetNatureType.IsForceLoadType())
                {
                    return false;
                }

                var bsContext = (AddBSContext)context;
                // The selection must be non-empty and must fit the capacity. Example: with MaxNum
                // 16 and TotalNum 15, selecting 2 gives 17 > 16 and is refused, while selecting 1
                // is allowed.
                return bsContext.SelectedBSs != null && bsContext.SelectedBSs.Any() && !(bsContext.SelectedBSs.Count + this.RecSet.TotalNum > this.RecSet.MaxNum);
            }

            // A null context passes as soon as the base checks pass.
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

        public override bool SelectSetToPasteFrom(XElement setXElement, AddSetsContext context)
        {
            if (context is AddBSContext bsContext)
            {
                var bSFileNames = setXElement?.Elements("field").ToList();
                // The file name is read from the child field element whose name attribute is
                // FileName.
                var bSFileName = bSFileNames?.FirstOrDefault(x => x.Attribute("name")?.Value == "FileName")?.Value;
                // A pasted set is selected only if its file name is among the packages offered by
                // PreAddOneSet. The new entry is built from a summary with only PackageName set.
                if (bsContext.BSCollection.Any(bs => bs.Name.Equals(bSFileName)))
                {
                    var selectedBS = new BluetoothSensorFile(new PackageSummary { PackageName = bSFileName });
                    bsContext.SelectedBSs.Add(selectedBS);
                    return true;
                }
            }

            return false;
        }
    }
}
