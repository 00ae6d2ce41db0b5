/*
 * Extends PcrFeatureDetail with a byte array that is set only in the constructor. The array
 * reference is stored as given, and its private setter stops reassignment from outside.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.Operations.PacSpecialLogic.CFS
{
    internal class PcrFeatureDetailInternal : PcrFeatureDetail
    {
        public PcrFeatureDetailInternal(string name, RegionName? region, PCR_CFSFeatureCode featureCode, 
            MatrixCfsModelType supportedModelType, byte[] binaryCode) :
            base(name, region, featureCode, supportedModelType)
        {
            BinaryCode = binaryCode;
        }

        public byte[] BinaryCode { get; private set; }
    }
}
