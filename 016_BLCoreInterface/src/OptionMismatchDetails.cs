/*
 * Records which options are used by which nodes and keeps three views in step. The first is a raw
 * list of every (node, option) pair. The second holds one stored OptionDesItem per option ID,
 * which is also appended to UsedOptions. The third holds a list of distinct node names for each
 * option number. Add and Merge both funnel into AddData, so merged data follows the same
 * deduplication and family-widening rules, and GetNodesUsingOption reads the per-number node
 * lists.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using System.Collections.Generic;

namespace BL.Core.Interface
{
    /// <summary>
    /// 功能选项不匹配详情
    /// </summary>
    public class OptionMismatchDetails : IOptionMismatchDetails
    {
        /// <summary>
        /// 可操作的选项集合
        /// </summary>
        public OptionsCollection UsedOptions { get; set; } = new OptionsCollection();

        /// <summary>
        /// Keeps every pair passed in, duplicates included; Merge replays exactly this list into
        /// the receiving instance.
        /// </summary>
        private readonly List<(string nodeFullName, OptionDesItem optionDesItem)> _nodeUsedOptionPairs = new List<(string nodeFullName, OptionDesItem optionDesItem)>();

        /// <summary>
        /// Holds the first item seen for each option ID; later items with the same ID only widen
        /// its product family.
        /// </summary>
        private readonly Dictionary<OptionIDDefinition, OptionDesItem> _usedOperationsMap = new Dictionary<OptionIDDefinition, OptionDesItem>();

        /// <summary>
        /// Keyed by OptionInt rather than by OptionIDDefinition; node names within each list are
        /// distinct.
        /// </summary>
        private readonly Dictionary<int, List<string>> _usedOperationNodeMap = new Dictionary<int, List<string>>();

        /// <summary>
        /// 添加选项不匹配详情
        /// </summary>
        /// <param name="nodeFullName">使用选项的节点全名称</param>
        /// <param name="optionDesItem">选项详情</param>
        public void Add(string nodeFullName, OptionDesItem optionDesItem)
        {
            this.AddData(nodeFullName, optionDesItem);
        }

        /// <summary>
        /// 合并
        /// </summary>
        /// <param name="other">合并另一个实例</param>
        public void Merge(IOptionMismatchDetails other)
        {
            // Expects other to be an OptionMismatchDetails, because only its recorded pairs are
            // read and replayed through AddData.
            foreach (var pair in (other as OptionMismatchDetails)._nodeUsedOptionPairs)
            {
                var nodeFullName = pair.nodeFullName;
                var opDes = pair.optionDesItem;
                AddData(nodeFullName, opDes);
            }
        }

        /// <summary>
        /// 添加详情数据
        /// </summary>
        /// <param name="nodeFullName">使用选项的节点全名称</param>
        /// <param name="optionDesItem">选项详情</param>
        public void AddData(string nodeFullName, OptionDesItem optionDesItem)
        {
            _nodeUsedOptionPairs.Add((nodeFullName, optionDesItem));
            var optionID = optionDesItem.OptionID;
            OptionDesItem exists;
            if (!this._usedOperationsMap.TryGetValue(optionID, out exists))
            {
                this._usedOperationsMap[optionID] = optionDesItem;
                this.UsedOptions.OptionsList.Add(optionDesItem);
            }
            else
            {
                // Changes the stored first item, which is the same object held in
                // UsedOptions.OptionsList. Example: a stored family of A and an incoming family of
                // B leave A | B, and the incoming item is not added.
                exists.OptionProductFamily |= optionDesItem.OptionProductFamily;
            }

            var optionInt = optionDesItem.OptionID.OptionInt;
            List<string> refNodes;
            if (!this._usedOperationNodeMap.TryGetValue(optionInt, out refNodes))
            {
                refNodes = new List<string>();
                this._usedOperationNodeMap[optionInt] = refNodes;
            }

            // Adding node N twice for the same option leaves one entry here, even though
            // _nodeUsedOptionPairs records both calls.
            if (!refNodes.Contains(nodeFullName))
            {
                refNodes.Add(nodeFullName);
            }
        }

        /// <summary>
        /// 取得使用选项优化的节点名称数组
        /// </summary>
        /// <param name="optionInt">选项编码</param>
        /// <returns>使用选项的节点名称数组</returns>
        public string[] GetNodesUsingOption(int optionInt)
        {
            List<string> nodes;
            if (this._usedOperationNodeMap.TryGetValue(optionInt, out nodes))
            {
                // Returns a copy, so callers cannot change the stored list; an option number that
                // was never added gives an empty array.
                return nodes.ToArray();
            }

            return new string[0];
        }
    }
}
