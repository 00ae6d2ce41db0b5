/*
 * Event data holding a file path, one Package and a list of Package entries, serializable both as
 * a binary object and as a data contract.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    [Serializable]
    [DataContract]
    public class AnalysisPackageEventArgs: EventArgs
    {
        [DataMember]
        public string filePath { get; set; }

        [DataMember]
        public Package PackageInfo { get; set; }
        [DataMember]
        private IList<Server.EntityModel.Package> astroFWPackageInfos;

        [DataMember]
        public IList<Server.EntityModel.Package> AstroFWPackageInfos
        {
            get
            {
                // Null here, whether never set or set to null through the setter, is swapped for a
                // new empty list, so the getter never returns null.
                if (astroFWPackageInfos == null)
                {
                    astroFWPackageInfos = new List<Server.EntityModel.Package>();
                }

                return this.astroFWPackageInfos;
            }
            set { this.astroFWPackageInfos = value; }
        }
    }
}
