/*
 * Undoes AddVirtualCPNodeVisitor at each set header, using the same lookups as the add visitor.
 * Virtual child sets listed under this set's name are removed by name. Then every field in this
 * set's own metadata entry whose ProductFamily suits the document is removed.
 */
using System.Collections.Generic;

using BL.Compile.Service.Helper;
using BL.Compile.Metadata;
using BL.Core.Interface;
using BL.Compile.Definitions;

namespace BL.Compile.Service.BLVisitors
{
    class RemoveVirtualCPNodeVisitor : Visitor
    {
        private readonly VirtualCPFieldMap virtualMap;

        internal RemoveVirtualCPNodeVisitor(VirtualCPFieldMap map)
        {
            this.virtualMap = map;
        }

        public override void VisitRecSetHeader(IRecSet set)
        {
            List<BL.Compile.Metadata.Set> virtualChildSets
                = AddVirtualCPNodeVisitor.FindVirtualChildSetsByParent(this.virtualMap, set.Name);

            foreach (BL.Compile.Metadata.Set setMeta in virtualChildSets)
            {
                if (setMeta.IsVirtual) 
                {
                    VirtualCPNodeCreator.RemoveSetForDefRecAndRecs(setMeta.Name, set);                       
                }
                else
                {
                    foreach (CPField fieldMeta in setMeta.CPFields)
                    {
                        VirtualCPNodeCreator.RemoveFieldForDefRecAndRecs(fieldMeta.Name, set);
                    }
                }
            }

            List<BL.Compile.Metadata.CPField> virtualFields 
                = AddVirtualCPNodeVisitor.FindVirtualFields(this.virtualMap, set);

            // Field lookup matches by set name and grandparent name, the same way as when the
            // fields were added.
            foreach (CPField fieldMeta in virtualFields)
            {
                if (CompileHelper.IsProductFamilyCompatibleWithDoc(fieldMeta.ProductFamily, set.Document))
                {
                    VirtualCPNodeCreator.RemoveFieldForDefRecAndRecs(fieldMeta.Name, set);
                }
            }
        }
    }
}
