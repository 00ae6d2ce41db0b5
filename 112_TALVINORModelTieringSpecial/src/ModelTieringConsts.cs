using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// What the model tiering reads from a model entry and a document: whether there is an MVO at
    /// all, its version and family, and the records of the virtual sets.
    /// </summary>
    internal static class ModelTieringConsts
    {
        private static readonly string[] VirtualSetNames = { "VirtualRadioModel", "VirtualRadioOptions", "Radios" };

        /// <summary>
        /// No MVO: no entry, or one with neither a model number nor options (e.g. an entry that
        /// names only the product family).
        /// </summary>
        public static bool IsNoMVO(MVOEntry mvo)
        {
            return mvo.IsNoModel() && !mvo.HasOptionsInput();
        }

        /// <summary>
        /// The entry's version as text; empty without an entry or version.
        /// </summary>
        public static string GetVersion(MVOEntry mvo)
        {
            return mvo?.Version?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// The entry's product family; null without an entry.
        /// </summary>
        public static ProductFamily? GetProductFamily(MVOEntry mvo)
        {
            return mvo?.Productfamily;
        }

        /// <summary>
        /// The default record of each top-level virtual set (VirtualRadioModel, VirtualRadioOptions)
        /// and of Radios that the document has, by set name (a record's field takes no new default,
        /// its set's default record does, and the set's records take it); null without a document.
        /// </summary>
        public static Dictionary<string, BL.Core.Interface.IRecord> GetVirtualSets(BL.Core.Interface.IBLDocument doc)
        {
            if (doc?.Root == null)
            {
                return null;
            }

            var virtualSets = new Dictionary<string, BL.Core.Interface.IRecord>();
            foreach (string setName in VirtualSetNames)
            {
                if (doc.Root.GetRecSetOfTopLevel(setName) is BL.Core.Interface.IRecSetInternal recSet)
                {
                    virtualSets.Add(setName, recSet.DefRecord);
                }
            }

            return virtualSets;
        }
    }
}
