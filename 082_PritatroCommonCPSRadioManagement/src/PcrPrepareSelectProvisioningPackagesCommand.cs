/*
 * Narrows the base package-selection command to PCR radios. CanExecute accepts a list only when
 * every radio qualifies. UpdateVValue marks with "✔" the package the first radio already uses,
 * which is the mark PcrSelectProvisioningPackagesCommand looks for.
 */
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.Command;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public class PcrPrepareSelectProvisioningPackagesCommand : PrepareSelectProvisioningPackagesCommand
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras == null || !paras.Any())
            {
                throw new System.ArgumentNullException("paras");
            }
            IList<RadioBase> radios = paras[0] as IList<RadioBase>;
            // An empty list, or RuntimeInfo.RadioCentral being set, disables the command.
            if (!radios.Any() || RuntimeInfo.RadioCentral)
            {
                return false;
            }
            foreach (RadioBase radio in radios)
            {
                if (radio is PCRRadio)
                {
                    // Any radio that is not a PCRRadio of the PCR family with a codeplug version
                    // of at least "10.05.00" disables the whole command. The check is a
                    // character-by-character ordinal comparison, e.g. "10.05.01" passes while
                    // "10.04.00" fails at its fourth character.
                    if (Server.CommonDBConstants.ProductFamily.PCR.Equals(radio.ProductFamily) &&
                        string.Compare("10.05.00", radio.CodeplugVersion, System.StringComparison.OrdinalIgnoreCase) <= 0)
                    {
                        continue;
                    }
                }
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Only devices[0] is consulted, so with several radios only the first one's package is
        /// marked. The base caller runs this only for a non-empty list.
        /// </summary>
        protected override void UpdateVValue(IEnumerable<GeneralPackage> packages, IList<RadioBase> devices)
        {
            foreach (GeneralPackage package in packages)
            {
                if (devices[0] is PCRRadio)
                {
                    var device = devices[0] as PCRRadio;
                    if (package.Uuid == device.ProvisioningPackageUuid)
                    {
                        package.VValue = "✔";
                    }
                }
            }
        }
    }
}
