/*
 * Wraps an object-model node as a UI field view-model and caches the field's editable, applicable,
 * valid, visible and MVO flags in nullable fields. Each cached flag is read from the field on
 * first access and cleared by CleanCacheData. NeedRefresh decides when the cache is stale: it
 * compares the document changeset with the one recorded at the last refresh, then falls back to
 * the field's ValueChanged flag. IsPasteable and the parameterised RaisePropertyChanged both clear
 * the cache and then mark the field refreshed. Copy, paste and CSV import each check copyability
 * or pasteability and then delegate to virtual Override hooks. Any change they report marks the
 * owning document modified.
 */
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels.Contexts.ConfigEditor.ImportExportCSV;
using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    [DebuggerDisplay("{Label} ({FullName}) {ValueForCompare} C{DocumentChangeset} NeedRefresh<{NeedRefresh}>")]
    public abstract class FieldBase : UIModelBase, IFieldEdit, ITreeNode
    {
        /// <summary>
        /// Local veto on editing: once set false, IsEditable returns false whatever the underlying
        /// field says.
        /// </summary>
        private bool isEditable = true;
        private bool isDisplayAllowed = true;
        /// <summary>
        /// The node cast to IField, so it is null when the node is null or not an IField; the Is*
        /// getters check it first and return fixed defaults instead of touching the Bl* caches.
        /// </summary>
        protected IField field = null;
        private string label = null;
        private INode node;
        /// <summary>
        /// Tri-state caches: null means the value has not been read from the field since the last
        /// CleanCacheData.
        /// </summary>
        protected bool? blEditable = null;
        private bool? blApplicable = null;
        private bool? blUIValid = null;
        protected bool? blVisible = null;
        private bool? blUseMVODefault = null;
        private bool? blIsMvoDynamic = null;
        /// <summary>
        /// Document changeset recorded when NeedRefresh was last assigned; it starts at 0, and
        /// DocumentChangeset also yields 0 without a document, so a field with no document is stale
        /// only through ValueChanged.
        /// </summary>
        private int _changesetWhenLastRefreshing = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldBase"/> class.
        /// </summary>
        /// <param name="node">The object model node of this field.</param>
        public FieldBase(INode node)
        {
            this.Node = node;
            this.field = node as IField;
            // Tests the backing field assigned through Node just above, so a null node leaves Name
            // null.
            if (this.node != null)
            {
                this.Name = node.Name;
            }
        }

        public static FieldBase Null
        {
            // Builds a new NullField on every read rather than returning a shared instance.
            get { return new NullField(); }
        }

        public bool IsSelfChangeOnly {get;set;}

        /// <summary>
        /// Gets a value indicating whether the field is applicable.
        /// </summary>
        public virtual bool IsApplicable { 
            get
            {
                if (this.field == null)
                {
                    return true;
                }

                return this.BlApplicable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is editable.
        /// </summary>
        public virtual bool IsEditable
        {
            get 
            {
                // A local false always wins; only when it is true does the field's cached
                // UIEditable decide.
                if(!this.isEditable)
                {
                    return this.isEditable;
                }

                if (this.field == null)
                {
                    return true;
                }
                return this.BlEditable;
            
            }
            set
            {
                // Only the local flag changes, so setting true cannot make a non-editable field
                // editable.
                if (value != this.isEditable)
                {
                    this.isEditable = value;
                    this.RaisePropertyChanged("IsEditable");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        public virtual bool IsValid {
            get
            {
                if (this.field == null)
                {
                    return true;
                }

                return this.BlUIValid;
            }
        }

        public bool IsDisplayAllowed
        {
            get
            {
                return this.isDisplayAllowed;
            }
            set
            {
                // No change notification is raised here; IsVisible reflects the new value only on
                // its next read.
                if (this.isDisplayAllowed != value)
                {
                    this.isDisplayAllowed = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is visible.
        /// </summary>
        public virtual bool IsVisible { 
            get
            {

                if (!this.IsDisplayAllowed)
                {
                    return false;
                }

                if (this.field == null)
                {
                    return true;
                }

                return this.BlVisible;//no need to caching
            }
        }

        public bool IsHiddenValue
        {
            get
            {
                return this.field != null && this.field.IsHiddenValue;
            }
        }

        /// <summary>
        /// Gets or sets this field's name.
        /// </summary>
        public string Name { get; set; }

        public string FullName
        {
            get
            {
                // Any exception from the node's FullName is swallowed and yields an empty string,
                // so this getter never throws.
                try
                {
                    return Node?.FullName ?? string.Empty;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }
        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                if (value != this.label)
                {
                    this.label = value;
                    // The label is still stored while loading; only the notification is held back.
                    if (!IsLoading)
                    {
                        this.RaisePropertyChanged("Label");
                    }
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether this field of setting is default or not.
        /// </summary>
        public bool UseMVODefault
        {
            get
            {
                if (this.field == null)
                {
                    return false;
                }

                return this.BlUseMVODefault;
            }
            set
            {
                // Compares against the field's live value, not the cache; DoModifyBlValue then
                // marks the document dirty, writes through BlUseMVODefault, and invokes
                // FieldValueChangedHandler.
                if(this.field != null && this.field.UseMVODefault != value)
                {
                    DoModifyBlValue(() =>
                    {
                        this.BlUseMVODefault = value;
                        if (!IsLoading)
                        {
                            RaisePropertyChanged("UseMVODefault");
                        }
                    });
                }
            }
        }

        public bool IsMVODynamic
        {
            get
            {
                if (this.field == null)
                {
                    return false;
                }

                return BlIsMvoDynamic;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance's value is visible
        /// <Remarks> if you want to show empty value, you should set a value to the field </Remarks>
        /// </summary>
        public bool IsValueVisible
        {
            get
            {
                // The value is always shown without a field or when the document reports
                // IsCurConfiguationWiMVO; otherwise it is hidden while the MVO default is in use.
                if (this.field == null ||
                    this.field.Document.IsCurConfiguationWiMVO)
                {
                    return true;
                }
                return !this.BlUseMVODefault;
            }
        }

        // Return some useful information of this field at runtime
        /// <summary>
        /// Gets or sets the Node
        /// </summary>
        public INode Node
        {
            get
            {
                return node;
            }
            set
            {
                if (value != node)
                {
                    this.node = value;
                }
            }
        }

        public virtual bool IsPasteable
        {
            get
            {
                // When stale, the cache is cleared and the result computed before NeedRefresh is
                // reset; that reset records the changeset and clears field.ValueChanged, so a
                // later RaisePropertyChanged() returns early until the next change.
                if (NeedRefresh)
                {
                    this.CleanCacheData();
                    var res = this.IsVisible && this.IsEditable;
                    this.NeedRefresh = false;
                    return res;
                }

                return this.IsVisible && this.IsEditable;
            }
        }

        public virtual bool IsCopyable
        {
            get
            {
                // Copying requires visibility and, when a field exists, that it is not
                // CopyProtected; editability is not needed.
                return this.IsVisible && (this.field == null || !this.field.CopyProtected);
            }
        }

        public bool TelePortMode { get; set; }

        public Action<FieldBase, bool> FieldValueChangedHandler { get; set; }

        /// <summary>
        /// Gets an object model field's value in a certain format which can be compared together
        /// </summary>
        public virtual string ValueForCompare
        {
            get
            {
                if (this.field == null)
                {
                    // Fields without an IField cannot produce a comparable value, so they compare
                    // as an empty string.
                    Console.WriteLine("Need to handle this type field for compare." + "Name = " + this.Name);
                    return string.Empty;
                }

                return this.field.StrValue();
            }
        }

        public bool IsCps2Only
        {
            get => this.field != null && this.field.IsCps2Only;
        }



        public XElement ToCopy()
        {
            // Returns null when not copyable; the mvo attribute is added only for MVO-dynamic
            // fields so PasteFrom can restore that flag.
            if (this.IsCopyable)
            {
                var result = this.ToCopyOverride();

                if (result != null && this.IsMVODynamic)
                {
                    // add an attribute to indicate the validation through this copied field
                    result.SetAttributeValue("mvo", this.UseMVODefault);
                }

                return result;
            }

            return null;
        }

        protected virtual XElement ToCopyOverride()
        {
            // Default copy format, for example <field name="Power">High</field>, where the text is
            // ValueForCompare.
            return new XElement("field", new XAttribute("name", Name), ValueForCompare);
        }

        /// <summary>
        /// Gets the children of FieldBase, field doesnt have any children
        /// </summary>
        public IList Children
        {
            // A field is always a leaf in the tree: null children, count 0 and no child type.
            get { return null; }
        }

        public int ChildrenCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets Type of the children.
        /// </summary>
        public Type ChildType
        {
            get { return null; }
        }

        /// <summary>
        /// Gets Type of the current item.
        /// </summary>
        public Type CurrentType
        {
            get { return null; }
        }

        public ITreeNode Parent { get; set;}
        #region Protected

        /// <summary>
        /// The Bl* getters dereference field without a null check; every public caller tests field
        /// == null first.
        /// </summary>
        protected virtual bool BlEditable
        {
            get
            {
                if (!blEditable.HasValue)
                {
                    blEditable = this.field.UIEditable;
                }
                return blEditable.Value;
            }
        }

        protected bool BlApplicable
        {
            get {

                if (!blApplicable.HasValue)
                {
                    blApplicable = this.field.Applicable;
                }
                return blApplicable.Value;
            }
        }

        protected bool BlUIValid
        {
            get
            {
                if (!blUIValid.HasValue)
                {
                    blUIValid = this.field.UIValid;
                }
                return blUIValid.Value;
            }
        }

        protected virtual bool BlVisible
        {
            get
            {
                if (!blVisible.HasValue)
                {
                    blVisible = this.field.UIVisible;
                }
                return blVisible.Value;
            }
        }

        protected bool BlUseMVODefault
        {
            get
            {
                if (!blUseMVODefault.HasValue)
                {
                    blUseMVODefault = this.field.UseMVODefault;
                }
                return blUseMVODefault.Value;
            }
            set
            {
                // Clearing the cache before writing makes the next read fetch the value the field
                // actually stored.
                blUseMVODefault = null;
                this.field.UseMVODefault = value;
            }
        }

        protected bool BlIsMvoDynamic
        {
            get
            {
                if (!blIsMvoDynamic.HasValue)
                {
                    blIsMvoDynamic = this.field.IsMVODynamic;
                }
                return blIsMvoDynamic.Value;
            }
        }


        #endregion
        protected int DocumentChangeset
        {
            get
            {
                // Falls back to 0 when there is no node or document.
                return node?.Document?.Changeset ?? 0;
            }
        }

        public override bool NeedRefresh 
        {
            get
            {
                // Example: refreshed at changeset 5, document now at 6 gives true; when they
                // match, the field's ValueChanged flag decides.
                if (this.DocumentChangeset != this._changesetWhenLastRefreshing)
                    return true;
                
                return this.field?.ValueChanged ?? false;
            }
            protected set
            {
                // Always records the current changeset whatever the value; the value itself only
                // reaches field.ValueChanged, so assigning true at an unchanged changeset still
                // reports stale.
                this._changesetWhenLastRefreshing = this.DocumentChangeset;
                if (this.field != null)
                {
                    this.field.ValueChanged = value;
                }
            }
        }

        /// <summary>
        /// Used to accept a visitor for editor enter.
        /// </summary>
        /// <param name="v">The visitor object.</param>
        /// <param name="context">The visitor context.</param>
        public virtual void Accept(UIVisitor v, object context)
        {
            v.VisitField(this, context);
        }

        /// <summary>
        /// Refreshes the other UI properties manually.
        /// Pay attention that: some property like "Value" should not be added here.
        /// </summary>
        public virtual void RaisePropertyChanged(RefreshProperties.RefreshPropertiesOperations refreshPropertiesOperations = RefreshProperties.RefreshPropertiesOperations.None)
        {
            //there is no need to refresh the UI if the changeSet has not been changed since last refreshing 
            if (!NeedRefresh)
                return;
            // Skipped entirely when nothing changed; otherwise the cache is cleared so every
            // notified property re-reads the field.
            CleanCacheData(); // clean cache data to force refresh the cache

            // Set before the notifications go out and left true afterwards; this class never
            // resets it.
            IsSelfChangeOnly = true;
            this.RaisePropertyChanged("IsApplicable");
            this.RaisePropertyChanged("IsEditable");
            this.RaisePropertyChanged("IsValid");
            this.RaisePropertyChanged("IsValueVisible");
            this.RaisePropertyChanged("UseMVODefault");
            this.RaisePropertyChanged("IsVisible");
            // Records the current changeset so repeated calls without a document change are
            // no-ops.
            NeedRefresh = false;
        }

        public PasteResult PasteFrom(XElement xmlElement, UIModels.CopyPaste.PasteSetContext pasteSetContext)
        {
            if (!this.IsPasteable)
            {
                return PasteResult.Unchanged;
            }

            bool mvoChanged = false;

            // The mvo flag is applied before the value because it decides below whether a value
            // paste happens at all.
            if (this.IsMVODynamic)
            {
                // paste the attribute first
                var attr = xmlElement.Attribute("mvo");
                if (attr != null)
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case and throws
                    // FormatException for other text.
                    var useDefault = Convert.ToBoolean(attr.Value);
                    if (useDefault != this.UseMVODefault)
                    {
                        this.UseMVODefault = useDefault;
                        mvoChanged = true;
                    }
                }
            }

            // While the MVO default is in use the value is not pasted. Example: mvo="true" on a
            // field currently false sets the flag and returns Changed without reading the
            // element's value.
            if (this.UseMVODefault)
            {
                return mvoChanged ? PasteResult.Changed : PasteResult.Unchanged;
            }

            PasteResult innerRes = this.PasteFromOverride(xmlElement, pasteSetContext);
            // An MVO change forces Changed even when the override reported Unchanged.
            PasteResult res = mvoChanged ? PasteResult.Changed : innerRes;

            if (res == PasteResult.Changed)
            {
                this.SetDirtyFlag();
            }

            return res;
        }

        public PasteResult ImportFrom(CsvField csvField, ImportCSVToSetContext importCSVToSetContext)
        {
            // Import uses the same pasteability gate but carries no MVO attribute handling.
            if (!this.IsPasteable)
            {
                return PasteResult.Unchanged;
            }

            PasteResult res = this.ImportFromOverride(csvField, importCSVToSetContext);

            if (res == PasteResult.Changed)
            {
                this.SetDirtyFlag();
            }

            return res;
        }

        protected virtual PasteResult PasteFromOverride(XElement xmlElement, PasteSetContext pasteSetContext)
        {
            // Base fields accept no pasted value; subclasses override to parse the element.
            return PasteResult.Unchanged;
        }
        /// <summary>
        /// Get the field value from CSV field value string and replace the old field value.
        /// </summary>
        /// <param name="csvField">The CSV field value.</param>
        /// <param name="importCSVToSetContext">The import CSV to set the context.</param>
        protected virtual PasteResult ImportFromOverride(CsvField csvField, ImportCSVToSetContext importCSVToSetContext)
        {
            // Base fields accept no CSV value; subclasses override to parse it.
            return PasteResult.Unchanged;
        }

        /// <summary>
        /// Clears all six caches so each Bl* getter re-reads the field on next access.
        /// </summary>
        protected virtual void CleanCacheData()
        {
            this.blEditable = null;
            this.blApplicable = null;
            this.blUIValid = null;
            this.blVisible = null;
            this.blUseMVODefault = null;
            this.blIsMvoDynamic = null;
        }

        protected void DoModifyBlValue(System.Action action, bool forceRefreshing = false)
        {
            // The document is marked modified before the change runs, and the handler is notified
            // only after it.
            this.SetDirtyFlag();

            action.Invoke();

            this.OnFieldValueChanged(forceRefreshing);
        }

        protected void OnFieldValueChanged(bool forceRefreshing)
        {
            if (this.FieldValueChangedHandler != null)
            {
                this.FieldValueChangedHandler(this, forceRefreshing);
            }
        }

        private void SetDirtyFlag()
        {
            // Does nothing when there is no node or document.
            this.Node?.Document?.SetModifyFlag();
        }
    }
}
