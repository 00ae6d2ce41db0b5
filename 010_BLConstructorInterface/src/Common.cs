/*
 * Property bags with no behavior of their own. MTFData is the value type of the dictionary that
 * IMVOHanlder.GetMTFData returns. OptionMismatchCheckArg bundles the inputs to
 * IMVOHanlder.RadioOptionCheck into one argument. Every property keeps its type's default (null or
 * false) until a caller sets it.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.Interface
{
    public class ChoiceDesc
    {
        public ValueChoiceInfo ValueChoiceInfo { get; set; }
        public string OriginalReleaseVer { get; set; }
    }

    public class MTFData
    {
        public string DefaultValue { get; set; }
        public bool Visibility { get; set; }
        public bool TieredOut { get; set; }
    }

    public class OptionMismatchCheckArg
    {
        public OptionsCollection RadioPurchaseOptionCollection { get; set; }
        public List<int> ConfigurationOptionList { get; set; }
        public string CodeplugVersion { get; set; }
        public string ModelNumber { get; set; }
        public ProductFamily ProductFamily { get; set; }
    }
}
