using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// This class will be use when it need to warning user copy the paste data can not paste.
    /// </summary>
    public class CopyPasteWarningContext : ContextBase
    {
        /// <summary>
        /// The collection of filed can not paste.
        /// </summary>
        private ObservableCollection<FieldPasteWarningInfo> fieldCannotPastedList;
        public ObservableCollection<FieldPasteWarningInfo> FieldCannotPastedList
        {
            get
            {
                return fieldCannotPastedList;
            }
            set
            {
                if (value != fieldCannotPastedList)
                {
                    fieldCannotPastedList = value;
                    // Only this property is notified. CannotPasteDataWarning is derived from the
                    // list but is re-read only when a binding asks again. Nothing is raised while
                    // IsLoading.
                    if (!IsLoading) RaisePropertyChanged("FieldCannotPastedList");
                }
            }
        }

        /// <summary>
        /// storage the information of the highlighted radio to be overwrite in RTAD mode.
        /// </summary>
        private RadioBase  toPasteradio;
        public RadioBase ToPasteradio
        {
            get
            {
                return toPasteradio;
            }
            set
            {
                if (value != toPasteradio)
                {
                    toPasteradio = value;
                    if (!IsLoading) RaisePropertyChanged("ToPasteradio");
                }
            }
        }

        /// <summary>
        /// Storage the paste validated radio object.
        /// </summary>
        private Server.EntityModel.Radio validateRadio;
        public Server.EntityModel.Radio ValidateRadio
        {
            get
            {
                return validateRadio;
            }
            set
            {
                if (value != validateRadio)
                {
                    validateRadio = value;
                    if (!IsLoading) RaisePropertyChanged("ValidateRadio");
                }
            }
        }

        /// <summary>
        /// Whether the Radio Identity Data can tranfer phase one.
        /// </summary>
        private bool hasInvalidData;
        public bool HasInvalidData
        {
            get
            {
                return hasInvalidData;
            }
            set
            {
                if (value != hasInvalidData)
                {
                    hasInvalidData = value;
                    // InvalidDataWarning depends on this flag but is not notified along with it.
                    if (!IsLoading) RaisePropertyChanged("HasInvalidData");
                }
            }
        }

        /// <summary>
        /// Whether the Radio Identity Data can tranfer phase two.
        /// </summary>
        private List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> transferRadioIdentityForServer;
        public List<KeyValuePair<UIModelBase, IList<KeyValuePair<int, object>>>> TransferRadioIdentityForServer
        {
            get
            {
                return transferRadioIdentityForServer;
            }
            set
            {
                if (value != transferRadioIdentityForServer)
                {
                    transferRadioIdentityForServer = value;
                    if (!IsLoading) RaisePropertyChanged("TransferRadioIdentityForServer");
                }
            }
        }

        /// <summary>
        /// Store the warning data in paste.
        /// </summary>
        public string InvalidDataWarning
        {
            get
            {
                // Empty when there is no invalid data. Otherwise this is the fixed resource text.
                if (hasInvalidData)
                    return Resources.RM_RadioIdentityTransfer_InvalidDataWarning;
                else
                    return string.Empty;

            }
        }

        /// <summary>
        /// Store the warning data in paste.
        /// </summary>
        public string CannotPasteDataWarning
        {
            get
            {
                // Warns only when the list is non-null and holds at least one field. Null and
                // empty both give an empty string.
                if (fieldCannotPastedList != null && fieldCannotPastedList.Any())
                    return Resources.RM_RadioIdentityTransfer_CanNotPasteWarning;
                else
                    return string.Empty;
            }
        }
    }
}
