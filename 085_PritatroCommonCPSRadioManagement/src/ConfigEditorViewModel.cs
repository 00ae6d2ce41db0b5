/*
 * Holds the constants and instance state of a configuration editor view model that is exported
 * through MEF; as a partial class, its other parts share these fields and read and update them.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using TALVINOR.RadioFeatures.Consts;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    using Set = Pritatro.CommonCPS.RadioManagement.UIModels.Set;
    [Export]
    public partial class ConfigEditorViewModel : ContainerViewModelBase<object>
    {
        #region constants
        /// <summary>
        /// Named strings and a separator character, kept as constants so every use refers to the
        /// same text.
        /// </summary>
        private const string WarningMessagesView = "WarningMessagesView";
        private const string Root = "Root";
        private const char MainViewIdSeprator = ':';
        #endregion

        #region field
        private SetCategory activeSetCategory;

        private bool _isHandlingNodeClick;
        #endregion

        #region Property

        private Configuration _configuration;

        private bool _isLeavingToConfigurationList;

        private bool _isShowingFields;

        /// <summary>
        /// Starts as true, unlike the other flags here, which start as false.
        /// </summary>
        private bool _noNeedToShowFields = true;

        /// <summary>
        /// Created along with the instance, so it is not null unless something reassigns it.
        /// </summary>
        private ObservableCollectionFast<Set> _selectedSets = new ObservableCollectionFast<Set>();

        private bool _isInEditor = false;

        private string _workingConfigFilePath;

        private ArchiveInfo _workingArchiveInfo;

        private FileStream _fileLock;
        #endregion

        /// <summary>
        /// Typed as the interface, so any ITreeNode implementation can be stored here; it is null
        /// until assigned.
        /// </summary>
        ITreeNode _targetNode;
    }
}
