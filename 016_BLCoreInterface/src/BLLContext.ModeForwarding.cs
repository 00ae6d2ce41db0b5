/*
 * Forwards every mode query and switch to the shared BllContext.DefaultContext and keeps no mode
 * of its own, so a switch made through this class or through BllContext is seen by both.
 */
namespace BL.Core.Interface
{
    /// <summary>
    /// 业务逻辑层的运行参数。
    /// 框架元素与和运行模式相关的元素应主动从这里获取。
    /// The mode itself is held by BllContext, which the program switches; this class reads and
    /// switches the same mode.
    /// </summary>
    public class BLLContext
    {
        private static BLLContext defaultContext;
        /// <summary>
        /// The instance is created on the first read and returned on every later read; it holds no
        /// state, so any other instance behaves the same as this one.
        /// </summary>
        public static BLLContext DefaultContext
        {
            get
            {
                if (defaultContext == null)
                {
                    defaultContext = new BLLContext();
                }

                return defaultContext;
            }
        }

        public void SwitchToCpsMode()
        {
            BllContext.DefaultContext.SwitchToCpsMode();
        }

        public void SwitchToRmMode()
        {
            BllContext.DefaultContext.SwitchToRmMode();
        }

        public bool IsCpsMode()
        {
            return BllContext.DefaultContext.IsCpsMode();
        }

        public bool IsRmMode()
        {
            return BllContext.DefaultContext.IsRmMode();
        }

        public void SetCpsUpgradeMode(bool isCpsUpgradeMode)
        {
            BllContext.DefaultContext.SetCpsUpgradeMode(isCpsUpgradeMode);
        }

        public bool IsCpsUpgradeMode()
        {
            return BllContext.DefaultContext.IsCpsUpgradeMode();
        }
    }
}
