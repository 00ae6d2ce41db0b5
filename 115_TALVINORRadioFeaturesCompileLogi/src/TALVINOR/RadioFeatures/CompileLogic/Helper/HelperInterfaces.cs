using System.Collections.Generic;
using BLL = BL.Core.Interface;
using CP = BL.Compile.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.Helper
{
    /// <summary>
    /// The DMR3 block maps of one CP document: Initialize reads the compiled DMR3 blocks, then a
    /// BL record's DMR3 object is looked up by kind and record UUID.
    /// </summary>
    internal interface IDmr3Map
    {
        void Initialize(BLL.IRecord blRec, CP.ICPDocument cpDoc);

        T RetreiveDmr3Map<T>(Dmr3Types type, BLL.IRecord record) where T : Dmr3Object;
    }

    /// <summary>
    /// The kinds of DMR3 blocks Dmr3Map keeps a map of.
    /// </summary>
    internal enum Dmr3Types
    {
        Dmr3System,
        Dmr3Site,
        FlexibleChannel,
        ControlChannel,
        RevertChannel
    }

    /// <summary>
    /// A text-to-speech rule set: words and their pronunciations, kept as one rule set string.
    /// </summary>
    internal interface IRuleSet
    {
        string GenerateRulesetString();

        void SetRule(string key, string pronunciation);

        void DeleteRule(string key);

        string GetRuleValue(string key);

        Dictionary<string, string> GetRules();

        string EscapeInput(string input);

        string UnescapeInput(string input);
    }
}
