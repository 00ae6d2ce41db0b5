/*
 * Holds a configuration and a view of the radios related to it, raising a change on each new
 * reference without checking IsLoading.
 */
using System.ComponentModel;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ShowRelatedRadiosContext : ContextBase
    {
        private Configuration configuration;
        private ICollectionView _relatedRadios;

        /// <summary>
        /// Setting the configuration does not rebuild RelatedRadios; the caller assigns both.
        /// </summary>
        public Configuration Configuration
        {
            get { return configuration; }
            set
            {
                if (this.configuration != value)
                {
                    this.configuration = value;
                    RaisePropertyChanged(() => Configuration);
                }
            }
        }

        public ICollectionView RelatedRadios
        {
            get { return _relatedRadios; }
            set
            {
                // Compares references, so assigning a fresh view over the same data still
                // notifies.
                if (_relatedRadios != value)
                {
                    _relatedRadios = value;
                    RaisePropertyChanged(() => RelatedRadios);
                }
            }
        }
    }
}
