/*
 * Keeps a name-keyed table of UI fields read from the record that a reference field points to. The
 * subclass's BuildFieldsIfNeeded decides when to rebuild the table, and BuildFields does the
 * rebuilding. Each indexer read and each GetFieldList call locks the table and runs
 * BuildFieldsIfNeeded first; Monitor locks are reentrant, so BuildFields can take the same lock
 * within that call. BuildFields fills the table from one of three sources: the selected loaded
 * record, a server lookup by the reference's value when that record is not loaded, or empty
 * placeholders. It then pads any names still missing with placeholders, and GetFieldList hands out
 * wrappers that hold only the names.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal abstract partial class PeudoFieldsBagBase
    {
        /// <summary>
        /// Copied into TelePortMode of the wrapper fields created here and passed to the UI field
        /// factory.
        /// </summary>
        private readonly bool _isTelePort;

        /// <summary>
        /// Passed only to the UI field factory in AddField; the placeholder and server-backed
        /// fields do not use it.
        /// </summary>
        private readonly bool _isLockConfig;

        /// <summary>
        /// 必须实现以下方法
        /// </summary>
        protected abstract void BuildFieldsIfNeeded();
        
        /// <summary>
        /// Keyed by display name: first the set-name entry, named SetName_&lt;reference name&gt;,
        /// then one entry per name in newFieldNameList. The dictionary is also the lock object.
        /// </summary>
        private readonly Dictionary<string, FieldBase> _fieldList = new Dictionary<string, FieldBase>();
        
        public PeudoFieldsBagBase(bool isTelePort, bool isLockConfig, IRefField refField)
        {
            this._isLockConfig = isLockConfig;
            this._isTelePort = isTelePort;
            this.RefField = refField;
        }

        protected IRefField RefField { get; private set; }
        /// <summary>
        /// 名字并不准确，它返回的是真实的字段，不是 PeudoField。是物理的 ConfigNode 上面的字段而已。
        /// </summary>
        private FieldBase this[string name]
        {
            get
            {
                lock (_fieldList)
                {
                    BuildFieldsIfNeeded();
                    // Yields null for unknown names, and also when the stored entry itself is
                    // null, which happens when AddField finds no field at the path.
                    if (_fieldList.ContainsKey(name))
                    {
                        return _fieldList[name];
                    }

                    return null;
                }
            }
        }
        /// <summary>
        /// 每次访问此属性都会去生成一个新的 List 
        /// </summary>
        public IList<FieldBase> GetFieldList()
        {
            lock (_fieldList)
            {
                BuildFieldsIfNeeded();
                // Builds a new list and new wrappers on every call; each wrapper resolves its
                // field by name when it is read, so it stays usable across rebuilds.
                return
                _fieldList.Select(field => new PeudoFieldWrapper(this) { Name = field.Key })
                          .Cast<FieldBase>()
                          .ToList();
            }
        }

        /// <summary>
        /// Get the field named refFieldName from the record that refField refers to.
        /// </summary>
        protected IRefField GetRefField(IRefField refField, string refFieldName)
        {
            IRefField refFieldOut = null;
            // Falls back to the first available set type when no set type is current; an empty
            // list throws here.
            string setType = string.IsNullOrEmpty(refField.CurReferSetType)
                ? refField.AvaiRefSetTypeLst[0]
                : refField.CurReferSetType;

            // A loaded record is resolved in the config document and an unloaded one in the
            // teleport data; otherwise the result stays null. The named field is cast to
            // IRefField, so it must be a reference field.
            if (refField.SelRecord != null)
            {
                IRecord record = ConfigModelBuilder.GetRecordByUuidInConfig(refField.RecSet.Document,
                    setType,
                    refField.Value);

                refFieldOut = (IRefField)record[refFieldName];
            }
            else if (refField.isCurValueSelRecodUnAvailable)
            {
                IRecord record = ConfigModelBuilder.GetRecordByUUIDInTeleport(
                    setType,
                    refField.Value);

                refFieldOut = (IRefField)record[refFieldName];
            }

            return refFieldOut;
        }
        

        /// <summary>
        /// fieldNameList holds the record field names to read and newFieldNameList the keys to
        /// store them under, matched by index, so the second list needs at least as many entries as
        /// the first. Keys must be distinct, because Dictionary.Add throws on a duplicate.
        /// </summary>
        protected void BuildFields(List<KeyValuePair<string, bool>> fieldNameList, IList<string> newFieldNameList,
            IRefField refField)
        {
            lock (_fieldList)
            {
                // Clearing first makes every call a full rebuild rather than a merge.
                _fieldList.Clear();



                string setFieldName = ConfigEditorConst.SetName;

                string setName = $"{setFieldName}_{refField.Name}";

                if (refField.SelRecord != null)
                {
                    // The reference's name is appended as a suffix, so each reference gets its own
                    // set-name display name.
                    FieldBase setTypeField = AddField(refField.SelRecord, _isTelePort, _isLockConfig,
                        setFieldName,
                        $"_{refField.Name}");
                    _fieldList.Add(setName, setTypeField);

                    for (int i = 0; i < fieldNameList.Count; i++)
                    {
                        KeyValuePair<string, bool> fieldNameWithStatus = fieldNameList[i];
                        setTypeField = AddField(refField.SelRecord, _isTelePort, _isLockConfig,
                            fieldNameWithStatus.Key);
                        _fieldList.Add(newFieldNameList[i], setTypeField);
                    }
                }
                else if (refField.isCurValueSelRecodUnAvailable)
                {
                    // A failure in the server lookup or while building is logged and swallowed,
                    // leaving only the entries added so far; the padding loop below completes the
                    // table.
                    try
                    {
                        var recordWithField =
                            ServerAccessor.GetInstance(true).GetDBRecordFieldsByUuid(new Guid(refField.Value),
                                fieldNameList);

                        FieldBase peudoSetNameField = AddPeudoSetNameField(_isTelePort, _isLockConfig,
                            recordWithField.Key,
                            $"{setFieldName}_{refField.Name}");
                        _fieldList.Add(setName, peudoSetNameField);

                        for (int i = 0; i < fieldNameList.Count; i++)
                        {
                            string fieldName = fieldNameList[i].Key;
                            var field = recordWithField.Value.FirstOrDefault(rc => rc.Name == fieldName);

                            peudoSetNameField = AddPeudoDbNodeField(_isTelePort, _isLockConfig, field);
                            
                            _fieldList.Add(newFieldNameList[i], peudoSetNameField);
                        }

                        
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex);
                    }
                }
                else
                {
                    FieldBase setNameField =
                        AddEmptyPeudoField(_isTelePort, _isLockConfig, $"{setFieldName}_{refField.Name}");
                    _fieldList.Add(setName, setNameField);

                    for (int i = 0; i < fieldNameList.Count; i++)
                    {
                        KeyValuePair<string, bool> fieldNameWithStatus = fieldNameList[i];
                        setNameField = AddEmptyPeudoField(_isTelePort, _isLockConfig, fieldNameWithStatus.Key);
                        _fieldList.Add(newFieldNameList[i], setNameField);
                    }
                }


                // Pads from the current count: position 0 is the set-name entry and position i is
                // newFieldNameList[i - 1]. Example: three new names and a lookup that failed right
                // after the set-name entry leave the count at 1, so i runs from 1 to 3 and adds
                // placeholders for all three names. This relies on entries having been added in
                // exactly that order.
                for (int i = _fieldList.Count; i <= newFieldNameList.Count; i++)
                {
                    string name;
                    if (i == 0)
                    {
                        name = setName;
                    }
                    else
                    {
                        name = newFieldNameList[i - 1];
                    }

                    FieldBase setNameField =
                        AddEmptyPeudoField(_isTelePort, _isLockConfig, name);
                    _fieldList.Add(name, setNameField);
                }
            }
        }

        private FieldBase AddField(IRecord record, bool isTelePort, bool isLockConfig, string path, string suffix = "")
        {
            var f = record.GetField(path);
            if (f != null)
            {
                var fieldBase = ConfigUIModelFactoryProxy.Instance.CreateUiField(f, isTelePort,
                    isLockConfig, f.Name + suffix);

                // Fields taken from the record are shown read-only.
                fieldBase.IsEditable = false;

                return fieldBase;
            }

            return null;
        }

        /// <summary>
        /// Placeholder carrying only a name, used when there is no record to read or the lookup
        /// failed.
        /// </summary>
        private FieldBase AddEmptyPeudoField(bool isTelePort, bool isLockConfig, string name)
        {
            var setNameField = new DbNodeWrapperField(name, true) {TelePortMode = isTelePort};
            return setNameField;
        }

        private FieldBase AddPeudoSetNameField(bool isTelePort, bool isLockConfig, RecordSummary setSummary, string newName)
        {
            var setNameField = new SetSummaryWrapperField(setSummary, newName) { TelePortMode = isTelePort };
            return setNameField;
        }

        private FieldBase AddPeudoDbNodeField(bool isTelePort, bool isLockConfig, Field dbField)
        {

            return new DbNodeWrapperField(dbField) { TelePortMode = isTelePort };
        }
    }
}
