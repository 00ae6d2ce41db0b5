using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TELTERA.Operations.PacSpecialLogic
{
    /// <summary>
    /// The rest of IPacSpecialLogic for TELTERA, written from its callers (RadioData_Operations,
    /// CompileIntegration, EditorOperations): TELTERA options are plain option tags, its MVO entry
    /// is a plain MVOEntry and its configuration carries no original MVO information.
    /// </summary>
    public partial class PacSpecialLogicImp
    {
        /// <summary>
        /// One active option per tag; TELTERA options have no option ID.
        /// </summary>
        public OptionsCollection GenerateOptionsCollection(List<HOption> hOptions, ProductFamily productFamily)
        {
            var optionsCollection = new OptionsCollection();
            foreach (var hOption in hOptions)
            {
                optionsCollection.OptionsList.Add(new OptionDesItem(hOption.OptionTag, null, productFamily));
            }

            return optionsCollection;
        }

        /// <summary>
        /// Only the region is taken here; the caller fills options, model and version.
        /// </summary>
        public MVOEntry InitMvoEntry(SelectMVOArguments selectMVOArguments)
        {
            return new MVOEntry { Region = selectMVOArguments.Region };
        }

        /// <summary>
        /// The tags of the active options.
        /// </summary>
        public List<HOption> ConvertToHOption(OptionsCollection optionsCollection, ProductFamily productFamily)
        {
            var hOptions = new List<HOption>();
            foreach (var opItem in optionsCollection.OptionsList)
            {
                if (opItem.IsActive)
                {
                    hOptions.Add(new HOption { OptionTag = opItem.OptionTag });
                }
            }

            return hOptions;
        }

        /// <summary>
        /// A TELTERAConfiguration has no original radio fields, so nothing is filled.
        /// </summary>
        public void FillOriginalMVOInformationIntoConfig(Configuration configuration, KeyValuePair<Radio, Codeplug> EMRadio)
        {
        }

        public bool FixupCanReset(string fieldName, bool canReset)
        {
            return canReset;
        }

        /// <summary>
        /// TELTERA has no generated preload values.
        /// </summary>
        public string GetVirtualPreloadField(string setType, string fieldName, IDictionary<string, string> preparedFields)
        {
            return string.Empty;
        }
    }
}
