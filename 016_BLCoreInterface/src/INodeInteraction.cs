/*
 * Message calls on a node. Every method but UnRegisterConcreteMessage takes a CPSErrorCodes code,
 * the posting and registering ones also take a MessageLevel, and the params overloads add string
 * parameters.
 */
using System.ServiceModel;
using Pritatro.Common.LegacyCustomException;

namespace BL.Core.Interface
{
    public interface INodeInteraction
    {
        void SendInvalidError(CPSErrorCodes errorCodeID);
        void SendInvalidError(CPSErrorCodes errorCodeID, params string[] parameters);
        CPSMessage InvalidError { get; }
        void PostVolatileMessage(MessageLevel msgLevel, CPSErrorCodes msgCode);
        void PostVolatileMessageWithParams(MessageLevel msgLevel, CPSErrorCodes msgCode, params string[] parameters);
        void RegisterConcreteMessage(MessageLevel msgLevel, CPSErrorCodes msgCode);
        void UnRegisterConcreteMessage();
    }
}
