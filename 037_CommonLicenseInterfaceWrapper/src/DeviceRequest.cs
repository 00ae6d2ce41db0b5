/*
 * Wraps an MSI.DeviceRequest, the request that sendRequestToFNOServer and
 * sendRefreshRequestToFNOServer take. It holds the device details, the activation entries and the
 * requested feature counts. The list properties convert element by element between wrapper and
 * inner types.
 */
using System.Collections.Generic;

namespace CommonLicenseInterfaceWrapper
{
    public class DeviceRequest
    {
        private MSI.DeviceRequest wrapped = new MSI.DeviceRequest();

        static DeviceRequest() {
            CommonLicenseInterfaceDllLoader.Load();
        }

        public static implicit operator MSI.DeviceRequest(DeviceRequest parameter)
        {
            return parameter.wrapped;
        }

        public static implicit operator DeviceRequest(MSI.DeviceRequest parameter)
        {
            return new DeviceRequest() { wrapped = parameter };
        }

        public List<ActivationInfo> activationInfoList {
            get {
                // Each get builds a new list of wrappers, so Add or Remove on the result leaves
                // the inner request unchanged; to change it, assign a whole list.
                var activationInfoLists = new List<ActivationInfo>();

                foreach (var a in wrapped.activationInfoList)
                {
                    activationInfoLists.Add(a);
                }
                return activationInfoLists;
            }
            set
            {
                // The stored list holds the inner objects of the given wrappers, so later edits to
                // those wrappers still reach the request; a null list or a null element throws
                // NullReferenceException.
                var borkedActivationInfoLists = new List<MSI.ActivationInfo>();

                foreach (var a in value)
                {
                    borkedActivationInfoLists.Add(a);
                }
                wrapped.activationInfoList = borkedActivationInfoLists;
            }
        }
        /// <summary>
        /// Unlike the lists, the returned wrapper shares the inner device object, so setting its
        /// properties changes the request.
        /// </summary>
        public DeviceInfo deviceInfo { get => wrapped.deviceInfo; set => wrapped.deviceInfo = value; }
        public List<FeatureInfoCount> featureInfoCountList
        {
            get
            {
                var featureInfoCountLists = new List<FeatureInfoCount>();

                foreach (var a in wrapped.featureInfoCountList)
                {
                    featureInfoCountLists.Add(a);
                }
                return featureInfoCountLists;
            }
            set
            {
                // Follows the same rules as the activation list setter: elements are unwrapped one
                // by one, and a null list or element throws.
                var borkedFeatureInfoCountLists = new List<MSI.FeatureInfoCount>();

                foreach (var a in value)
                {
                    borkedFeatureInfoCountLists.Add(a);
                }
                wrapped.featureInfoCountList = borkedFeatureInfoCountLists;
            }
        }
    }
}
