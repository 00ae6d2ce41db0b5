namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// One entry of the "userSettings/ConsoleAliasesListSettings" section that CsvProvider reads:
    /// type "keyvalue" (key "key": the alias column names, key "value": the unit id column names,
    /// each list split by "||"), "filter" (column name and the value a row must hold) or "delimiter"
    /// (key "default": the CSV delimiter).
    /// </summary>
    public class ConsoleAliasesListSetting
    {
        public string type { get; set; }

        public string key { get; set; }

        public string value { get; set; }
    }
}
