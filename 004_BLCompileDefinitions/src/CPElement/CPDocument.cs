/*
 * Root of the compiled element tree. It holds block types keyed by set name and records the
 * product family and version it was built for. It also maps each field name to the default
 * containers that hold a field of that name; fields reach this map when a field container adds
 * them and calls AddNewField. Visitors can walk the document in stored or name-sorted order, and
 * it can be logged with Output, serialized to XML, and queried or pruned by set name, item type or
 * item name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using BL.Compile.Interface;
using BL.Compile.Interface.CPVisitor;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.LegacyCustomException;

namespace BL.Compile.Definitions.CPElement
{
    public class CPDocument : AbstractCPRepeatableItem<ICPBlockType>, ICPDocument
    {
        /// <summary>
        /// Entries are added only by AddNewField, and only for default containers.
        /// </summary>
        private readonly Dictionary<string, List<ICPFieldContainer>> _fieldMap =
            new Dictionary<string, List<ICPFieldContainer>>();

        public CPDocument(ProductFamily productFamily, string cpVersion)
        {
            ProductFamily = productFamily;
            CodeplugVersion = cpVersion;
        }

        public List<ICPBlockType> CPSets
        {
            get
            {
                return GetItems();
            }
        }

        public override ICPDocument Document
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// With packing, each field's BLPath is logged, otherwise its CPValue; only CPBlockType and
        /// CPRecord children are walked.
        /// </summary>
        public void Output(bool packing = true)
        {
            foreach (CPBlockType blk in CPSets.OfType<CPBlockType>())
            {
                Loger.Debug("\n\nSET : " + blk.Name);
                foreach (CPRecord rec in blk.OfType<CPRecord>())
                {
                    Loger.Debug("\n");
                    OutputPerRecord(packing, rec);
                }
            }
        }

        private static void OutputPerRecord(bool packing, CPRecord rec)
        {
            foreach (ICPField field in rec)
            {
                if (packing)
                {
                    Loger.Debug(field.FullName + " = " + field.BLPath);
                }
                else
                {
                    Loger.Debug(field.FullName + " = " + field.CPValue);
                }
            }

            // List entries are logged after the record's own fields.
            foreach (CPListEntry listEty in rec.CPListEntries.OfType<CPListEntry>())
            {
                foreach (ICPField field in listEty)
                {
                    if (packing)
                    {
                        Loger.Debug(field.FullName + " = " + field.BLPath);
                    }
                    else
                    {
                        Loger.Debug(field.FullName + " = " + field.CPValue);
                    }
                }
            }
        }

        public string Serialize()
        {
            string result = null;

            // XmlSerializer is built for the runtime type, so a subclass is serialized as itself.
            XmlSerializer serializer = new XmlSerializer(GetType());
            using (var stream = new MemoryStream())
            {
                stream.SetLength(0);
                serializer.Serialize(stream, this);
                stream.Flush();
                // Only the written bytes are decoded, as UTF-8 to match the serializer output.
                result = Encoding.UTF8.GetString(stream.ToArray());
            }

            return result;
        }

        public void AcceptWithSortedItems(CPAVisitor vt, object context)
        {
            object newCtx = vt.VisitDocument(this, context);

            // CPSets returns a copy, so sorting it leaves the stored order unchanged.
            var sortedBlocksList = CPSets;
            sortedBlocksList.Sort((ICPBlockType a, ICPBlockType b) =>
            {
                // Ordinal comparison orders by character code; for example, "Zone" sorts before
                // "channel" because uppercase letters come first.
                return string.Compare(a.Name, b.Name, StringComparison.Ordinal);

            });
            foreach (var c in sortedBlocksList)
            {
                c.Accept(vt, newCtx);
            }
            vt.EndVisitDocument(this, context);
        }

        public override void Accept(CPAVisitor vt, object context)
        {
            object newCtx = vt.VisitDocument(this, context);

            // Only CPBlockType children are visited, and each receives the context that
            // VisitDocument returns.
            foreach (CPBlockType c in this.OfType<CPBlockType>())
            {
                c.Accept(vt, newCtx);
            }
            vt.EndVisitDocument(this, context);
        }

        public override void AcceptDefault(CPAVisitor vt, object context)
        {
            // The default walk of a document is the same as the full walk.
            this.Accept(vt, context);
        }

        public override ICPBlockType this[string setName]
        {
            get
            {
                if (_dictCPField.ContainsKey(setName))
                {
                    return _dictCPField[setName];
                }
                return null;
            }
            set
            {
                if (!_dictCPField.ContainsKey(setName))
                {
                    _dictCPField[setName] = value;
                    _dictCPField[setName].Parent = this;
                    return;
                }
                // A second set with the same name throws UniqueConstraintViolated.
                throw new LegacyCommonException(CommonErrorCode.UniqueConstraintViolated, FormattableString.Invariant($"duplicated set {setName}"));
            }
        }

        /// <summary>
        /// Returns the first block with that item type in enumeration order, or null when no block
        /// has it.
        /// </summary>
        public ICPBlockType this[int ishItemType]
        {
            get
            {
                ICPBlockType result = null;

                foreach (var x in _dictCPField.Values)
                {
                    if (x.IshItemType == ishItemType)
                    {
                        result = x;
                        break;
                    }
                }

                return result;
            }
        }

        public ICPRecord this[IshItemName ishName]
        {
            get
            {
                var blk = this[ishName.Type];
                // A missing or empty block gives null; otherwise a miss inside the block yields
                // the empty CPRecord from GetCPRecordByIshID, not null.
                if (blk == null || !blk.Any())
                {
                    return null;
                }

                return blk.GetCPRecordByIshID(ishName.Id);
            }
        }

        public bool IsReady()
        {
            // True once at least one block type is stored.
            if (_dictCPField.Keys.Any())
            {
                return true;
            }

            return false;
        }

        public void DelCPRecord(IshItemName ishName)
        {
            var cpRec = this[ishName];

            // The record's parent must be a CPBlockType, since removal goes through that block's
            // internal DelCPRecord.
            var cpBlock = cpRec.Parent as ICPBlockType as CPBlockType;

            cpBlock.DelCPRecord(cpRec);
        }

        public void DelBlockType(string blockType)
        {
            // Finds the block in a copied list, then removes it from the stored blocks.
            var blockTypes = GetItems();
            var s = blockTypes.Find(a => a.Name == blockType);
            if (s != null)
            {
                // The first block whose Name matches is removed by finding its key through a
                // reference comparison, so the key need not equal the name; if nothing matches,
                // the document is left as it is.
                var key = _dictCPField.First(kv => kv.Value == s).Key;
                _dictCPField.Remove(key);
            }
        }

        public List<ICPFieldContainer> GetFieldContainer(string name)
        {
            // An unknown name gives a new empty list, not null, and changes to that list are not
            // kept.
            return _fieldMap.ContainsKey(name) ? _fieldMap[name] : new List<ICPFieldContainer>();
        }

        internal void AddNewField(ICPField field)
        {
            field.CPDocument = this;
            // field.Parent must already be its container; otherwise ArgumentNullException is
            // thrown after field.CPDocument has been set.
            var container = field.Parent as ICPFieldContainer;

            if (container == null)
            {
                throw new ArgumentNullException("field", "Internal Error");
            }

            if (container.IsDefaultContainer)
            {
                // Only default containers are indexed. A default list entry is skipped when its
                // record is not a default record, so only list entries of default records count.
                if (container is CPListEntry && !(((CPListEntry)container).Parent as CPRecord).IsDefaultContainer)
                {
                    return;
                }

                if (!_fieldMap.ContainsKey(field.FieldName))
                {
                    _fieldMap[field.FieldName] = new List<ICPFieldContainer>();
                }
                _fieldMap[field.FieldName].Add(container);
            }
        }

        public string CodeplugVersion { get; }

        public ProductFamily ProductFamily { get; }
    }

}
