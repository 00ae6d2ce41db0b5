/*
 * Extends RfGuiPath with one flag, IsUnloadedSet, kept in _isUnloadSet. Its setter stores a
 * changed value but raises no change notification.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.Global;


namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class GuiResultItem : RfGuiPath
    {
        private bool _isUnloadSet = false;

        public bool IsUnloadedSet
        {
            get
            {
                return _isUnloadSet;
            }
            set
            {
                if (_isUnloadSet != value)
                {
                    _isUnloadSet = value;
                }
            }
        }
    }
}
