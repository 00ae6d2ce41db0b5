using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Core.Interface
{
    /// <summary>
    /// 特性检查结果
    /// </summary>
    public class BLFeatureOption
    {
        /// <summary>
        /// 特性名称
        /// </summary>
        public string FeatureName { get; set; }

        /// <summary>
        /// 特性状态
        /// </summary>
        public RadioFeatureStatus FeatureStatus { get; set; }

        /// <summary>
        /// 是否不匹配需要修复
        /// </summary>
        public bool IsMismatchNeedFix { get; set; }
    }
}
