/*
 * Collects FindMappedBLRecsetForCPListEntry resolvers only from BLRecsetResolverAttribute markings
 * that are not flagged as CP record resolvers. The flagged ones are picked up by
 * CPRecordResolverCallback instead.
 */
using BL.Compile.Interface;

namespace BL.Compile.Service.Callback
{
    class CPListEntryResolverCallback : IdentifiedCallback<FindMappedBLRecsetForCPListEntry, BLRecsetResolverAttribute>
    {
        /// <summary>
        /// overwrite
        /// </summary>
        /// <param name="attr"></param>
        /// <returns></returns>
        public override bool IsTargetAttribute(BLRecsetResolverAttribute attr)
        {
            return !attr.IsCPRecordResolver;
        }
    }
}
