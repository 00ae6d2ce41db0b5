/*
 * Plain settable entry pairing an ish item name and a target set name with the record they refer
 * to.
 */
using BL.Compile.Interface;
using BL.Core.Interface;

namespace BL.Compile.Core
{
    internal class ReferenceMap
    {
        public string TargetSetName { get; set; }

        public IshItemName IshItemName { get; set; }

        /// <summary>
        /// 引用对象
        /// </summary>
        public IRecord TargetRecord { get; set; }
    }

}
