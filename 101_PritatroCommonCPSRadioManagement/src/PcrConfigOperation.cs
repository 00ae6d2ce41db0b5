using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The desktop program's configuration operation for PCR radios: the packages of a codeplug
    /// are the lists of its Matrix codeplug, which the business logic fills.
    /// </summary>
    internal class PcrConfigOperation : ConfigOperation
    {
        protected override PACType PACType => PACType.PCR;

        public override List<Package> GetVAPackages(Codeplug codeplug)
        {
            return (codeplug as MatrixCodeplug)?.PCRVoiceAnnouncements?.ToList<Package>();
        }

        /// <summary>
        /// Only APX codeplugs carry CA certificate packages.
        /// </summary>
        public override List<Package> GetCACertificatePackages(Codeplug codeplug)
        {
            return null;
        }

        public override List<Package> GetTTSPackages(Codeplug codeplug)
        {
            return (codeplug as MatrixCodeplug)?.PCRTextToSpeechs?.ToList<Package>();
        }
    }
}
