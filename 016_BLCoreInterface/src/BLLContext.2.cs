namespace BL.Core.Interface
{
    /// <summary>
    /// 业务逻辑层的运行参数。
    /// 框架元素与和运行模式相关的元素应主动从这里获取。
    /// </summary>
    public class BLLContext
    {
        private static BLLContext defaultContext;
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

        /// <summary>
        /// 在进入开发环境之后选择了进入CPS模或RM模式.
        /// </summary>
        private bool _isCpsMode;

        /// <summary>
        /// 在进入开发环境之后选择了进入CPS兼容模式. 1.本模式仅限于维护旧系统，且不能更改表结构: 不能增删改字段等。 2.本模式下被阻止的功能：增删表、增删字段、调整字段类型、增删视图、修改属性字段长度（这个是由于历史原因需要的）等。
        /// </summary>
        private bool _isCpsUpgradeMode;

        public void SwitchToCpsMode()
        {
            _isCpsMode = true;
        }

        public void SwitchToRmMode()
        {
            _isCpsMode = false;
        }

        public bool IsCpsMode()
        {
            return _isCpsMode;
        }

        public bool IsRmMode()
        {
            return !_isCpsMode;
        }

        public void SetCpsUpgradeMode(bool isCpsUpgradeMode)
        {
            _isCpsUpgradeMode = isCpsUpgradeMode;
        }

        public bool IsCpsUpgradeMode()
        {
            return _isCpsUpgradeMode;
        }
    }
}
