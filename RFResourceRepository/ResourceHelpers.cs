using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace RFResourceRepository
{
    /// <summary>
    /// Looks up RF texts by resource id in a list of resource sets, the first set that has the id
    /// winning. An id that no set has (or a set that cannot be read) gives the id itself, so callers
    /// can always show something. Args fill the text's {0}, {1} ... placeholders.
    /// </summary>
    public abstract class RFResourceHelperBase
    {
        protected abstract IEnumerable<KeyValuePair<ResourceManager, CultureInfo>> ResourceSets { get; }

        public string GetRFResourceValueByResourceID(string resourceID, string[] args = null)
        {
            if (string.IsNullOrEmpty(resourceID))
            {
                return string.Empty;
            }

            foreach (var set in ResourceSets)
            {
                string value;
                try
                {
                    value = set.Key.GetString(resourceID, set.Value);
                }
                catch (MissingManifestResourceException)
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(value))
                {
                    return args != null && args.Length > 0 ? string.Format(CultureInfo.CurrentCulture, value, args) : value;
                }
            }

            return resourceID;
        }

        public string GetRFResourceByID(string resourceID, string[] args = null)
        {
            return GetRFResourceValueByResourceID(resourceID, args);
        }

        protected static KeyValuePair<ResourceManager, CultureInfo> Set(ResourceManager manager, CultureInfo culture)
        {
            return new KeyValuePair<ResourceManager, CultureInfo>(manager, culture);
        }
    }

    /// <summary>
    /// The ASTRO texts, then the common RF texts.
    /// </summary>
    public sealed class ASTROResourceHelper : RFResourceHelperBase
    {
        private static readonly ASTROResourceHelper instance = new ASTROResourceHelper();

        public static ASTROResourceHelper Instance()
        {
            return instance;
        }

        protected override IEnumerable<KeyValuePair<ResourceManager, CultureInfo>> ResourceSets
        {
            get
            {
                yield return Set(ASTRORFResources.ResourceManager, ASTRORFResources.Culture);
                yield return Set(ASTRORFErrorResources.ResourceManager, ASTRORFErrorResources.Culture);
                yield return Set(RFResources.ResourceManager, RFResources.Culture);
                yield return Set(RFErrorResources.ResourceManager, RFErrorResources.Culture);
            }
        }
    }

    /// <summary>
    /// The PCR texts, then the common RF texts.
    /// </summary>
    public sealed class PCRResourceHelper : RFResourceHelperBase
    {
        private static readonly PCRResourceHelper instance = new PCRResourceHelper();

        public static PCRResourceHelper Instance()
        {
            return instance;
        }

        protected override IEnumerable<KeyValuePair<ResourceManager, CultureInfo>> ResourceSets
        {
            get
            {
                yield return Set(PCRRFResources.ResourceManager, PCRRFResources.Culture);
                yield return Set(PCRRFErrorResources.ResourceManager, PCRRFErrorResources.Culture);
                yield return Set(RFResources.ResourceManager, RFResources.Culture);
                yield return Set(RFErrorResources.ResourceManager, RFErrorResources.Culture);
            }
        }
    }

    /// <summary>
    /// The texts of the product line set by Init (ASTRO for ASTRO25 and MOTOTRBO, PCR for Classic),
    /// then the common RF texts; before Init only the common ones.
    /// </summary>
    public sealed class RFResourceHelper : RFResourceHelperBase
    {
        private static readonly RFResourceHelper instance = new RFResourceHelper();
        private static PACType pac = PACType.All;

        public static RFResourceHelper Instance()
        {
            return instance;
        }

        public static void Init(PACType curPac)
        {
            pac = curPac;
        }

        /// <summary>
        /// The icon stored under the resource id in the common RF set, or null.
        /// </summary>
        public Bitmap GetRFIconByResourceID(string resourceID)
        {
            try
            {
                return RFResources.ResourceManager.GetObject(resourceID, RFResources.Culture) as Bitmap;
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }

        protected override IEnumerable<KeyValuePair<ResourceManager, CultureInfo>> ResourceSets
        {
            get
            {
                switch (pac)
                {
                    case PACType.ASTRO25:
                    case PACType.MOTOTRBO:
                        yield return Set(ASTRORFResources.ResourceManager, ASTRORFResources.Culture);
                        yield return Set(ASTRORFErrorResources.ResourceManager, ASTRORFErrorResources.Culture);
                        break;
                    case PACType.Classic:
                        yield return Set(PCRRFResources.ResourceManager, PCRRFResources.Culture);
                        yield return Set(PCRRFErrorResources.ResourceManager, PCRRFErrorResources.Culture);
                        break;
                }
                yield return Set(RFResources.ResourceManager, RFResources.Culture);
                yield return Set(RFErrorResources.ResourceManager, RFErrorResources.Culture);
            }
        }
    }
}
