using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.ResourceRepository.RadioCentral;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using RFResourceRepository;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// A warpper of all resource managers
    /// </summary>
    public static class ResourcesWrapper
    {
        /// <summary>
        /// Until SetPacRc is called, lookups use only the three common resource sets, because
        /// PACType.All adds no product-specific set.
        /// </summary>
        private static IResourcesWrapperInstance _instance = new ResourcesWrapperInstance(PACType.All);
        public static bool? IsRadioCentral { get; private set; }

        /// <summary>
        /// Replaces the shared instance on every call. A null isRadioCentral keeps the previous
        /// flag, so a later call that changes only the product line keeps Radio Central on. After
        /// Reset the flag reads as false.
        /// </summary>
        public static void SetPacRc(PACType pac, bool? isRadioCentral = null)
        {
            if (isRadioCentral != null)
                IsRadioCentral = isRadioCentral;
            _instance = new ResourcesWrapperInstance(pac, IsRadioCentral.GetValueOrDefault());
        }

        public static void Reset()
        {
            IsRadioCentral = null;
            _instance = new ResourcesWrapperInstance(PACType.All);
        }

        public static bool GetResourceValue(string resourceId, out string resourceValue, string[] args = null)
        {
            if (_instance == null)
            {
                throw new LegacyCommonException(CommonErrorCode.AssertValidationFailure, "_instance");
            }

            return _instance.GetResourceValue(resourceId, out resourceValue, args);
        }

        public static string GetResourceValue(this string resourceId, string[] args = null)
        {
            if (_instance == null)
            {
                throw new LegacyCommonException(CommonErrorCode.AssertValidationFailure, "_instance");
            }

            return _instance.GetResourceValue(resourceId, args);
        }
    }
    /// <summary>
    /// A warpper of all resource managers
    /// </summary>
    public class ResourcesWrapperInstance : IResourcesWrapperInstance
    {
        /// <summary>
        /// Order matters: the first set that yields a value wins. The constructor puts
        /// product-specific sets ahead of these common ones and the Radio Central set ahead of all,
        /// so a key defined in several sets resolves to the most specific text.
        /// </summary>
        private readonly List<ResourceManager> _resourceManagers = new List<ResourceManager>
        {
            Resources.ResourceManager,
            RFResources.ResourceManager,
            RFErrorResources.ResourceManager
        };

        public PACType Pac { get; }
        public bool IsRadioCentral { get; }

        /// <summary>
        /// Initializes the ASTRO25/Classic/MOTOTRBO KeyName/Value pairs Dictionary from the resource manager
        /// </summary>
        public ResourcesWrapperInstance(PACType pac, bool isRadioCentral = false)
        {
            Pac = pac;
            IsRadioCentral = isRadioCentral;

            switch (Pac)
            {
                case PACType.ASTRO25:
                case PACType.MOTOTRBO:
                    // InsertRange at index 0 keeps the plain resources of the product line ahead
                    // of its error resources.
                    _resourceManagers.InsertRange(0, new[]
                    {
                        ASTRORFResources.ResourceManager,
                        ASTRORFErrorResources.ResourceManager,
                    });
                    break;

                case PACType.Classic:
                    _resourceManagers.InsertRange(0, new[]
                    {
                        PCRRFResources.ResourceManager,
                        PCRRFErrorResources.ResourceManager,
                    });
                    break;
            }

            if (IsRadioCentral)
            {
                _resourceManagers.Insert(0, RadioCentralResources.ResourceManager);
            }
        }

        /// <summary>
        /// Get the resource value by resource id.
        /// <remarks>the ResourceId shall be unique for all of the resource keys for Classic,ASTRO,MOTOTRBO.
        /// </remarks>
        /// </summary>
        /// <param name="resourceId">The Id of the resource.</param>
        /// <param name="resourceValue">The value of the resource.</param>
        /// <param name="args">Args to replace placeholders in the message</param>
        /// <returns></returns>
        public bool GetResourceValue(string resourceId, out string resourceValue, string[] args = null)
        {
            // resourceValue is always assigned. It is empty for an empty id and is the id itself
            // when no set has the key.
            resourceValue = GetResourceValue(resourceId, args);
            return FoundResource(resourceValue, resourceId);
        }

        /// <summary>
        /// Get the resource value by resource id.
        /// <remarks>the ResourceId shall be unique for all of the resource keys for Classic,ASTRO,MOTOTRBO.
        /// </remarks>
        /// </summary>
        /// <param name="resourceId">The Id of the resource.</param>
        /// <param name="args">Args to replace placeholders in the message</param>
        /// <returns></returns>
        public string GetResourceValue(string resourceId, string[] args = null)
        {
            string resourceValue = string.Empty;

            if (string.IsNullOrEmpty(resourceId))
            {
                return resourceValue;
            }

            resourceValue = GetResourceOriginalValue(resourceId);

            //If the resource Id is not available in the placeholder dictionary then one lets take the originall  
            //resource Id itself as result
            if (FoundResource(resourceValue, resourceId))
            {
                if (args != null && args.Any())
                {
                    // A malformed pattern returns the unformatted text. Any other failure falls
                    // back to the id, the same as the not-found result.
                    try
                    {
                        // A string[] passes as the params object[] by array covariance, so each
                        // element fills one placeholder. For example, "{0} of {1}" with ["3","5"]
                        // gives "3 of 5".
                        return string.Format(System.Globalization.CultureInfo.CurrentCulture, resourceValue, args);
                    }
                    catch (FormatException)
                    {
                        return resourceValue;
                    }
                    catch (Exception)
                    {
                        return resourceId;
                    }
                }

                return resourceValue;
            }

            return resourceId;
        }

        private string GetResourceOriginalValue(string resourceId)
        {
            var result = string.Empty;
            foreach (var resourceManager in _resourceManagers)
            {
                try
                {
                    // GetString returns null when a set lacks the key. Exceptions from one set are
                    // swallowed so the search goes on to the next set.
                    result = resourceManager.GetString(resourceId, System.Globalization.CultureInfo.CurrentCulture);
                    if (FoundResource(result, resourceId))
                    {
                        break;
                    }
                }
                catch
                {
                    // ignored
                }
            }

            // If no set matched, this holds whatever the last set returned, so callers check it
            // again with FoundResource.
            return result;
        }

        private static bool FoundResource(string resource, string resourceId)
        {
            // A value equal to its own id counts as missing, so a set that echoes the key does not
            // stop the search.
            return !string.IsNullOrEmpty(resource) && !string.Equals(resource, resourceId, StringComparison.Ordinal);
        }
    }
}
