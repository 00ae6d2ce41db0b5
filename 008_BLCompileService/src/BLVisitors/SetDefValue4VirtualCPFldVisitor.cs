/*
 * Gives each virtual field its default value from its CPField metadata. The value is either a
 * single DefaultValue or one chosen by the owning record's RecNum from per-record lists.
 */
using BL.Core.Interface;
using BL.Compile.Metadata;
using System.Collections.Generic;
using System.Linq;


namespace BL.Compile.Service.BLVisitors
{
    public class SetDefValue4VirtualCPFldVisitor : Visitor
    {
        private readonly VirtualCPFieldMap _virtualMap;

        internal SetDefValue4VirtualCPFldVisitor(VirtualCPFieldMap map)
        {
            this._virtualMap = map;
        }

        public override void VisitField(IField field)
        {
            CPField vFldMeta = AddVirtualCPNodeVisitor.FindVirtualField(this._virtualMap, field.RecSet, field.Name);
            if (vFldMeta != null)
            {
                // Per-record defaults win whenever any are listed; DefaultValue is used only when
                // there are none.
                if (vFldMeta.DefaultValuePerRecords != null && vFldMeta.DefaultValuePerRecords.Records.Any())
                {
                    foreach (Record record in vFldMeta.DefaultValuePerRecords.Records)
                    {
                        // Built anew for each list; Add throws ArgumentException if one list
                        // repeats a Number.
                        var recIdDefValueMap = new SortedList<int, string>();
                        foreach (DefaultValueEmbeddedRecord ri in record.DefaultValueEmbeddedRecords)
                        {
                            recIdDefValueMap.Add(ri.Number, ri.Value);
                        }

                        var rec = field.Parent as IRecord;
                        // Lists with no entry for this record's RecNum are skipped; the first entry found is used.
                        string defValue;
                        // With lists {0:"x"} and {1:"y",2:"z"}, a record with RecNum 2 skips the
                        // first list and gets "z". A record with RecNum 5 gets nothing, not even
                        // DefaultValue.
                        if (recIdDefValueMap.TryGetValue(rec.RecNum, out defValue))
                        {
                            VirtualCPNodeCreator.SetVirtualFieldValue(field, defValue);
                            break;
                        }
                    }
                }
                else
                {
                    VirtualCPNodeCreator.SetVirtualFieldValue(field, vFldMeta.DefaultValue);
                }
            }
        }
    }
}
