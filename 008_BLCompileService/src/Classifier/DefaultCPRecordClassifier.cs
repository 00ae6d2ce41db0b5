using System;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Compile.Metadata.Service;
using System.Globalization;
namespace BL.Compile.Service.Classifier
{
    /// <summary>
    /// This class is used to decode the codeplug to various choice maps
    /// </summary>
    [CPStructureClassifier(Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Global, "")]
    public static class DefaultCPRecordClassifier
    {
        /// <summary>
        /// Classify structure by choice map
        /// </summary>
        /// <param name="blRec">the legacy recored</param>
        /// <param name="cpRec">the matched codeplug record or list entry</param>
        public static void ClassifyCPStructureByIdentifiers_ByChoiceMap(IRecord blRec, ICPFieldContainer cpRec)
        {
            bool bFound = false;
            string blockName = GetBlockName(cpRec);
            // The set name is the parent of the BL record; it selects the choice-map entry to
            // apply.
            string setName = blRec.Parent.Name;

            var featureIdentifierList = CompileMetadataServiceSingleton.Instance.GetCompileSettingService(blRec.Document.ProductLine).GetFeatureIdentifierList();
            foreach (var item in featureIdentifierList)
            {
                // Only the first matching identifier and set is applied; later matches are
                // ignored.
                if (bFound)
                {
                    break;
                }

                if (item.BlockName != blockName)
                {
                    continue;
                }

                foreach (var setMap in item.FeatureSetMapList)
                {
                    if (setMap.SetName != setName)
                    {
                        continue;
                    }

                    // The mapped value must parse as a 64-bit integer, otherwise Convert throws.
                    cpRec[item.Name].CPValue = Convert.ToInt64(setMap.Value, CultureInfo.InvariantCulture);
                    bFound = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Get the block name based on different types of item
        /// </summary>
        /// <param name="cpItem">the cp item</param>
        /// <returns>the block name</returns>
        internal static string GetBlockName(ICPFieldContainer cpItem)
        {
            if (cpItem is ICPRecord)
            {
                // Records use their own name and list entries use their parent's name, both with
                // the last index removed.
                return CompileUtility.RemoveLastIndex((cpItem as ICPRecord).Name);
            }
            if (cpItem is ICPListEntry)
            {
                return CompileUtility.RemoveLastIndex((cpItem as ICPListEntry).Parent.Name);
            }

            // Any other container type is rejected.
            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Incorrect type of {0}", cpItem?.IshItem?.Type));
        }
    }
}
