/*
 * Specializes the shared compile manager for one product line, adding no state of its own. The
 * constructor hands the RF handler factory to the base class, the pacType property reports fixed
 * features, and the compile version check accepts any input. The base class receives these answers
 * through the overrides. No call order is required, since none of these members depend on each
 * other or on stored values.
 */
namespace TELTERA.RadioFeatures.CompileLogic
{
    using System;
    using System.Collections.Generic;
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using BL.RFHooksInterfaces;
    using Pritatro.Common.Communication.CommonUtil;

    using Pritatro.Common.Communication.Pba;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

    public class TELTERACompileManager : CompileManager
    {
        /// <summary>
        /// The factory goes straight to the base constructor; this class keeps no copy of it and
        /// declares no fields.
        /// </summary>
        public TELTERACompileManager(IRFHandlerFactory rfHandlerFactory)
            : base(rfHandlerFactory)
        {
        }

        /// <summary>
        /// Takes no product family or document, so every read returns the same FixedFeatures value,
        /// whichever product the base class is handling.
        /// </summary>
        protected override PACType pacType
        {
            get
            {
                return PACType.FixedFeatures;
            }
        }

        /// <summary>
        /// Returns true without reading any argument, so a null or empty version string, any
        /// product family and a null service are all accepted. A CP version such as "1.0" or "99.9"
        /// therefore passes this check in the same way.
        /// </summary>
        public override bool IsSupportedCPVersionForCompile(ProductFamily productFamily, string CPVersion, ICallbackService service)
        {
            return true;
        }

        public override bool IsBigEndian(ProductFamily productFamily)
        {
            throw new NotImplementedException();
        }

        public override bool ChecksumValidation(ProductFamily productFamily)
        {
            throw new NotImplementedException();
        }

        public override int GetPartitionValueByName(ProductFamily productFamily, string partName)
        {
            throw new NotImplementedException();
        }

        public override int GetPartitionNameByValue(ProductFamily productFamily, int partValue)
        {
            throw new NotImplementedException();
        }

        public override int GetCPLayoutStdByProductFamilty(ProductFamily productFamily)
        {
            throw new NotImplementedException();
        }

        public override string GetModelNumberFieldName(ProductFamily productFamily)
        {
            throw new NotImplementedException();
        }

        public override MVOEntry BuildMVOEntryFromPBA(ProductFamily productFamily, PbaObject pba, ICallbackService service, DeviceInfo devInfo)
        {
            throw new NotImplementedException();
        }

        public override void ProcessAppLicense(ProductFamily productFamily, MVOEntry mvoEntry)
        {
            throw new NotImplementedException();
        }

        public override void PreUnpackFixupHandling(IBLDocument doc, ICallbackService service)
        {
            throw new NotImplementedException();
        }

        public override bool IsSupportedCPVersionForDecompile(ProductFamily productFamily, string CPVersion, ICallbackService service)
        {
            throw new NotImplementedException();
        }

        public override bool IsSupportedLegacyCPVersionWoLayout(ProductFamily productFamily, string CPVersion, ICallbackService service)
        {
            throw new NotImplementedException();
        }

        public override string FormatCPVersionStrInPBA(ProductFamily productFamily, string ver)
        {
            throw new NotImplementedException();
        }
		
        public override int GetDynamicSize(ProductFamily productFamily, string version, PbaObject pba)
        {
            throw new NotImplementedException();
        }

        protected override Dictionary<PartitionType, int> GetPartitionMap(ProductFamily productFamily)
        {
            throw new NotImplementedException();
        }

        public override string ConstNamespacePrefix
        {
            get { throw new NotImplementedException(); }
        }
    }
}
