/*
 * Builds UI model objects from database configuration nodes. Records become field collections:
 * each child node becomes a typed UI field, chosen by CreateUiField from the interface the node
 * implements. Record sets become collection fields that hold an embedded set category built by
 * CreateEmbeddedSetCategory. The teleport-mode and editability flags are passed down and applied
 * to the fields and categories created. The Add helpers append one field to a caller's collection
 * and return it, and a placeholder keeps positions aligned when a path is missing.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Common.Field.ReferField;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    internal abstract class ConfigUIModelFactory
    {
        /// <summary>
        /// Each subclass supplies this value, and it is copied into SortedDefaultValue of every
        /// list field that CreateUiField builds.
        /// </summary>
        protected abstract bool SortedChoiceDefaultSetting { get; }

        #region Create UIModel based on DB

        /// <summary>
        /// Wraps a record set in a CollectionField and attaches the embedded category built for the
        /// same set. TelePortMode and Editable are set once inside CreateEmbeddedSetCategory and
        /// again here, where isLockConfig becomes Editable.
        /// </summary>
        public virtual CollectionField CreateCollectionField(IRecSet recSet, bool isTelePort, bool isLockConfig)
        {
            var collectionField = new CollectionField(recSet);
            // The as cast yields null if the category is not a SetCategory, and the next lines
            // dereference it, so overrides of CreateEmbeddedSetCategory must return a SetCategory.
            var category = CreateEmbeddedSetCategory(recSet, isTelePort, isLockConfig) as SetCategory;
            collectionField.SetCategory = category;
            category.TelePortMode = isTelePort;
            category.Editable = isLockConfig;
            return collectionField;
        }

        /// <summary>
        /// Embedded categories are non-top sets; their expand and display flags are filled in after
        /// the object initializer runs, because SetEmbeddedSetInfo looks them up by the category's
        /// Name.
        /// </summary>
        public virtual SetCategoryOpBase CreateEmbeddedSetCategory(IRecSet recSet, bool isTelePort, bool isLockConfig)
        {
            SetCategoryOpBase emCategory = new SetCategorNormal(recSet)
            {
                IsTopSet = false,
                TelePortMode = isTelePort,
                Editable = isLockConfig,
            };
            SetEmbeddedSetInfo(emCategory);

            return emCategory;
        }

        /// <summary>
        /// Top-level categories built from a database set are never in teleport mode, whatever the
        /// caller's context.
        /// </summary>
        public virtual SetCategoryOpBase CreateNormalTopSetCategory(IRecSet recSet)
        {
            var catogoryUnion = new SetCategorNormal(recSet)
            {
                IsTopSet = true,
                TelePortMode = false
            };

            return catogoryUnion;
        }

        /// <summary>
        /// Teleport top categories have no backing record set; each call assigns a fresh Guid, so
        /// two categories with the same name still get distinct IDs.
        /// </summary>
        public virtual SetCategoryOpBase CreateTelePortTopSetCategory(string setName)
        {
            var catogoryUnion = new SetCategoryTelePortTop()
            {
                ID = Guid.NewGuid(),
                Name = setName,
                IsTopSet = true,
            };

            return catogoryUnion;
        }

        /// <summary>
        /// A null record gives an empty collection, and children for which CreateUiField returns
        /// null are skipped, so the collection can be shorter than record.Children.
        /// </summary>
        public virtual FieldCollection CreateFieldCollection(IRecord record, bool isTelePort, bool isLockConfig)
        {
            var collection = new FieldCollection();
            if (record != null)
            {
                foreach (var field in record.Children)
                {
                    var newF = CreateUiField(field, isTelePort, isLockConfig);
                    if (newF != null)
                        collection.Add(newF);
                }
            }

            return collection;
        }

        /// <summary>
        /// A null node maps to a NullField placeholder, while a node of unrecognized type returns
        /// null. The type checks run in order, so a node implementing several interfaces takes the
        /// first match.
        /// </summary>
        public virtual FieldBase CreateUiField(INode field, bool isTelePort, bool isEditable = true, string newName = null)
        {
            if (field == null)
            {
                return new NullField();
            }

            FieldBase newField = null;
            if (field is IBoolField)
            {
                newField = new BoolField(field as IBoolField);
            }
            else if (field is IListField)
            {
                newField = new NormalListField(field as IListField) { SortedDefaultValue = SortedChoiceDefaultSetting };
            }
            else if (field is IRefField)
            {
                // Reference fields return from inside this branch, so they skip the TelePortMode
                // and Label assignments at the end; their Name is replaced whenever newName is
                // non-null, even if it is empty.
                var refField = field as IRefField;

                FieldBase refU;
                // In teleport mode, global and pool references both become PoolRefField and only
                // plain references become NormalRefField; outside teleport mode, only the global
                // flag is checked.
                if (isTelePort)
                {
                    if (refField.GlobalRefer)
                    {
                        refU = new PoolRefField(refField);
                    }
                    else if (refField.IsRerferPool)
                    {
                        refU = new PoolRefField(refField);
                    }
                    else
                    {
                        refU = new NormalRefField(refField);
                    }
                }
                else
                {
                    //for global refer field
                    if (refField.GlobalRefer)
                    {
                        refU = new GlobalPoolRefField(refField);
                    }
                    else
                    {
                        refU = CreateDynamicNormalRefField(refField);
                    }
                }
                refU.IsEditable = isEditable;

                if (newName != null)
                    refU.Name = newName;

                return refU;
            }
            else if (field is IRecSet)
            {
                var recSet = field as IRecSet;
                newField = CreateCollectionField(recSet, isTelePort, isEditable);
            }
            else if (field is IStrField)
            {
                // String fields are specialised by node name alone, compared against
                // ConfigEditorConst; any other name gives a plain StringField.
                if (field.Name == ConfigEditorConst.SetName)
                {
                    newField = new SetNameField(field as IStrField);
                }
                else if (field.Name == ConfigEditorConst.SetLastModifiedDate)
                {
                    newField = new LastModifiedDateField(field as IStrField);
                }
                else if (field.Name == ConfigEditorConst.SetComment)
                {
                    newField = new CommentsField(field as IStrField);
                }
                else
                {
                    newField = new StringField(field as IStrField);
                }
            }
            else if (field is IIntegerField)
            {
                newField = new IntRangeField(field as IIntegerField);
            }
            else if (field is IDecimalField)
            {
                newField = new DecRangeField(field as IDecimalField);
            }

            if (newField != null)
            {
                newField.TelePortMode = isTelePort;
                newField.IsEditable = isEditable;

                // Label keeps the database node name, while Name is replaced only by a non-empty
                // newName, so a renamed field still shows its original label.
                newField.Label = field.Name;
                if (!string.IsNullOrEmpty(newName))
                {
                    newField.Name = newName;
                }
            }

            return newField;
        }

        /// <summary>
        /// Wraps an existing database Field directly instead of going through CreateUiField, so
        /// TelePortMode is the only flag set on it.
        /// </summary>
        protected internal FieldBase AddPeudoDbNodeField(FieldCollection fieldCol, bool isTelePort, bool isLockConfig, Field dbField)
        {
            var fieldUi = new DbNodeWrapperField(dbField) { TelePortMode = isTelePort };

            fieldCol.Add(fieldUi);
            return fieldUi;
        }


        /// <summary>
        /// record must be non-null because GetField is called on it directly, and every call
        /// appends exactly one entry to fieldCol.
        /// </summary>
        protected internal FieldBase AddField(FieldCollection fieldCol, IRecord record, bool isTelePort, bool isLockConfig, string path, string suffix = "")
        {
            var field = record.GetField(path);
            
            if (field != null)
            {
                // The suffix is appended to the node's own name: a non-reference node "Power" with
                // suffix "_2" gets Name "Power_2" and Label "Power".
                var fieldUi = CreateUiField(field, isTelePort, isLockConfig, field.Name + suffix);
                fieldCol.Add(fieldUi);
                return fieldUi;
            }
            //use nullfield to make sure all views will sync the collections (same order id)
            var n = path.Split('/').Last();
            // The placeholder takes the last path segment as its name, so path "A/B/C" with suffix
            // "_2" gives "C_2".
            var fieldNullUi = new NullField() { TelePortMode = isTelePort, Name = n + suffix };

            fieldCol.Add(fieldNullUi);
            return fieldNullUi;
        }

        /// <summary>
        /// Adds a read-only record-number column; baseIdx is the starting number, 1 by default, and
        /// format is passed to RecNumberField together with the record.
        /// </summary>
        protected static FieldBase AddRecNumberField(string name, FieldCollection fieldCol, IRecord record, string format, int baseIdx = 1)
        {
            var fieldUi = new RecNumberField(record, format, baseIdx)
            {
                IsEditable = false,
                Name = name,
            };

            fieldCol.Add(fieldUi);
            return fieldUi;
        }

        /// <summary>
        /// Builds the wrapper from only a name and a true flag, with no database node behind it,
        /// unlike AddPeudoDbNodeField.
        /// </summary>
        protected FieldBase AddEmptyPeudoField(FieldCollection fieldCol, bool isTelePort, bool isLockConfig, string name)
        {
            var fieldUi = new DbNodeWrapperField(name, true) { TelePortMode = isTelePort };

            fieldCol.Add(fieldUi);
            return fieldUi;
        }

        protected FieldBase AddPeudoSetNameField(FieldCollection fieldCol, bool isTelePort, bool isLockConfig, RecordSummary setSummary, string newName)
        {
            var fieldUi = new SetSummaryWrapperField(setSummary, newName) { TelePortMode = isTelePort };

            fieldCol.Add(fieldUi);
            return fieldUi;
        }

        /// <summary>
        /// This operation was created for avoiding UI invoking SetManager 
        /// </summary>
        protected void SetEmbeddedSetInfo(SetCategory setCategory)
        {
            // Both flags are keyed by the category Name, so Name must already be set when this
            // runs.
            setCategory.IsExpandEmbeddedSet = RfGuiPathHandler.IsExpandEmbeddedSet(setCategory.Name);
            setCategory.IsDisplayAllowed = RfGuiPathHandler.IsEmbeddedSetAllowDisplay(setCategory.Name);
        }
        #endregion


        /// <summary>
        /// The choice depends on how many set types the reference can originally point to: more
        /// than one (for example 2) gives a field with a type prefix, and 0 or 1 gives
        /// DynamicNormalRefField.
        /// </summary>
        protected FieldBase CreateDynamicNormalRefField(IRefField refField)
        {
            FieldBase fieldBase;
            if(refField.AvaiRefSetTypeLstOriginal.Count>1)
            {
                fieldBase = new NormalRefFieldWithTypePrefix(refField);
            }
            else
            {
                fieldBase = new DynamicNormalRefField(refField);
            }

            return fieldBase;
        }

    }
}
