/*
 * View-model for a category of sets backed by an IRecSet. It holds the ObservableCollection of
 * child Set objects, the active set and a selected-sets collection. It acts as an ITreeNode whose
 * Parent chain is walked to find the enclosing Set or SetCategory. Validity, visibility,
 * emptiness, dirtiness and total count are read from the RecSet into nullable caches.
 * RaisePropertyChanged(operations) clears those caches, re-notifies them and can push the names of
 * visible fields to FieldVisibilityChanged subscribers. Assigning ActiveSet raises
 * ActiveSetChanging for existing sets, reparents the set, notifies and then raises
 * ActiveSetChanged unless that event is suppressed. Subclasses supply language-specific field
 * rules through the abstract members. Without a RecSet most flags fall back to fixed defaults.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using System.Diagnostics;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using Microsoft.Practices.Prism.Commands;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    [DebuggerDisplay("{UIName} {RecSet.FullName} {RecSet.Identifier} Parent<{ParentSet.Alias}> WeakTypeFildName<{WeakTypeFildName}> TotalNum<{UITotalNum}> ChildrenCount<{ChildrenCount}>")]
    public abstract class SetCategory : UIModelBase, ITreeNode
    {
        /// <summary>
        /// Children of this category; while TelePortMode is on, the Sets setter subscribes to its
        /// CollectionChanged.
        /// </summary>
        private ObservableCollection<Set> sets;
        private Set activeSet;
        private bool isTopSet;
        private bool isLock = false;

        /// <summary>
        /// Tri-state caches: null means not yet read from RecSet since the last CleanCacheData.
        /// </summary>
        protected bool? isValid;
        protected bool? visible;
        protected bool? isEmpty;
        protected bool? isDirty;
        protected int? uiTotalNum;

        /// <summary>
        /// Defaults to true; it decides whether assigning Sets hooks collection changes to
        /// UITotalNum notifications.
        /// </summary>
        public bool TelePortMode { get; set; } = true;
        public bool IsContextMenuDeleteActionEnabled { get; set; } = true;

        public delegate void ActiveSetChangingEventHandler(object sender, ActiveSetChangingEventArgs e);
        public event ActiveSetChangingEventHandler ActiveSetChanging;

        public delegate void ActiveSetChangedEventHandler(object sender, ActiveSetChangedEventArgs e);
        public event ActiveSetChangedEventHandler ActiveSetChanged;

        public delegate void FieldVisibilityChangedEventHandler(object sender, FieldVisibilityChangedEventArgs e);
        public event FieldVisibilityChangedEventHandler FieldVisibilityChanged;

        #region Functions for set specialized by language
        /// <summary>
        /// Language-specific field rules that subclasses must provide; RefreshFieldsVisibilty
        /// relies on IsFieldTiedOut.
        /// </summary>
        public abstract IList<PreloadFieldInfo> GetPreloadFieldNameList();
        public abstract bool IsFieldTiedOut(string fieldName, string setCategoryName = null);
        public abstract bool IsFieldAllowDisplay(string setCategoryName, string fieldName);
        public abstract List<string> GetChildFields(string fieldName, string setType);
        public abstract string GetFieldUiLabel(string fieldName, string setType);

        #endregion
        /// <summary>
        /// must be protected as its needed by the vertical sets
        /// </summary>
        protected SetCategory()
        {
        }
        protected SetCategory(IRecSet recSet)
        {
            this.RecSet = recSet;
            // Name stays null when no RecSet is given.
            this.Name = this.RecSet?.Name;
        }

        /// <summary>
        /// Destructor just call dispose
        /// </summary>
        ~SetCategory()
        {
            // The Dispose override releases references and unhooks events whatever the disposing
            // flag is.
            Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            #region Clean managed(.NET) resources
            selectedSets = null;
            if (sets != null)
            {
                // Unhook before dropping the reference so the collection no longer calls back into
                // this object.
                sets.CollectionChanged -= sets_CollectionChanged;
                sets = null;
            }
            activeSet = null;
            #endregion

            base.Dispose(disposing);
        }

        public void DisposeForCloseArchive()
        {
            // Disposes and releases the RecSet first, so every RecSet-backed getter afterwards
            // returns its no-RecSet default.
            this.RecSet?.Dispose();
            this.RecSet = null;
            this.Dispose(true);
        }

        #region Sets and active set
        /// <summary>
        /// Gets UI model memory repository for some special logic to build it
        /// </summary>
        public Action<SetCategory, ObservableCollection<Set>> SetsBuilder { private get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether prevent invoking active set changed event, true represents no invoking
        /// </summary>
        public bool PreventInvokeActiveSetChangedEvent { get; set; }

        /// <summary>
        /// Gets or sets the active set.
        /// If set an exist set to it, we do not call RecSet.ChangeActiveSet,
        /// if need to add new set, you need to call RecSet.ChangeActiveSet
        /// </summary>
        public virtual Set ActiveSet
        {
            get { return this.activeSet; }
            set
            {
                // Re-assigning the same set does nothing: no events and no notification.
                if (activeSet != value)
                {
                    var previousSet = this.activeSet;

                    ActiveSetChangingEventArgs ActiveSetChangingEventArgs = new ActiveSetChangingEventArgs() { NewSet = value };

                    // Changing is raised only for a non-null set that is not new; clearing the
                    // active set or switching to a new set skips it.
                    if (this.ActiveSetChanging != null && value != null && !value.IsNew)
                    {
                        ActiveSetChanging(this, ActiveSetChangingEventArgs);
                    }

                    // Remember this set as active set
                    this.activeSet = value;
                    if (this.activeSet != null)
                    {
                        // The active set is reparented to this category on every assignment.
                        this.activeSet.Parent = this;

                        // For MTR set, if there are contacts, need to expand MTR contact at the same time.
                        if (this.IsExpandEmbeddedSet)
                        {
                            // Expanding an embedded set also activates, in the parent category,
                            // the set three Parent steps above the new active set; that chain and
                            // ParentSetCategory must exist and the ancestor must be a Set, or this
                            // throws.
                            this.ParentSetCategory.ActiveSet = (Set)this.ActiveSet.Parent.Parent.Parent;
                        }
                    }

                    if (!IsLoading)
                    {
                        // A null SuppressNotification counts as not suppressed.
                        if (!this.SuppressNotification.GetValueOrDefault())
                        {  
                        RaisePropertyChanged("ActiveSet");
                    }
                    }

                    // ActiveSetChanged is built even while loading; only
                    // PreventInvokeActiveSetChangedEvent stops it.
                    ActiveSetChangedEventArgs activeSetChangedEventArgs = new ActiveSetChangedEventArgs(previousSet, value);
                    this.OnActiveSetChanged(this, activeSetChangedEventArgs);
                }
            }
        }

        protected virtual void OnActiveSetChanged(SetCategory sender, ActiveSetChangedEventArgs activeSetChangedEventArgs)
        {
            if (!this.PreventInvokeActiveSetChangedEvent && this.ActiveSetChanged != null)
            {
                this.ActiveSetChanged(sender, activeSetChangedEventArgs);
            }
        }

        /// <summary>
        /// Starts as an empty collection; Dispose sets it to null.
        /// </summary>
        private ObservableCollection<Set> selectedSets = new System.Collections.ObjectModel.ObservableCollection<Set>();

        public ObservableCollection<Set> SelectedSets
        {
            get { return selectedSets; }
            set
            {
                if (selectedSets != value)
                {
                    selectedSets = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("SelectedSets");
                    }
                }
            }
        }
        #endregion

        #region Visibility, ReadOnly, Valid, Dirty
        /// <summary>
        /// Gets a value indicating whether Empty
        /// </summary>
        public virtual bool IsEmpty
        {
            get
            {
                if (this.RecSet == null)
                {
                    return true;
                }

                // Empty means RecSet.TotalNum is 0, cached until CleanCacheData.
                if (!this.isEmpty.HasValue)
                {
                    this.isEmpty = this.RecSet.TotalNum == 0;
                }

                return this.isEmpty.Value;
            }
        }

        public virtual bool IsRoot
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this is a fake one used by GetWhiteListContextMenuItems
        /// </summary>
        public virtual bool IsFake
        {
            get { return false; }
        }

        public bool IsTopSet
        {
            get
            {
                return this.isTopSet;
            }

            set
            {
                if (this.isTopSet != value)
                {
                    this.isTopSet = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("IsTopSet");
                    }
                }
            }
        }

        public bool IsExpandEmbeddedSet { get; set; }

        /// <summary>
        /// Gets the total set num to display. When this property is updated, we have to re-count.
        /// </summary>
        public virtual int UITotalNum
        {
            get
            {
                // The RecSet count, cached, is preferred; without a RecSet the live Sets count is
                // used, and 0 when there are no sets either.
                if (this.RecSet != null)
                {
                    if (!this.uiTotalNum.HasValue)
                    {
                        this.uiTotalNum = this.RecSet.UITotalNum;
                    }

                    return this.uiTotalNum.Value;
                }
                else if (this.Sets != null)
                {
                    return this.Sets.Count;
                }
                else
                {
                    return 0;
                }      
            }
        }

        public bool IsLock
        {
            get
            {
                return this.isLock;
            }

            set
            {
                if (this.isLock != value)
                {
                    this.isLock = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("IsLock");
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets the RecSet object model
        /// </summary>
        public IRecSet RecSet { get; private set; }

        public IBLDocument BLDocument
        {
            get
            {
                return this.RecSet?.Document;
            }
        }

        private bool isDisplayAllowed = true;
        public bool IsDisplayAllowed
        {
            get
            {
                return this.isDisplayAllowed;
            }
            // No change notification is raised; Visible reflects the change only on its next read.
            set
            {
                if (this.isDisplayAllowed != value)
                {
                    this.isDisplayAllowed = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether Visible
        /// </summary>
        public bool Visible
        {
            get
            {
                if (!this.IsDisplayAllowed)
                {
                    return false;
                }

                if (this.RecSet != null)
                {
                    if (!this.visible.HasValue)
                    {
                        // A virtual RecSet is never visible even when UIVisible is true.
                        this.visible = this.RecSet.UIVisible && !this.RecSet.IsVirtual;
                    }

                    return this.visible.Value;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether Valid
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                if (this.RecSet == null)
                {
                    return true;
                }

                if (!this.isValid.HasValue)
                {
                    this.isValid = this.RecSet.UIValid;
                }

                return this.isValid.Value;
            }
        }

        private bool isEditable = true;
        /// <summary>
        /// Gets or sets a value indicating whether Editable
        /// </summary>
        public bool Editable
        {
            get
            {
                return this.isEditable;
            }

            set
            {
                if (this.isEditable != value)
                {
                    this.isEditable = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("Editable");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the sort is supported in the UI
        /// BL did not have sort APIs to get/set the indexes. So the default value is false
        /// </summary>
        public bool IsSortSupported { get; set; }

        /// <summary>
        /// Gets a value indicating whether IsShowingSetName
        /// </summary>
        public virtual bool IsShowingSetName
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether IsDirty
        /// </summary>
        public virtual bool IsDirty
        {
            get
            {
                if (this.RecSet == null)
                {
                    return false;
                }

                if (!this.isDirty.HasValue)
                {
                    // Reflects whether the whole document is dirty, not this category alone; the
                    // result is cached until CleanCacheData.
                    this.isDirty = this.RecSet.Document.IsDocumentDirty(false);
                }

                return this.isDirty.Value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether Shareable
        /// </summary>
        public virtual bool IsShareable
        {
            get { return false; }
        }

        #region Sets dynamic display

        public virtual int MaxCapacity
        {
            get
            {
                // Without a RecSet the capacity is unbounded (int.MaxValue) and the minimum is 0,
                // but both setters dereference RecSet and need one.
                return this.RecSet?.MaxNum ?? int.MaxValue;
            }

            set
            {
                if (value != this.RecSet.MaxNum)
                {
                    this.RecSet.MaxNum = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("MaxCapacity");
                    }
                }
            }
        }

        public int MinCapacity
        {
            get
            {
                return this.RecSet?.MinNum ?? 0;
            }

            set
            {
                if (value != this.RecSet.MinNum)
                {
                    this.RecSet.MinNum = value;
                    if (!this.IsLoading)
                    {
                        this.RaisePropertyChanged("MinCapacity");
                    }
                }
            }
        }
        #endregion

        #region Tree display
        /// <summary>
        /// Gets SetCategory Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets UiName from the Name property.
        /// Note: This is used to avoid the conflicts between the other properties's dynamic change.
        ///       Please check the IRecSet.Name
        /// </summary>
        public virtual string UIName
        {
            get
            {
                // A null or empty Name gives an empty label instead of a resource lookup.
                if (string.IsNullOrEmpty(this.Name))
                {
                    return string.Empty;
                }

                // The resource key is the Name prefixed with "ID_Set_", for example
                // "ID_Set_Contact" for a Name of "Contact".
                return PacResourceFactory.Instance().GetStringByResourceID("ID_Set_" + Name);
            }
        }

        /// <summary>
        /// Gets a value indicating whether vertical sets is read only
        /// for HCI and PCI (VerticalSCDM)
        /// </summary>
        public virtual bool SetsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the sets of SetCategory
        /// </summary>
        public virtual ObservableCollection<Set> Sets
        {
            get { return this.sets; }
            set
            {
                if (this.sets != value)
                {
                    // Only in TelePortMode is the old collection unhooked and the new one hooked;
                    // otherwise the collection is swapped without event wiring.
                    if (TelePortMode)
                    {
                        if (this.sets != null)
                        {
                            this.sets.CollectionChanged -= sets_CollectionChanged;
                        }

                        this.sets = value;

                        if (this.sets != null)
                        {
                            this.sets.CollectionChanged += sets_CollectionChanged;
                        }
                    }
                    else
                    {
                        this.sets = value;
                    }


                    // Raised even while loading, unlike the other setters in this class.
                    this.RaisePropertyChanged("Sets");
                }
            }
        }
        
        private void sets_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // With a RecSet, UITotalNum keeps returning its cached count until CleanCacheData
            // runs; without one it recounts Sets on the next read.
            this.RaisePropertyChanged("UITotalNum");
        }

        /// <summary>
        /// Gets Children of SetCategory
        /// </summary>
        public IList Children
        {
            get { return this.Sets; }
        }

        public int ChildrenCount
        {
            // Requires Sets to be non-null, whereas Children just passes a null collection
            // through.
            get { return Sets.Count; }
        }

        public ITreeNode Parent { get; set;}

        /// <summary>
        /// Gets a value indicating the parent set to track the contact category/trunking personality set
        /// </summary>
        public Set ParentSet
        {
            get
            {
                Set ret = null;
                // The walk starts at Parent, so it returns the nearest Set ancestor, or null at
                // the root.
                ITreeNode n = this.Parent;

                while (n != null)
                {
                    ret = n as Set;
                    if (ret != null)
                    {
                        break;
                    }

                    n = n.Parent;
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets the parent SetCategory object
        /// </summary>
        public SetCategory ParentSetCategory
        {
            get
            {
                SetCategory ret = null;
                // The walk starts at Parent, so this category is never returned for itself; null
                // means there is no enclosing category.
                ITreeNode n = this.Parent;

                while (n != null)
                {
                    ret = n as SetCategory;
                    if (ret != null)
                    {
                        break;
                    }

                    n = n.Parent;
                }

                return ret;
            }
        }
        #endregion

        /// <summary>
        /// Raise the UI refreshing notification
        /// </summary>
        public virtual void RaisePropertyChanged(RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.None)
        {
            // Unlike FieldBase there is no changeset check, so every call that is not skipped
            // clears the caches and notifies all five properties.
            if (refreshPropertiesOperations.SkipRefreshing())
            {
                return;
            }

            this.CleanCacheData();
            RaisePropertyChanged("IsValid");
            RaisePropertyChanged("Visible");
            RaisePropertyChanged("IsEmpty");
            RaisePropertyChanged("IsDirty");
            RaisePropertyChanged("UITotalNum");

            // Field visibility is recomputed only when the operations ask for it.
            if (refreshPropertiesOperations.RefreshVisibility())
            {
            this.RefreshFieldsVisibilty();
            }
        }

        /// <summary>
        /// Refresh the SetCategory object
        /// </summary>
        /// <param name="refreshSets">true if want to refresh all sets information also</param>
        public virtual void Refresh(bool refreshSets = false)
        {
        }

        public void Accept(UIVisitor v, object context)
        {
            // An invisible category skips itself and all of its sets; Sets must be non-null when
            // it is visible.
            if (this.Visible)
            {
                v.VisitSetCategory(this, context);
                foreach (Set s in this.Sets)
                {
                    s.Accept(v, context);
                }
            }
        }

        protected virtual void CleanCacheData()
        {
            this.isValid = null;
            this.visible = null;
            this.isEmpty = null;
            this.isDirty = null;
            this.uiTotalNum = null;
        }

        private void RefreshFieldsVisibilty()
        {
            // Skipped when nobody listens, or for a top set while the PAC identifier is
            // Unspecified.
            if (this.FieldVisibilityChanged == null || (this.IsTopSet && RuntimeInfo.PACIdentifier == PACIdentifier.Unspecified))
            {
                return;
            }
            List<string> visibleItems = new List<string>();

            var visibleSets = this.Sets.Where(s => s.IsVisible);
            foreach (Set set in visibleSets)
            {
                FieldCollection fields = set.Fields;

                if (fields != null)
                {
                    foreach (FieldBase field in fields)
                    {
                        // A field is reported only if it is visible in a visible set and the
                        // subclass does not treat it as tied out.
                        if (!IsFieldTiedOut(field.Name) && field.IsVisible)
                        {
                            visibleItems.Add(field.Name);
                        }
                    }
                }
            }

            // Names repeated across sets are reported once; two visible sets each with a visible
            // "Alias" field yield a single entry.
            visibleItems = visibleItems.Distinct().ToList();
            FieldVisibilityChangedEventArgs e = new FieldVisibilityChangedEventArgs() { VisibleItems = visibleItems };
            this.FieldVisibilityChanged(this, e);

        }

        public override string ToString()
        {
            // Returns the raw Name, which may be null.
            return Name;
        }

        public virtual Dictionary<string, DelegateCommand> GetWhiteListContextMenuItems()
        {
            // Base categories offer no extra menu commands; subclasses override to add entries
            // keyed by name.
            return new Dictionary<string, DelegateCommand>();
        }

        public virtual Dictionary<string, DelegateCommand<ObservableCollection<Set>>> GetWhiteListMenuItems()
        {
            return new Dictionary<string, DelegateCommand<ObservableCollection<Set>>>();
        }
    }
}
