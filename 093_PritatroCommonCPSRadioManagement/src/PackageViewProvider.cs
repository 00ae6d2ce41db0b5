/*
 * Supplies pages of package models of one package type, optionally limited to a region, to a view
 * cache. FetchRange reads package summaries through the package management service, converts each
 * row to a UI model of type T and times the work. GetTotalCount gets the matching count from the
 * server accessor.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System.Collections.Generic; 
    using System.Diagnostics; 
    using ViewCache;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Server.CommonDBConstants;
    using Pritatro.CommonCPS.RadioManagement.Converters;


    /// <summary>
    /// Package View Provider class
    /// </summary>
    public class PackageViewProvider<T> : IItemsProvider<T>
        where T : PackageBase
    {
        /// <summary>
        /// package type
        /// </summary>
        private readonly PackageType PackageType;
        /// <summary>
        /// Stays null when the type-only constructor is used, and is passed unchanged to both the
        /// page query and the count query.
        /// </summary>
        private readonly int? Region;

        /// <summary>
        /// Constructor
        /// </summary>
        public PackageViewProvider(PackageType type)
        {
            PackageType = type;
        }

        public PackageViewProvider(PackageType type, int? region)
        {
            PackageType = type;
            Region = region;
        }

        public IList<T> FetchRange(int startIndex, int length, out int milliseconds)
        {
            var stopwatch = new Stopwatch(); 
            stopwatch.Start(); 

            var result = ServiceContainer.Instance.PackageManagementService.GetPackageSummaries(startIndex, length, PackageType, Region);

            var packageViews = new List<T>();
            foreach (var row in result)
            {
                var package = ModelConverter.ToUiModel(row);
                // The direct cast throws InvalidCastException if the converter returns a model
                // that is not a T, so the package type must match T.
                packageViews.Add((T)package);
            }
            stopwatch.Stop();
            // The elapsed time covers both the service call and the conversion loop.
            milliseconds = (int)stopwatch.ElapsedMilliseconds;

            return packageViews;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance(true, false).GetPackagesCount(PackageType, Region);
        }

        /// <summary>
        /// Package models get no validator.
        /// </summary>
        public void SetValidator(T item)
        {
        }
    }
}
