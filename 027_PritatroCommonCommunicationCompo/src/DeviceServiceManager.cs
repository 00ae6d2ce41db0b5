using System;
using Autofac;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.Component
{
    /// <summary>
    /// Hands out the device discovery and operation services that the communication modules
    /// registered, from a scope of its own that Dispose ends.
    /// </summary>
    public class DeviceServiceManager : IDisposable
    {
        private readonly ILifetimeScope _scope;

        public DeviceServiceManager(ILifetimeScope scope)
        {
            _scope = scope.BeginLifetimeScope();
        }

        public IDeviceDiscovery GetDeviceDiscoveryService(ProductFamily productFamily, WorkMode workMode, IDiscoveryServiceEvent discoveryEvent)
        {
            return _scope.Resolve<IDeviceDiscovery>(new TypedParameter(typeof(ProductFamily), productFamily),
                new TypedParameter(typeof(WorkMode), workMode), new TypedParameter(typeof(IDiscoveryServiceEvent), discoveryEvent));
        }

        public IDeviceOperation GetDeviceOperationService(IOperationServiceEvent operationEvent)
        {
            return _scope.Resolve<IDeviceOperation>(new TypedParameter(typeof(IOperationServiceEvent), operationEvent));
        }

        public void Dispose()
        {
            _scope.Dispose();
        }
    }
}
