/*
 * Backs a package choice: it holds a set of GeneralPackage items and the radios involved, exposes
 * the package names as a list, and tracks which package is selected by its index. When no index
 * has been set, reading SelectedPackageIndex picks the first package whose VValue carries a check
 * mark, and SelectedPackage then reads the package at that position.
 */
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;


namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class SelectGeneralPackageContext : ContextBase
    {
        #region Properties
        public IEnumerable<GeneralPackage> Packages
        {
            get { return packages; }
            set
            {
                if (packages != value)
                {
                    packages = value;
                    RaisePropertyChanged("Packages");
                }
            }
        }
        public IEnumerable<RadioBase> Devices { get; set; }
        public List<string> PackageNames
        {
            get
            {
                if (Packages != null)
                {
                    // Builds a new list of names on each read, in package order; returns null
                    // while Packages is null.
                    return Packages.ToList().ConvertAll(x => x.Name);
                }
                return null;
            }
        }
        public int SelectedPackageIndex
        {
            get
            {
                // Index -1 means unset, and the default is looked up only once both Devices and
                // packages are assigned. Example: VValue values "", "✔", "✔" give index 1. With no
                // marked package the index stays -1 and the scan repeats on the next read.
                if (Devices != null && packages != null && selectedPackageIndex == -1)
                {
                    int index = 0;
                    foreach (var package in packages)
                    {
                        if (package.VValue == "✔")
                        {
                            selectedPackageIndex = index;
                            break;
                        }
                        index++;
                    }
                }
                return selectedPackageIndex;
            }
            set
            {
                if (selectedPackageIndex != value)
                {
                    selectedPackageIndex = value;
                    RaisePropertyChanged("SelectedPackageIndex");

                    // A new choice clears any non-empty ExceptionMessage.
                    if (!string.IsNullOrEmpty(ExceptionMessage))
                    {
                        ExceptionMessage = string.Empty;
                    }
                }
            }
        }
        public GeneralPackage SelectedPackage
        {
            get
            {
                // Uses the field, not the property, so the default lookup above has run only if
                // SelectedPackageIndex was read first; while the index is still -1, ElementAt
                // throws ArgumentOutOfRangeException.
                return packages.ElementAt(selectedPackageIndex);
            }
        }


        #endregion

        #region Data
        private IEnumerable<GeneralPackage> packages;
        private int selectedPackageIndex = -1;
        #endregion
    }
}
