/*
 * Models one radio configuration on top of a ConfigurationViewSummary entity and its loaded
 * business-layer document. Name, comment, dates, counts and version fields are exposed as
 * notifying properties, and most setters compare with the stored value and raise a notification
 * only when IsLoading is false. The class is also the root of a tree of SetCategory nodes:
 * TopSetCategories are its children, GroupedTopSetCategories holds a grouped view of them, and
 * ActiveSetCategory tracks the selection. Subscribers can veto a selection change, and the stale
 * active set of the top category being left is cleared. Validation results sit in invalid and
 * warning collections shown through default collection views. Teardown runs either through Dispose
 * or through DisposeForCloseArchive, which releases the category tree and the radio before
 * disposing.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility;
using System.Windows.Data;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Configuration Model
    /// </summary>
    public class Configuration : EntityWrapper<ConfigurationViewSummary>, ITreeNode
    {
        #region Member Variables

        /// <summary>
        /// Backing field for ActiveSetCategory. DisposeForCloseArchive clears it directly, which
        /// bypasses the changing event and the refresh.
        /// </summary>
        private SetCategory _activeSetCategory;

        /// <summary>
        /// The invalid and warning stores are reachable from outside only through the default views
        /// that Invalids and Warnings build over these exact instances.
        /// </summary>
        private ObservableCollectionFast<InvalidResultItem> _invalidCollection;

        private ObservableCollectionFast<WarningResultItem> _warningsCollection;

        private ObservableCollection<SetCategory> _topSetCategories;
        /// <summary>
        /// Group By First Letter
        /// </summary>
        private ObservableCollection<TreeViewNode> _groupedTopSetCategories;

        private bool _isNeedUpdateInvalids = false;

        /// <summary>
        /// Backing field for OriginalMismatchFlag. Unlike the Original* text properties, this value
        /// lives on the model and not on the entity.
        /// </summary>
        private bool _originalMismacthFlag;

        private string _invalidResultFilterString;

        private string _warningMessageFilterString;

        private string _helpText;

        /// <summary>
        /// Set at the end of every Dispose call, so a later explicit dispose skips releasing
        /// members a second time.
        /// </summary>
        private bool disposed;
        #endregion

        #region Constructors

        /// <summary>
        /// A null summary is replaced by a new empty one, as a configuration built from a new
        /// document has none yet.
        /// </summary>
        public Configuration(ConfigurationViewSummary summary = null)
            : base(summary ?? new ConfigurationViewSummary())
        {
            // The collections and both lookup dictionaries are created here, so they are non-null
            // from construction on. InvalidNodesDictionary is keyed by node reference and
            // UnloadNodesDictionary by string.
            _invalidCollection = new ObservableCollectionFast<InvalidResultItem>();
            _warningsCollection = new ObservableCollectionFast<WarningResultItem>();
            InvalidNodesDictionary = new Dictionary<INode, InvalidResultItem>();
            UnloadNodesDictionary = new Dictionary<string, InvalidResultItem>();
        }

        /// <summary>
        /// Finalizes an instance of Configuration.
        /// </summary>
        ~Configuration()
        {
            // Finalizer path: passing false skips the managed-member cleanup, and only the base
            // dispose runs.
            Dispose(false);
        }
        #endregion

        #region Events

        /// <summary>
        /// Active Set Changing
        /// </summary>
        public event ActiveSetCategoryChangingEventHandler ActiveSetCategoryChanging;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the Active SetCategory.
        /// </summary>
        /// <value>The Active SetCategory.</value>
        public SetCategory ActiveSetCategory
        {
            get
            {
                return _activeSetCategory;
            }
            set
            {
                // Uses a reference comparison, so assigning the same instance again does nothing,
                // not even a refresh.
                if (!ReferenceEquals(value, _activeSetCategory))
                {
                    // Handlers receive the proposed category and may set IsCancelled. A cancelled
                    // change keeps the old selection, leaves LastActiveSetCategory untouched and
                    // raises no notification.
                    var args = new ActiveSetCategoryChangingEventArgs() { NewSetCategory = value };
                    if (ActiveSetCategoryChanging != null)
                    {
                        ActiveSetCategoryChanging(this, args);
                    }
                    if (args.IsCancelled)
                    {
                        return;
                    }
                    // The previous selection is recorded before the switch, so the two blocks
                    // below can compare the old and new top-level categories.
                    LastActiveSetCategory = _activeSetCategory;
                    _activeSetCategory = value;
                    if (LastActiveSetCategory != null)
                    {
                        // Example: moving from a child of top set A to top set B walks the parent
                        // chain up to A. A is not B, so A's remembered ActiveSet is cleared.
                        if (_activeSetCategory != null && _activeSetCategory.IsTopSet)
                        {
                            var lastTopSetCategory = GetTopSetCategory(LastActiveSetCategory);
                            if (lastTopSetCategory != null
                                && !ReferenceEquals(lastTopSetCategory, _activeSetCategory)
                                && lastTopSetCategory.ActiveSet != null)
                            {
                                lastTopSetCategory.ActiveSet = null;// reset last selected setCategory
                            }
                        }
                        //if last setCategory is topset and the current setCategory not in this topset,reset the last setCategory
                        if (LastActiveSetCategory != null && LastActiveSetCategory.IsTopSet)
                        {
                            // The reverse case: when the previous selection was itself a top set,
                            // its ActiveSet is cleared unless the new selection lies under it. A
                            // null new selection finds no top set, so it also clears it.
                            var activeTopSetCategory = GetTopSetCategory(_activeSetCategory);
                            if (!ReferenceEquals(activeTopSetCategory, LastActiveSetCategory) && LastActiveSetCategory.ActiveSet != null)
                            {
                                LastActiveSetCategory.ActiveSet = null;// reset last selected setCategory
                            }
                        }
                    }
                    if (_activeSetCategory != null)
                    {
                        // The new category is refreshed before the notification goes out, so
                        // bindings that react to ActiveSetCategory see refreshed content.
                        _activeSetCategory.Refresh(true);
                    }
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("ActiveSetCategory");
                    }
                }
            }
        }

        /// <summary>
        /// Gets the last active SetCategory.
        /// </summary>
        public SetCategory LastActiveSetCategory { get; private set; }

        /// <summary>
        /// Gets or sets the Last Modified Date.
        /// </summary>
        /// <value>The Last Modified Date.</value>
        public DateTime? LastModifiedDate
        {
            get
            {
                // The entity holds server time. Every read converts it to UI time through Utility,
                // and the setter converts back before storing.
                return Utility.ServerDateTimeToUI(this.EntityModel.ModifiedDate);
            }
            set
            {
                if (value != this.EntityModel.ModifiedDate)
                {
                    this.EntityModel.ModifiedDate = Utility.UiToServerDateTime(value);
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("LastModifiedDate");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public override Guid? ID
        {
            get
            {
                return this.EntityModel.Uuid;
            }
            set
            {
                // The value must not be null, because the cast to Guid throws for a null Guid?.
                this.EntityModel.Uuid = (Guid)value;
            }
        }

        /// <summary>
        /// Indicates whether this instance is dirty.
        /// </summary>
        /// <value><c>True</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        public bool IsDirty
        {
            get
            {
                // With no document loaded nothing can have changed, so the configuration reports
                // clean. The flag passed to IsDocumentDirty is true only in OssOfflineEditing
                // mode.
                if (this.BLDocument == null)
                {
                    return false;
                }
                return this.BLDocument.IsDocumentDirty(
                    RuntimeInfo.OperationMode == OperationMode.OssOfflineEditing);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is new.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        public bool IsNew
        {
            get
            {
                // Expects the document root to contain a Configs record set with at least one
                // record. The configuration counts as new when that first record's CreateRel is
                // NewLocal, and it always counts as new while no document is loaded.
                if (BLDocument != null)
                {
                    var configNode = this.BLDocument.Root.GetNode("Configs") as IRecSet;
                    var rec = configNode[0];
                    return rec.CreateRel == CreateRelationship.NewLocal;
                }
                return true;
            }
        }

        public bool IsNeedUpdateInvalids
        {
            get { return _isNeedUpdateInvalids; }
            set
            {
                if (value != _isNeedUpdateInvalids && !IsLoading)
                {
                    this.RaisePropertyChanged("IsNeedUpdateInvalids");
                }
            }
        }

        public bool IsLoadedByRadio { get; set; }

        public string RadioID { get; set; }

        /// <summary>
        /// Only stored and announced here; nothing in this class applies the text to the Invalids
        /// view.
        /// </summary>
        public string InvalidResultFilterString
        {
            get
            {
                return _invalidResultFilterString;
            }
            set
            {
                if (value != _invalidResultFilterString)
                {
                    _invalidResultFilterString = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("InvalidResultFilterString");
                    }
                }
            }
        }

        public string WarningMessageFilterString
        {
            get { return _warningMessageFilterString; }
            set
            {
                if (value != _warningMessageFilterString)
                {
                    _warningMessageFilterString = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("WarningMessageFilterString");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the User Comments.
        /// </summary>
        /// <value>The User Comments.</value>
        public override string Comments
        {
            get
            {
                return this.EntityModel.Comment;
            }
            set
            {
                if (value != this.EntityModel.Comment)
                {
                    this.EntityModel.Comment = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Comments");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>The Name.</value>
        public string Name
        {
            get
            {
                return this.EntityModel.Name;
            }
            set
            {
                if (value != this.EntityModel.Name)
                {
                    this.EntityModel.Name = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("Name");
                    }
                }
            }
        }

        public int RadioCount
        {
            get
            {
                return this.EntityModel.RadioCount;
            }
            set
            {
                if (value != this.EntityModel.RadioCount)
                {
                    this.EntityModel.RadioCount = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("RadioCount");
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the SetCategories.
        /// </summary>
        /// <value>The SetCategories.</value>
        public ObservableCollection<SetCategory> TopSetCategories
        {
            get
            {
                return _topSetCategories;
            }
            set
            {
                if (value != _topSetCategories)
                {
                    _topSetCategories = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("TopSetCategories");
                    }
                }
            }
        }

        public ObservableCollection<TreeViewNode> GroupedTopSetCategories
        {
            get
            {
                return _groupedTopSetCategories;
            }
            set
            {
                if (value != _groupedTopSetCategories)
                {
                    _groupedTopSetCategories = value;
                    // Unlike most setters in this class, this one notifies even while IsLoading is
                    // true.
                    RaisePropertyChanged("GroupedTopSetCategories");
                }
            }
        }

        public void RefreshConfiguration()
        {
            // Raises its notifications regardless of IsLoading, so bindings re-read both category
            // trees and the current selection.
            RaisePropertyChanged("GroupedTopSetCategories");
            RaisePropertyChanged("TopSetCategories");
            RaisePropertyChanged("ActiveSetCategory");
            RaisePropertyChanged("ActiveSet");
        }

        /// <summary>
        /// Gets or sets the product line.
        /// </summary>
        /// <value>The product line.</value>
        public ProductFamily ProductFamily
        {
            get
            {
                // Stored as an int ProductLine on the entity and cast to the enum. The setter
                // writes without comparing, so every assignment outside loading raises a
                // notification.
                return (ProductFamily)this.EntityModel.ProductLine;
            }
            set
            {
                this.EntityModel.ProductLine = (int)value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("ProductFamily");
                }
            }
        }

        public byte[] Timestamp
        {
            get
            {
                return EntityModel.Timestamp;
            }
            set
            {
                // Passed straight to the entity with no change notification.
                EntityModel.Timestamp = value;
            }
        }

        /// <summary>
        /// Gets or sets the BL document.
        /// </summary>
        /// <value>The BL document.</value>
        public IBLDocument BLDocument { get; set; }

        /// <summary>
        /// Gets a collection of invalid Result Items.
        /// </summary>
        public ICollectionView Invalids
        {
            get
            {
                // GetDefaultView returns the view shared by all bindings to this collection
                // instance, so a filter or sort set on it is seen everywhere the collection is
                // shown.
                return CollectionViewSource.GetDefaultView(_invalidCollection);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has invalid settings.
        /// </summary>
        public bool HasInvalidSettings
        {
            get
            {
                // Looks through the view to its source collection, so a filter applied to the view
                // does not hide items from this check.
                var collection = this.Invalids?.SourceCollection as ObservableCollection<InvalidResultItem>;
                return collection != null && collection.Any();
            }
        }

        /// <summary>
        /// Gets the invalid nodes dictionary.
        /// </summary>
        public IDictionary<INode, InvalidResultItem> InvalidNodesDictionary { get; private set; }

        /// <summary>
        /// Gets the unload nodes dictionary.
        /// </summary>
        public IDictionary<string, InvalidResultItem> UnloadNodesDictionary { get; private set; }

        /// <summary>
        /// Gets the warnings.
        /// </summary>
        public ICollectionView Warnings
        {
            get
            {
                return CollectionViewSource.GetDefaultView(_warningsCollection);
            }
        }

        #endregion

        #region ITreeNode implement

        public IList Children
        {
            get
            {
                // The tree's children are the top set categories themselves, so Children is null
                // until a collection is assigned; ChildrenCount reports 0 in that case.
                return TopSetCategories;
            }
        }

        public int ChildrenCount
        {
            get
            {
                if (TopSetCategories != null)
                {
                    return TopSetCategories.Count;
                }
                return 0;
            }
        }

        public ITreeNode Parent { get; set; }
        #endregion

        public string HelpText
        {
            get
            {
                return _helpText;
            }
            set
            {
                if (value != _helpText)
                {
                    _helpText = value;
                    if (!IsLoading)
                    {
                        RaisePropertyChanged("HelpText");
                    }
                }
            }
        }


        public string OriginalRadioSN
        {
            get
            {
                // The Original* text properties write straight through to the entity without
                // comparing first, so every assignment outside loading raises a notification.
                return this.EntityModel.Original_RadioSN;
            }
            set
            {
                this.EntityModel.Original_RadioSN = value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("OriginalRadioSN");
                }
            }
        }

        public string OrginalCPVersion
        {
            get
            {
                return this.EntityModel.OrginalCPVersion;
            }
            set
            {
                this.EntityModel.OrginalCPVersion = value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("OrginalCPVersion");
                }
            }
        }

        public string OriginalFirmwareVersion
        {
            get
            {
                return this.EntityModel.Original_FirmwareVersion;
            }
            set
            {
                this.EntityModel.Original_FirmwareVersion = value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("OriginalFirmwareVersion");
                }
            }
        }

        public bool OriginalMismatchFlag
        {
            get
            {
                return this._originalMismacthFlag;
            }
            set
            {
                // This flag notifies on a change even while IsLoading is true.
                if (value != _originalMismacthFlag)
                {
                    this._originalMismacthFlag = value;
                    RaisePropertyChanged("OriginalMismatchFlag");
                }
            }
        }

        public long VersionStamp
        {
            get
            {
                // A missing version stamp on the entity reads as 0.
                return EntityModel.VersionStamp ?? 0;
            }
            set
            {
                this.EntityModel.VersionStamp = value;
                if (!IsLoading)
                {
                    RaisePropertyChanged("VersionStamp");
                }
            }
        }
        public Radio Radio { get; set; }

        public string NameError { get; set; }
        public string CommentsError { get; set; }

        public ConcurrentDictionary<int, int> OptionDic { get; set; }
        /// <summary>
        /// Gets the type-specific.
        /// </summary>
        /// <value>The type-specific.</value>
        protected ConfigurationViewSummary EntityModel
        {
            get
            {
                return this.Entity;
            }
        }

        /// <summary>
        /// Create a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public override object Clone()
        {
            // MemberwiseClone makes a shallow copy, so the copy shares the category collections,
            // result collections, BLDocument and Radio with the original. Only the entity is
            // replaced, by the result of its own Clone.
            Configuration config = (Configuration)MemberwiseClone();

            config.Entity = (ConfigurationViewSummary)Entity.Clone();

            config.CleanEventHandler();
            return config;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return this.Name;
        }

        public void Accept(UIVisitor v, object context)
        {
            // The configuration is visited first, then the visitor is handed to each top category
            // that is not a root. TopSetCategories must be non-null here, or the foreach throws.
            v.VisitConfiguration(this, context);
            foreach (SetCategory sc in this.TopSetCategories)
            {
                if (!sc.IsRoot)
                {
                    sc.Accept(v, context);
                }
            }
        }

        /// <summary>
        /// Disposes the object
        /// </summary>
        /// <param name="disposing"><b>true</b> to dispose embedded objects</param>
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on the first explicit dispose, while the base
            // dispose runs on every call.
            if (!this.disposed && disposing)
            {
                if (ActiveSetCategoryChanging != null)
                {
                    ActiveSetCategoryChanging = null;
                }
                _topSetCategories = null;
                _groupedTopSetCategories = null;
                // Assigning null goes through the ActiveSetCategory setter, but the changing event
                // was cleared just above, so no handler can cancel it.
                if (ActiveSetCategory != null)
                {
                    ActiveSetCategory.Dispose();
                    ActiveSetCategory = null;
                }
                if (BLDocument != null)
                {
                    BLDocument.Dispose();
                    BLDocument = null;
                }
            }
            base.Dispose(disposing);
            disposed = true;
        }

        /// <summary>
        /// When close read-only file, should comment all events and unref ohters
        /// </summary>
        public void DisposeForCloseArchive()
        {
            if (_activeSetCategory != null)
            {
                // The field is cleared directly, without the setter, so no event fires and
                // LastActiveSetCategory keeps its value. Because the field is already null when
                // Dispose(true) runs below, the active category is not disposed a second time
                // there.
                _activeSetCategory.DisposeForCloseArchive();
            }
            _activeSetCategory = null;

            if (_topSetCategories != null)
            {
                foreach (var sc in _topSetCategories)
                {
                    if (sc != null)
                        sc.DisposeForCloseArchive();
                }
            }

            // The grouped tree is emptied in place, while the top categories list stays referenced
            // until Dispose(true) sets it to null.
            _groupedTopSetCategories?.Clear();

            if (_invalidCollection != null)
            {
                _invalidCollection = null;
            }

            if (_warningsCollection != null)
            {
                _warningsCollection = null;
            }

            if (Radio != null)
            {
                // Radio is disposed but keeps its reference, unlike BLDocument, which
                // Dispose(true) both disposes and nulls.
                Radio.Dispose();
            }

            Entity = null;
            Dispose(true);

            MemoryCleaner.CleanGarbageFromMemory();
        }

        /// <summary>
        /// Gets the top set category.
        /// </summary>
        /// <param name="setCategory">The set category.</param>
        /// <returns></returns>
        private static SetCategory GetTopSetCategory(SetCategory setCategory)
        {
            // Walks ParentSetCategory links upward until it finds a top set. It returns null for
            // null input or when the chain ends without one. Example: C under B under top set A
            // returns A.
            if (setCategory == null)
            {
                return null;
            }
            if (setCategory.IsTopSet)
            {
                return setCategory;
            }
            else
            {
                return GetTopSetCategory(setCategory.ParentSetCategory);
            }
        }

        #region Delegate
        /// <summary>
        /// Delegate of setcategory changing, to check if changes is saved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ActiveSetCategoryChangingEventHandler(object sender, ActiveSetCategoryChangingEventArgs e);

        #endregion
    }
}
