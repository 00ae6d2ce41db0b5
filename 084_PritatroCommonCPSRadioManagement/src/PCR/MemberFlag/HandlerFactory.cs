/*
 * Builds one flag handler per entry of the editor's handling order, giving each the BL field names
 * configured for its flag and the shared executor service. Handlers are stored by flag, so callers
 * can fetch one directly or enumerate them all in the handling order. Construction fails with
 * BadArgument when the service, the order list, a needed field-name map or a flag's field names
 * are missing or empty. It fails with FTInvalidEntitySchema for a flag that has no handler type.
 */
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.Fields.Interface;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.PCR.MemberFlag
{
    internal class HandlerFactory : IHandlerFactory
    {
        // This is a readonly list. Do not add/remove anything from this. 
        private readonly List<MemberFlagTypes> _flagsHandlingOrder;

        /// <summary>
        /// Keyed by flag; a flag listed twice in the order gets a fresh handler that replaces the
        /// earlier one.
        /// </summary>
        private readonly Dictionary<MemberFlagTypes, IMemberFlagHandler> _handlers = new Dictionary<MemberFlagTypes, IMemberFlagHandler>();

        public IEnumerable<IMemberFlagHandler> Items
        {
            get
            {
                // The order is re-read on every enumeration, and a duplicate flag in it yields the
                // same handler twice.
                foreach (var handlingOrder in _flagsHandlingOrder)
                {
                    yield return _handlers[handlingOrder];
                }
            }
        }

        /// <summary>
        /// Indexer to retrieve the specific hanlder from the Dictionary collection
        /// </summary>
        public IMemberFlagHandler this[MemberFlagTypes memberFlag]
        {
            get
            {
                IMemberFlagHandler handler;
                // A flag with no handler leaves handler at its default, so the indexer returns
                // null instead of throwing.
                _handlers.TryGetValue(memberFlag, out handler);
                return handler;
            }
        }

        

        public HandlerFactory(IPcrMemberFlagExecutorService service, IEditorPrependData editorPrependData)
        {
            if (service == null)
            {
                throw new LegacyCommonException(CommonErrorCode.BadArgument, "service");
            }
            // The list is kept by reference, not copied, so the factory and editorPrependData
            // share it.
            _flagsHandlingOrder = editorPrependData.FlagsHandlingOrder;
            
            if (_flagsHandlingOrder == null)
            {
                throw new LegacyCommonException(CommonErrorCode.BadArgument, "_flagsHandlingOrder");
            }
            foreach (var handlingFlag in _flagsHandlingOrder)
            {
                if (editorPrependData.BlFieldNamesForMemberFlags == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.BadArgument, "BlFieldNamesForMemberFlags");
                }
                var fieldNames = editorPrependData.BlFieldNamesForMemberFlags[handlingFlag];
                if (fieldNames == null ||! fieldNames.Any())
                {
                    throw new LegacyCommonException(CommonErrorCode.BadArgument, "fieldNames");
                }
                IMemberFlagHandler handler;
                // Only Priority1, Priority2, Affiliation and Permanent are supported.
                switch (handlingFlag)
                {
                    case MemberFlagTypes.Priority1:
                        handler = new Priority1Handler(fieldNames, service);
                        break;
                    case MemberFlagTypes.Priority2:
                        handler = new Priority2Handler(fieldNames, service);
                        break;
                    case MemberFlagTypes.Affiliation:
                        handler = new AffiliationHandler(fieldNames, service);
                        break;
                    case MemberFlagTypes.Permanent:
                        handler = new PermanentHandler(fieldNames, service);
                        break;
                    default:
                        throw new LegacyCommonException(CommonErrorCode.FTInvalidEntitySchema, handlingFlag.ToString());
                }
                _handlers[handlingFlag] = handler;
            }
        }
    }
}
