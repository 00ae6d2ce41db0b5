/*
 * Wraps a RecordSummary entity as a tree node for one record, and keeps its name, comments and
 * date in step with an attached business-layer record (BLRecord) whenever that record is present.
 * The field collection is built lazily by injected builder delegates, and paste, CSV import,
 * copy-to-XML and visitor calls are handed on to those fields. Invalid and warning results for a
 * set nested under a non-top SetCategory are stored on its top set, which is found by walking
 * Parent links. Validity, visibility, position, name and comments are cached in nullable fields;
 * CleanCacheData clears them before RaisePropertyChanged announces the properties again. Most
 * setters raise change notifications only when the value actually changes and IsLoading is false.
 */
using BL.Core.Interface;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Xml.Linq;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The debugger evaluates these getters, so showing a Set can have side effects: it can write
    /// the record's name into the summary and fill the position cache.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{SetType} {Name} {Alias} #{Position} C{DocumentChangeset}")]
    public class Set : EntityWrapper<RecordSummary>, ITreeNode, ISetEdit
    {
        #region Private properties
        private string _activeFieldName;
        private string _configurationCountError;
        /// <summary>
        /// Stays null until the Fields getter runs FieldsBuilder. Dispose and ClearFields reset it
        /// to null, so the next read builds the collection again.
        /// </summary>
        private FieldCollection _fields = null;
        private FieldCollection _preLoadFields = null;
        private bool _isEditable = true;
        private bool _isValid = true;
        private readonly bool _isNeedUpdateInvalids;
        private string _nameError;
        /// <summary>
        /// These four stores are only used when this set is the top set; nested sets reach their
        /// top set's stores through Invalids, InvalidNodesDictionary, UnloadNodesDictionary and
        /// Warnings.
        /// </summary>
        private readonly ObservableCollectionFast<InvalidResultItem> _invalidCollection;
        private readonly IDictionary<INode, InvalidResultItem> _invalidItemsDic;
        private readonly IDictionary<string, InvalidResultItem> _unloadItemsDic;
        private readonly ObservableCollectionFast<WarningResultItem> _warningsCollection;
        private bool _isSelected;
        private Bitmap _typeIcon;
        private IRecord _blRecord;
        #endregion  Private properties

        /// <summary>
        /// A null summary is replaced by an empty RecordSummary, so EfSetSummary is not null when
        /// the set comes from this constructor. The result stores are created here because their
        /// fields are readonly.
        /// </summary>
        public Set(RecordSummary efSetSummary) : base(efSetSummary ?? new RecordSummary())
        {
            TelePortMode = true;
            _invalidCollection = new ObservableCollectionFast<InvalidResultItem>();
            _invalidItemsDic = new Dictionary<INode, InvalidResultItem>();
            _unloadItemsDic = new Dictionary<string, InvalidResultItem>();
            _warningsCollection = new ObservableCollectionFast<WarningResultItem>();
        }

        /// <summary>
        /// The finalizer calls Dispose(false), which drops the field collection and then defers to
        /// the base class.
        /// </summary>
        ~Set()
        {
            Dispose(false);
        }

        #region Overrides of EntityWrapper<RecordSummary>
        protected override void Dispose(bool disposing)
        {
            _fields = null;
            base.Dispose(disposing);
        }
        #endregion

        #region Functions related to prefixed property or derived or unrelated to composible entities

        /// <summary>
        /// Called with this set on the first read of Fields, and again by ReloadField. It must be
        /// assigned before any member that enumerates Fields.
        /// </summary>
        public Func<Set, FieldCollection> FieldsBuilder { get; set; }
        /// <summary>
        /// Only its setter is public; other code can learn whether it was assigned through
        /// IsSetPreloadFieldsBuilder.
        /// </summary>
        public Func<Set, FieldCollection> PreloadFieldsBuilder { private get; set; }

        public bool TelePortMode { get; set; }

        /// <summary>
        /// An empty or null UUID gives null. A UUID string that is not a valid GUID makes the Guid
        /// constructor throw. Setting null stores the empty string that Nullable ToString returns,
        /// so the getter then returns null again.
        /// </summary>
        public override Guid? ID
        {
            get
            {
                if (String.IsNullOrEmpty(EfSetSummary.UUID))
                    return null;
                return new Guid(EfSetSummary.UUID);
            }
            set { EfSetSummary.UUID = value.ToString(); }
        }

        #region Properties derived

        #region Properties derived - non-overridable

        public virtual int? ConfigurationCount
        {
            get { return EfSetSummary.ReferedCount; }
        }

        public string ConfigurationCountError
        {
            get { return _configurationCountError; }
            set
            {
                if (value != _configurationCountError)
                {
                    _configurationCountError = value;
                    if (!IsLoading) RaisePropertyChanged("ConfigurationCountError");
                }
            }
        }

        /// <summary>
        /// Set builds fields from BLXxxxField in this setter, caller does not need to
        /// create fields manually.
        /// </summary>
        public virtual FieldCollection Fields
        {
            private set
            {
                _fields = value;
                if (!IsLoading) RaisePropertyChanged("Fields");
            }
            // Lazy build: the first read with a builder caches its result. Without a builder the
            // getter returns null and caches nothing, so each later read tries the builder again.
            get
            {
                if (_fields == null)
                {
                    if (FieldsBuilder != null)
                    {
                        _fields = FieldsBuilder(this);
                    }
                    else
                    {
                        // No preparer, need to call compose later
                        _fields = null;
                    }
                }
                return _fields;
            }
        }
        #endregion

        #region Properties derived - overridable
        #endregion

        /// <summary>
        /// Walks the clipboard's child elements and pastes each recognised one into the field with
        /// the same name (ordinal match). It returns Changed if at least one field reports Changed.
        /// For example, with one unknown tag, one unmatched name and one changed field, it reports
        /// two statuses and returns Changed.
        /// </summary>
        public PasteResult PasteFrom(PasteSetContext pasteSetContext)
        {

            int changedFieldCount = 0;

            PasteContext pasteContext = pasteSetContext.PasteContext;
            foreach (XElement xmlField in pasteSetContext.Clipboard.Elements())
            {
                string fieldName;
                switch (xmlField.Name.ToString())
                {
                    case "set":
                    case "field":
                    case "collection":
                    case "multifield":
                        // A missing name attribute gives a null field name; that name is then
                        // passed to the ignore check and the lookup as it is.
                        fieldName = xmlField.Attribute("name")?.Value;
                        if (pasteContext.IgnoredFields != null && pasteContext.IgnoredFields.Contains(fieldName))
                            continue;

                        // This runs before the field lookup, so the new-set context records the
                        // name and value even when this set has no such field.
                        GenerateFieldInNewSetContext(pasteSetContext, fieldName, xmlField.Value);
                        FieldBase field = Fields.FirstOrDefault(fld => fld.Name.Equals(fieldName, StringComparison.Ordinal));
                        if (field == null)
                            pasteContext.Statuses.FieldNotFound(this, fieldName);
                        else if (field.PasteFrom(xmlField, pasteSetContext) == PasteResult.Changed)
                            changedFieldCount++;

                        break;
                    // An unexpected element name is reported but does not stop the loop; the
                    // remaining elements are still pasted.
                    default:
                        pasteContext.Statuses.InvalidXmlNodeName(this, xmlField.Name.ToString());
                        break;
                }
            }
            return changedFieldCount > 0 ? PasteResult.Changed : PasteResult.Unchanged;
        }

        /// <summary>
        /// Generate the default new fields during the paste, generating only nonexisting field instances.
        /// </summary>
        /// <param name="pasteSetContext"></param>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        private static void GenerateFieldInNewSetContext(PasteSetContext pasteSetContext, string fieldName, string fieldValue)
        {
            // The first value recorded for a name is kept, so a later element with the same name
            // does not overwrite it.
            FieldInNewSetContext field = pasteSetContext.GetFieldInNewSetContext(fieldName);
            if (field == null)
            {
                field = new FieldInNewSetContext { FieldName = fieldName, NewValue = fieldValue };
                pasteSetContext.AddFieldInNewSetContext(field);
            }
        }

        /// <summary>
        /// Imports one CSV row into fields matched by ordinal name and returns Changed when any
        /// field changed. Top-level columns with an empty value are skipped, but sub-fields are
        /// passed on even when empty.
        /// </summary>
        public PasteResult ImportCSVFrom(Contexts.ConfigEditor.ImportExportCSV.ImportCSVToSetContext importCSVToSetContext)
        {
            int changedFieldCount = 0;

            foreach (CsvField csvField in importCSVToSetContext.CurrentCsvField.Fields)
            {
                if (!csvField.IsSubField && string.IsNullOrEmpty(csvField.Value))
                    continue;
                FieldBase field = Fields.FirstOrDefault(fld => fld.Name.Equals(csvField.Name, StringComparison.Ordinal));
                if (field == null)
                    importCSVToSetContext.ImportStatusContext.Statuses.ImportFieldNotFound(this, csvField.Name);
                else if (field.ImportFrom(csvField, importCSVToSetContext) == PasteResult.Changed)
                    changedFieldCount++;
            }
            return changedFieldCount > 0 ? PasteResult.Changed : PasteResult.Unchanged;
        }

        /// <summary>
        /// Touches only fields that were already built; it never calls FieldsBuilder.
        /// </summary>
        public virtual void RefreshAllFields()
        {
            if (_fields != null)
            {
                foreach (FieldBase fields in _fields)
                {
                    fields.RaisePropertyChanged();
                }
            }
        }

        public FieldCollection PreloadFields
        {
            private set
            {
                _preLoadFields = value;
                if (!IsLoading) RaisePropertyChanged("PreloadFields");
            }
            get
            {
                // Same lazy pattern as Fields: a null builder returns null and leaves the cache
                // empty, so a later read tries again.
                if (_preLoadFields == null)
                {
                    if (PreloadFieldsBuilder != null)
                    {
                        _preLoadFields = PreloadFieldsBuilder(this);
                    }
                    else
                    {
                        _preLoadFields = null;
                    }
                }
                return _preLoadFields;
            }
        }

        public bool IsSetPreloadFieldsBuilder
        {
            get { return PreloadFieldsBuilder != null; }
        }
       
        public virtual bool IsDirty
        {
            get
            {
                // A set with no attached record is never dirty; otherwise the record's document
                // decides.
                if (BLRecord == null)
                    return false;
                return BLRecord.Document.IsDocumentDirty(false);
            }
        }

        /// <summary>
        /// Set when activiting a field. We may use this to locate which field should
        /// be focused after a user action on the configuration's wideview.
        /// </summary>
        public string ActiveFieldName
        {
            get { return _activeFieldName; }
            set
            {
                if (value != _activeFieldName)
                {
                    _activeFieldName = value;
                    if (!IsLoading) RaisePropertyChanged("ActiveFieldName");
                }
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (value != _isSelected)
                {
                    _isSelected = value;
                    if (!IsLoading) RaisePropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Caches BLRecord.UIValid until CleanCacheData clears it.
        /// </summary>
        protected bool? isValid;

        public virtual bool IsValid
        {
            // With a record attached, the getter reads UIValid once and then serves the cached
            // value; the setter changes only _isValid, which the getter returns only when there is
            // no record.
            get { return BLRecord != null ? (isValid ?? (isValid = BLRecord.UIValid)).Value : _isValid; }
            set
            {
                if (value != _isValid)
                {
                    _isValid = value;
                    if (!IsLoading) RaisePropertyChanged("IsValid");
                }
            }
        }

        protected bool? isVisible;

        public virtual bool IsVisible
        {
            // Without a record the set counts as visible; with one, UIVisible is read once and
            // cached in isVisible.
            get { return BLRecord != null ? (isVisible ?? (isVisible = BLRecord.UIVisible)).Value : true; }
        }

        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                if (value != _isEditable)
                {
                    _isEditable = value;
                    if (!IsLoading) RaisePropertyChanged("IsEditable");
                }
            }
        }

        public Bitmap TypeIcon
        {
            get { return _typeIcon; }
            set
            {
                if (value != _typeIcon)
                {
                    _typeIcon = value;
                    if (!IsLoading) RaisePropertyChanged("TypeIcon");
                }
            }
        }

        #endregion


        #region Properties common

        #region Properties common to change in DB
        protected string name;
        public virtual string Name
        {
            get
            {
                // Try and find the set name information in the rsd3 and update the info
                if (BLRecord != null)
                {
                    // The cache is refilled whenever it is empty, so a record whose name is empty
                    // is read again on every access. Each read also copies the cached name into
                    // the summary.
                    if (string.IsNullOrEmpty(name))
                        name = BLRecord["SetName"].StrValue();
                    EfSetSummary.SetName = name;
                }
                return EfSetSummary.SetName;
            }
            set
            {
                // The document is flagged as modified before the record field is written, and only
                // when the value differs. The summary is then compared on its own, so both copies
                // end up holding the value.
                if (BLRecord != null)
                {
                    // The cast throws if the record's SetName field is not an IStrField.
                    var @field = (IStrField)BLRecord["SetName"];
                    if (@field.StrValue() != value)
                    {
                        @field.Document.SetModifyFlag();
                        @field.Value = value;
                    }
                }
                if (value != EfSetSummary.SetName)
                {
                    EfSetSummary.SetName = value;
                    if (!IsLoading) RaisePropertyChanged("Name");
                }
            }
        }

        protected string comments;
        public override string Comments
        {
            get
            {
                // Try and find the set comments information in the rsd3 and update the info
                if (BLRecord != null)
                {
                    // Same caching as Name: an empty cache is refilled from the record's Comments
                    // field, then copied into the summary on each read.
                    if (string.IsNullOrEmpty(comments))
                        comments = BLRecord["Comments"].StrValue();
                    EfSetSummary.Comments = comments;
                }
                return EfSetSummary.Comments;
            }
            set
            {
                if (BLRecord != null)
                {
                    // As in Name, the document's modify flag is set only when the record's text
                    // differs from the incoming value.
                    var @field = (IStrField)BLRecord["Comments"];
                    if (@field.StrValue() != value)
                    {
                        @field.Document.SetModifyFlag();
                        @field.Value = value;
                    }
                }
                if (value != EfSetSummary.Comments)
                {
                    EfSetSummary.Comments = value;
                    if (!IsLoading) RaisePropertyChanged("Comments");
                }
            }
        }

        public virtual string Date
        {
            get
            {


                // With a record attached, the date is parsed again on every read using the
                // invariant culture. Text that cannot be parsed becomes MinValue, which the next
                // check turns into an empty string.
                if (BLRecord != null)
                {
                    string strBLRecordDate = BLRecord["LastModifiedDate"].StrValue();
                    DateTime blRecordDate;
                    if (DateTime.TryParse(strBLRecordDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out blRecordDate))
                        EfSetSummary.LastModifiedDate = blRecordDate;
                    else
                        EfSetSummary.LastModifiedDate = DateTime.MinValue;
                }
                

                if (EfSetSummary.LastModifiedDate == DateTime.MinValue)
                    return string.Empty;

                // A null result from the conversion also gives an empty string rather than an
                // exception.
                var convTime = Utility.ServerDateTimeToUI(EfSetSummary.LastModifiedDate);
                return convTime?.ToString(CultureInfo.InvariantCulture) ?? string.Empty;
            }
            set
            {
                if (BLRecord != null)
                {
                    //Force Update the BLRecord with the incoming rsd date.
                    IStrField @field = BLRecord["LastModifiedDate"] as IStrField;
                    // The raw string goes into the record without parsing, so the record can hold
                    // text the getter later reads as MinValue.
                    @field.Value = value;
                }
                DateTime res;
                // This parse uses the current culture, unlike the getter's invariant-culture
                // parse. The summary and the notification change only when parsing succeeds and
                // the date differs.
                if ( DateTime.TryParse(value, out res) && res != EfSetSummary.LastModifiedDate)
                {
                    EfSetSummary.LastModifiedDate = res;
                    if (!IsLoading) RaisePropertyChanged("Date");
                }
            }
        }

        public string SetType
        {
            get
            {
                return EfSetSummary.RecordType;
            }
            // Unlike the other setters, this one raises no change notification, so bindings to
            // SetType or UISetType are not refreshed by it.
            set
            {
                if (value != EfSetSummary.RecordType)
                {
                    EfSetSummary.RecordType = value;
                }
            }
        }

        public void ReloadField(Set selectedSet)
        {
            // Works on the set passed in, not on this instance. It goes through the private Fields
            // setter, which raises "Fields" unless loading, and it needs that set's FieldsBuilder
            // to be non-null.
            selectedSet.Fields = selectedSet.FieldsBuilder.Invoke(selectedSet);
        }

        public string UISetType
        {
            get
            {
                // The resource key is "ID_Set_" followed by the type, e.g. type "Zone" looks up
                // "ID_Set_Zone"; no type gives an empty string.
                return string.IsNullOrEmpty(SetType) ? string.Empty : PacResourceFactory.Instance().GetStringByResourceID("ID_Set_" + SetType, null);
            }
        }

        #endregion
        #endregion
        #region Properties not in DB
        public string NameError
        {
            get { return _nameError; }
            set
            {
                if (value != _nameError)
                {
                    _nameError = value;
                    if (!IsLoading) RaisePropertyChanged("NameError");
                }
            }
        }

        public IRecord BLRecord
        {
            get { return _blRecord; }
            // Replacing the record does not clear the cached name, comments, position, validity or
            // visibility; CleanCacheData does that.
            set
            {
                if (value != _blRecord)
                {
                    _blRecord = value;
                    if (!IsLoading) RaisePropertyChanged("BLRecord");
                }
            }
        }

        public byte[] Timestamp
        {
            get { return EfSetSummary.Timestamp; }
            set { EfSetSummary.Timestamp = value; }
        }
        #endregion
        #endregion

        #region Interface implementation
        #region Interface ISetEdit
        public ICollectionView Invalids
        {
            get
            {
                // A set under a non-top SetCategory returns its top set's view. Otherwise it
                // returns the default view of its own collection, which CollectionViewSource
                // reuses for the same collection.
                var setCat = Parent as SetCategory;
                if (setCat != null && !setCat.IsTopSet)
                    return GetTopSet(setCat).Invalids;
                else
                    return CollectionViewSource.GetDefaultView(_invalidCollection);
            }
        }

        /// <summary>
        /// key is document node invalid instance
        /// value is the invalid result item
        /// </summary>
        public IDictionary<INode, InvalidResultItem> InvalidNodesDictionary
        {
            get
            {
                var setCat = Parent as SetCategory;
                if (setCat != null && !setCat.IsTopSet)
                    return GetTopSet(setCat).InvalidNodesDictionary;
                else
                    return _invalidItemsDic;
            }
        }

        /// <summary>
        /// key is xpath of invalid node instance
        /// value is the invalid result item
        /// </summary>
        public IDictionary<string, InvalidResultItem> UnloadNodesDictionary
        {
            get
            {
                var setCat = Parent as SetCategory;
                if (setCat != null && !setCat.IsTopSet)
                    return GetTopSet(setCat).UnloadNodesDictionary;
                else
                    return _unloadItemsDic;
            }
        }

        public ICollectionView Warnings
        {
            get
            {
                var setCat = Parent as SetCategory;
                if (setCat != null && !setCat.IsTopSet)
                    return GetTopSet(setCat).Warnings;
                else
                    return CollectionViewSource.GetDefaultView(_warningsCollection);
            }
        }

        /// <summary>
        /// Climbs Parent links. A Configuration or a top SetCategory yields null; a SetCategory
        /// defers to its parent; a Set whose parent is a top category or null is the answer; a
        /// FieldBase defers to its parent. Example: A under a top category, C a non-top category
        /// under A, B under C; B's Invalids calls GetTopSet(C), then GetTopSet(A), which returns A.
        /// </summary>
        private Set GetTopSet(ITreeNode uiNode)
        {
            Set parentSet = null;
            if (uiNode is Configuration || (uiNode is SetCategory && (uiNode as SetCategory).IsTopSet))
                return parentSet;

            if (uiNode is SetCategory)
            {
                parentSet = GetTopSet(uiNode.Parent);
            }
            else if (uiNode is Set)
            {
                if ((uiNode.Parent is SetCategory && (uiNode.Parent as SetCategory).IsTopSet) || uiNode.Parent == null)
                    parentSet = uiNode as Set;
                else
                    parentSet = GetTopSet(uiNode.Parent);
            }
            else if (uiNode is FieldBase)
                parentSet = GetTopSet(uiNode.Parent);

            return parentSet;
        }

        /// <summary>
        /// Caches the record number; ResetSetPosition and CleanCacheData clear it.
        /// </summary>
        private int? _position;
        public void ResetSetPosition()
        {
            _position = null;
        }
        #endregion

        #region Interface ITreeNode
        private const string IsEditablePropertyName = "IsEditable";

        public virtual int Position
        {
            get
            {
                // The first read with a record caches RecNum. Without a record, null is stored and
                // 0 is returned, so a later read tries the record again.
                return _position ?? (_position = BLRecord?.RecNum) ?? 0;
            }
        }

        public IList Children
        {
            // Builds a new list on every call, so changes to the returned list do not touch
            // Fields.
            get { return Fields.ToList(); }
        }

        public int ChildrenCount
        {
            get { return Fields.Count; }
        }

        public bool IsNew
        {
            get
            {
                // True only when a record is attached and it was created as new.
                return BLRecord != null && BLRecord.CreateRel == CreateRelationship.New;
            }
        }

        public bool IsNeedUpdateInvalids
        {
            get
            {
                return _isNeedUpdateInvalids;
            }
            // The setter stores nothing. A value different from the readonly field only raises the
            // notification, and the getter keeps returning the field.
            set
            {
                if (value != _isNeedUpdateInvalids && !IsLoading)
                {
                    RaisePropertyChanged("IsNeedUpdateInvalids");
                }
            }
        }

        public virtual bool IsRoot { get { return false; } }

        public virtual string Alias
        {
            get { return Name; }
        }

        /// <summary>
        /// Read by the Invalids, InvalidNodesDictionary, UnloadNodesDictionary and Warnings getters
        /// to decide whether results belong to this set or to its top set.
        /// </summary>
        public ITreeNode Parent { get; set; }
        #endregion
        #endregion

        #region Private accessors
        protected RecordSummary EfSetSummary { get { return Entity; } }

        /// <summary>
        /// Gives 0 when there is no record or document; it appears only in the debugger display.
        /// </summary>
        protected int DocumentChangeset
        {
            get
            {
                if(BLRecord?.Document != null)
                    return BLRecord.Document.Changeset;
                return 0;
            }
        }
        #endregion

        #region Validator implementation
        /// <summary>
        /// Only ConfigurationCount and Name are checked, each against its error property through
        /// the base Validate; when validation fails, the base Error text is returned. Every other
        /// property name gives an empty string.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                switch(propertyName) // errors instantiated within Init should be checked against here
                {
                    case "ConfigurationCount":  if (!Validate(ConfigurationCountError)) return Error;  break;
                    case "Name":  if (!Validate(NameError)) return Error;  break;
                    default: return string.Empty;
                }
                return string.Empty; ;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Passes the visitor to each field in collection order; the set itself is not visited.
        /// </summary>
        public void Accept(UIVisitor v, object context)
        {
            foreach (FieldBase field in Fields)
            {
                field.Accept(v, context);
            }
        }
        #endregion

        #region Implementation of IUIModel
        public override void CleanErrors()
        {
            base.CleanErrors();
            // Clears this set's own error texts as well as those the base class clears.
            ConfigurationCountError = string.Empty;
            NameError = string.Empty;
        }

        /// <summary>
        /// The source must be a Set. Its entity replaces this one first, then its public properties
        /// except Validator are copied while Validator is null and restored afterwards. A change
        /// notification is raised for each property name returned.
        /// </summary>
        public override void CopyFrom(UIModelBase source)
        {
            Set oSource = source as Set;

            Entity = oSource.ToEntity();

            // backup the validator
            IUIModelValidate oOldValidator = Validator;
            // set the validator to null
            Validator = null;
            Utility.CopyObjectPublicProperties(source, this, "Validator");
            // turn it back on
            Validator = oOldValidator;
            var ignoreProperties = Utility.GetObjectPublicProperties(source, "Validator");
            foreach (var ignorePropNote in ignoreProperties)
            {
                RaisePropertyChanged(ignorePropNote);
            }
        }
        #endregion


        #region Codes from UIModelBase

        #region Functions related to prefixed property or derived or unrelated to composible entities

        #region Overriding fields
        public virtual void ClearFields()
        {
            // No notification is raised; the next read of Fields calls FieldsBuilder again.
            _fields = null;
        }
        #endregion

        public virtual void RaisePropertyChanged(RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.None)
        {

            // When the operations say to skip, nothing is raised and the caches stay as they are.
            if (refreshPropertiesOperations.SkipRefreshing())
            {
                return;
            }

            // The caches are cleared first so the getters behind the notifications below read
            // fresh values from the record. Fields is not among the properties raised.
            CleanCacheData();

            #region Properties common always raised

            RaisePropertyChanged(IsEditablePropertyName);
            RaisePropertyChanged("IsValid"); 
            RaisePropertyChanged("IsDirty");
            RaisePropertyChanged("Alias");
            RaisePropertyChanged("Position");
            RaisePropertyChanged("Name");
            RaisePropertyChanged("Date");
            RaisePropertyChanged("Comments");
            #endregion
            // IsVisible is announced only when the operations ask for it, although its cache was
            // cleared above in every case.
            if (refreshPropertiesOperations.RefreshVisibility())
            {
                RaisePropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// clean the cached data
        /// </summary>
        protected virtual void CleanCacheData()
        {
            // Clearing these makes the next reads of IsValid, IsVisible, Position, Name and
            // Comments go back to BLRecord.
            isValid = null;
            isVisible = null;
            _position = null;
            name = null;
            comments = null;
        }
        #endregion

        #region Functions related to composible entities
        #region Overriding fields
        #endregion

        public override String ToString()
        {
            try
            {
                // Reads the record's name directly, bypassing the name cache, and stores it in the
                // summary; a missing field gives an empty name.
                if(BLRecord != null)
                    EfSetSummary.SetName = BLRecord["SetName"]?.StrValue() ?? string.Empty;
                return EfSetSummary.SetName;
            }
            catch (Exception)
            {
                // Any exception while reading the record gives an empty string, so ToString does
                // not throw.
                return string.Empty;
            }
        }
        #endregion

        #endregion

        #region Codes from ITreeNode
        /// <summary>
        /// Returns an XML string representation of this set.
        /// </summary>
        /// <returns>An XML string representation of this set.</returns>
        public XElement ToCopy()
        {
            // An invisible set produces null. The element's name attribute holds SetType, not
            // Name, which is the attribute PasteFrom reads back.
            if (IsVisible)
            {
                XElement result = new XElement("set", new XAttribute("name", SetType));
                // An alias-identified set writes its alias. Otherwise an index attribute holding
                // Position is written, unless the set is identified by column, in which case
                // neither attribute is written.
                if (CopyPasteUtility.IsIdentifiedByAlias(this))
                {
                    result.Add(new XAttribute("alias", Alias));
                }
                else if (!CopyPasteUtility.IsIdentifiedByColumn(this))
                {
                    XAttribute xindex = new XAttribute("index", Position);
                    result.Add(xindex);
                }

                // Each field's own XML is appended in collection order; this needs FieldsBuilder
                // to be set.
                foreach (var field in Fields)
                {
                    result.Add(field.ToCopy());
                }
                return result;
            }
            return null;
        }
        #endregion
    }
}
