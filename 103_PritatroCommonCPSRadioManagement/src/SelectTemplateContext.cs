/*
 * Holds the state for choosing templates: the radios involved, a view over the available
 * templates, the chosen TemplateBase items and a TotalCount. Radios, SelectedTemplates and
 * Templates call RaisePropertyChanged on each change of reference without looking at IsLoading.
 * TotalCount is a plain property that raises nothing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SelectTemplateContext : ContextBase
    {
        private IList<RadioBase> radios;
        private ObservableCollection<TemplateBase> selectedTemplates;
        private ICollectionView templates;

        public SelectTemplateContext()
        {
            // The selection starts as an empty ObservableCollectionFast, so it is not null until
            // null is assigned.
            selectedTemplates = new Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.ObservableCollectionFast<TemplateBase>();
        }

        public int TotalCount { get; set; }

        public IList<RadioBase> Radios
        {
            get
            {
                return radios;
            }

            set
            {
                if (value != radios)
                {
                    radios = value;
                    this.RaisePropertyChanged(@"Radios");
                }
            }
        }

        public ObservableCollection<TemplateBase> SelectedTemplates
        {
            get
            {
                return selectedTemplates;
            }

            set
            {
                if (value != selectedTemplates)
                {
                    selectedTemplates = value;
                    this.RaisePropertyChanged(@"SelectedTemplates");
                }
            }
        }

        /// <summary>
        /// As an ICollectionView, this leaves sorting, filtering and the current item to the view
        /// over whatever collection the caller wraps, not to this class.
        /// </summary>
        public ICollectionView Templates
        {
            get
            {
                return templates;
            }

            set
            {
                if (value != templates)
                {
                    templates = value;
                    this.RaisePropertyChanged(@"Templates");
                }
            }
        }
    }
}
