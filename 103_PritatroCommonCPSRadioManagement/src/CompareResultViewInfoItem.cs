/*
 * Defines one side of a comparison row: a result item that adds the displayed value, the field
 * name, the compare mode and a cache of identifiers and temporary server entities.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class CompareResultViewInfoItem : GuiResultItem
    {
        public const string KSeparator = "[$%@qw**!@^%$%]";

        public CompareResultViewInfoItem()
        {
            // IsExactFakePath is inherited; it is set to false explicitly for every new item.
            this.IsExactFakePath = false;
        }

        public CompareCache Cache { get; set; }

        public CompareMode Mode { get; set; }

        public string Value { get; set; }
        
        public string FieldName { get; set; }
    }

    public class CompareCache
    {
        public string ConfigID { get; set; }

        public string RadioID { get; set; }

        public Server.EntityModel.Configuration TempOrgConfiguration { get; set; }

        public Server.EntityModel.Radio TempOrgRadio { get; set; }
    }
}
