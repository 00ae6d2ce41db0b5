using System.Collections.Generic;
using System.Linq;
using BL.Constructor.Attribute;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.ModelTiering
{
    public static class VirtualSetUtility
    {
        private static readonly string[] VirtualSetNames = { "VirtualRadioModel", "VirtualRadioOptions" };

        /// <summary>
        /// Gives the document's virtual model and option sets their one record, which the family's
        /// tiering fills from the MVO; nothing without an MVO or where the set has its record.
        /// </summary>
        public static void AddOneRecordForVirtualOptionModel(IBLDocument doc, MVOEntry mvo)
        {
            if (doc == null || mvo == null)
            {
                return;
            }

            foreach (var setName in VirtualSetNames)
            {
                foreach (var set in doc.Root.DocumentInternal.GetSetCollectionInternal(doc.Root, setName).Where(s => s.TotalNum == 0))
                {
                    set.AppendRecordWoChildSet().CreateRel = CreateRelationship.CreateVirtual;
                }
            }
        }
    }

    public static class Extension
    {
        /// <summary>
        /// Gives each field of the document's structure the version that brought it to the
        /// document's product line (its attribute's original version) and each record set the
        /// lowest version of its fields and record sets.
        /// </summary>
        public static void SetOriginalVersion(this IBLDocument doc, PACType pacType)
        {
            using (var visitor = new SetOriginalVersionVisitor(new BLAttrService(pacType), doc.ProductLine))
            {
                doc.Root.AcceptStructureOnly(visitor);
            }
        }

        private class SetOriginalVersionVisitor : Visitor
        {
            private readonly BLAttrService _attrService;
            private readonly ProductFamily _productLine;

            public SetOriginalVersionVisitor(BLAttrService attrService, ProductFamily productLine)
            {
                _attrService = attrService;
                _productLine = productLine;
            }

            public override void VisitField(IField field)
            {
                var attribute = _attrService.GetFieldAttribute(field.RecSet.Name, field.Name);
                var original = attribute?.OriginalVersions?.FirstOrDefault(v => (v.ProductFamily & _productLine) != 0);
                if (original != null && !string.IsNullOrEmpty(original.Version))
                {
                    field.OriginalVersion = original.Version;
                }
            }

            public override void VisitRecSet(IRecSet set)
            {
                var versions = new List<string>();
                foreach (var child in ((IRecSetInternal)set).DefRecord.Children)
                {
                    if (!string.IsNullOrEmpty(child.OriginalVersion))
                    {
                        versions.Add(child.OriginalVersion);
                    }
                }

                if (versions.Any())
                {
                    set.OriginalVersion = versions.Aggregate((lowest, v) => GlobalUtility.CompareVersion(v, lowest) < 0 ? v : lowest);
                }
            }
        }
    }
}
