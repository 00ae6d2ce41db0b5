/*
 * Holds, for a dialog context built on AddSetsContext, the full list of CA certificates and the
 * subset chosen from it; both are plain auto-properties, so assigning a new collection to either
 * raises no change notification.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddCACertificatesContext : AddSetsContext
    {
        /// <summary>
        /// ObservableCollection for list of CACertificates.
        /// </summary>
        public ObservableCollection<CACertificates> CACertificatesCollection
        {
            get;
            set;
        }

        /// <summary>
        /// List of selected CACertificates.
        /// </summary>
        public ObservableCollection<CACertificates> SelectedCACertificates
        {
            get;
            set;
        }
    }
}
