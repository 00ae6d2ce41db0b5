namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Encapsulates an ADFS ShareableSet Permission.
    /// </summary>
    public class AddShareableSetPermissionsModel : AddPermissionCommonModel
    {
        /// <summary>
        /// Permissions
        /// </summary>
        private bool _view = false;
        private bool _modify = false;

        /// <summary>
        /// Gets and sets the value of the permission 'view'
        /// </summary>
        public bool View
        {
            get
            {
                return _view;
            }

            set
            {
                if (value != _view)
                {
                    _view = value;
                    // The key is lowercase "view"; PermissionSelection must be assigned before
                    // this setter runs or it throws.
                    PermissionSelection["view"] = _view;
                    RaisePropertyChanged("View");
                }
            }
        }

        /// <summary>
        /// Gets and sets the value of the permission 'modify'
        /// </summary>
        public bool Modify
        {
            get
            {
                return _modify;
            }

            set
            {
                if (value != _modify)
                {
                    _modify = value;
                    // The key is lowercase "modify"; it is written only when the flag actually
                    // changes.
                    PermissionSelection["modify"] = _modify;
                    RaisePropertyChanged("Modify");
                }
            }
        }
    }
}
