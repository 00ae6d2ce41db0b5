/*
 * Fills a Prism region with every view exported through MEF whose metadata names that region. The
 * fill runs both when MEF has satisfied the imports and when the behavior is attached to a region.
 * Whichever call comes first while Region is still null does nothing, and the later call performs
 * the adds. Views already in the region are skipped, so running both calls, or running again after
 * the exports change, adds no duplicates.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Microsoft.Practices.Prism.Regions;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
    [Export(typeof(AutoPopulateExportedViewsBehavior))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AutoPopulateExportedViewsBehavior : RegionBehavior, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Lazy entries expose their region metadata without creating the view. AllowRecomposition
        /// lets MEF replace this array when the set of exports changes.
        /// </summary>
        [ImportMany(AllowRecomposition = true)]
        public Lazy<object, IViewRegionRegistration>[] RegisteredViews { get; set; }

        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Called when MEF has satisfied all imports.
        /// </summary>
        public void OnImportsSatisfied()
        {
            AddRegisteredViews();
        }

        #endregion

        /// <summary>
        /// Runs when the behavior is attached.
        /// </summary>
        protected override void OnAttach()
        {
            AddRegisteredViews();
        }

        /// <summary>
        /// Adds all registered views to this region.
        /// </summary>
        void AddRegisteredViews()
        {
            if (Region != null)
            {
                foreach (var viewEntry in RegisteredViews)
                {
                    // Only entries registered for this region's name are considered, so views
                    // meant for other regions are never created here.
                    if (viewEntry.Metadata.RegionName == Region.Name)
                    {
                        // Reading Value creates the view the first time it is read, so only views
                        // that match this region get built.
                        object view = viewEntry.Value;

                        if (!Region.Views.Contains(view))
                        {
                            Region.Add(view);
                        }
                    }
                }
            }
        }
    }
}
