namespace BL.Core.Interface
{
    using System.Runtime.CompilerServices;
    using BL.Core.Interface.Enums;

    /// <summary>
    /// Process-wide holder of the program mode and the separate upgrade flag; only DefaultContext
    /// exists since the constructor is private.
    /// </summary>
    public class BllContext
    {
        /// <summary>
        /// Starts in RM mode until SwitchToCpsMode is called.
        /// </summary>
        private ProgramModes _programMode = ProgramModes.RM;

        public static BllContext DefaultContext { get; }

        static BllContext()
        {
            DefaultContext = new BllContext();
        }

        private BllContext()
        {
        }

        //Cps upgrage mode should be independent from exiting Cps-R mode judgement function (which use attribute to judge)
        //Because in the future Cps upgrade mode will not be merged into Cps-R mode to make them mutually independent, so In most cases,need to do extra Cps upgrade mode judgement
        private bool _isCpsUpgradeMode;

        public void SwitchToCpsMode()
        {
            this._programMode = ProgramModes.CPS;
        }

        public void SwitchToRmMode()
        {
            this._programMode = ProgramModes.RM;
        }

        public bool IsCpsMode()
        {
            return this._programMode == ProgramModes.CPS;
        }

        public bool IsRmMode()
        {
            return this._programMode == ProgramModes.RM;
        }

        public ProgramModes GetProgramMode()
        {
            return this._programMode;
        }

        /// <summary>
        /// Set independently of the program mode, so callers must check both where upgrade
        /// behaviour matters.
        /// </summary>
        public void SetCpsUpgradeMode(bool isCpsUpgradeMode) => _isCpsUpgradeMode = isCpsUpgradeMode;
        public bool IsCpsUpgradeMode() => _isCpsUpgradeMode;
    }
}
