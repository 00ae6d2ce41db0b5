/*
 * Declares database setup and feature storage. Features are read and registered as raw byte
 * arrays, keyed by a host ID string or a radio ID.
 */
namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public interface ICpsDbAccessService
    {
        void InitalizeDB();

        byte[] GetApplicationFeatures();

        byte[] GetRadioFeatures(string radioID);

        string CreateHostID();

        void RegisterFeatureInDatabase(string hostID, byte[] capabilityResponse);

        void RegisterRadioLicense(string radioID, byte[] capabilityResponse);

        bool IsDatabaseExist();
    }
}
