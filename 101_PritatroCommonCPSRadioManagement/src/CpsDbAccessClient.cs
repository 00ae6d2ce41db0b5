/*
 * Static gateway to the CPS database service: the host assigns an ICpsDbAccessService through the
 * write-only DBService property, and each static method forwards its call to that instance
 * unchanged. The service must be assigned before any call, and since there is no getter, the
 * stored instance cannot be read back.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using System;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public static class CpsDbAccessClient
    {
        /// <summary>
        /// The service instance that instantiates the Cps Database Access Service
        /// </summary>
        private static ICpsDbAccessService _service;

        /// <summary>
        /// Write-only property; each assignment, null included, replaces the service that all later
        /// calls use.
        /// </summary>
        public static ICpsDbAccessService DBService
        {
            set
            {
                _service = value;
            }
        }

        public static void InitalizeDB()
        {
            // Throws an InvalidOperationException with no message if DBService was never set, so
            // nothing is forwarded.
            if (_service == null)
            {
                throw new InvalidOperationException();
            }

            _service.InitalizeDB();
        }

        public static Boolean IsDatabaseExist()
        {
            return _service.IsDatabaseExist();
        }
        public static void RegisterFeatureInDatabase(String hostID, Byte[] capabilityResponse)
        {
            if (_service == null)
            {
                throw new InvalidOperationException();
            }

            _service.RegisterFeatureInDatabase(hostID, capabilityResponse);
        }

        public static String CreateHostID()
        {
            if (_service == null)
            {
                throw new InvalidOperationException();
            }
            return _service.CreateHostID();
        }

        public static Byte[] GetApplicationFeatures()
        {
            if (_service == null)
            {
                throw new InvalidOperationException();
            }
            return _service.GetApplicationFeatures();
        }

        public static Byte[] GetRadioFeatures(String radioID)
        {
            if (_service == null)
            {
                throw new InvalidOperationException();
            }
            return _service.GetRadioFeatures(radioID);
        }

        public static void RegisterRadioLicenseInDatabase(String radioID, Byte[] capabilityResponse)
        {
            if(_service == null)
            {
                throw new InvalidOperationException();
            }
            // Forwards to the service's RegisterRadioLicense method, passing the radio ID and
            // capability response as given.
            _service.RegisterRadioLicense(radioID, capabilityResponse);
        }
    }
}
