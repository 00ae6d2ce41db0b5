/*
 * A serializable cruncher payload that pairs a current and a target document with their current
 * and target PBA objects, plus package file names grouped by package type.
 */
namespace BL.Core.Interface
{
    using System;
    using System.Collections.Generic;
    using Pritatro.Common.Communication.Pba;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;

    [Serializable]
    public class CpsCruncherData : CruncherData
    {
        public IBLDocument CurrentDocument { get; set; }

        public IBLDocument TargetDocument { get; set; }

        public PbaObject CurrentPba { get; set; }

        public PbaObject TargetPba { get; set; }

        public Dictionary<PackageType, List<string>> PackageFileList { get; set; }
    }
}
