using System;
using System.IO;
using System.Text;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace CPSLicensingService
{
    /// <summary>
    /// The local licence store of the desktop program: the host ID of this computer, the capability
    /// response that the licence server gave for the application, and the one it gave for each
    /// radio. It keeps only what the licensing client returned; it makes no licence itself.
    /// Everything lives in one folder under the common application data folder.
    /// </summary>
    public abstract class LocalLicenseStore : ICpsDbAccessService
    {
        private const string HostIdFile = "HostID.txt";
        private const string ApplicationFile = "Application.bin";
        private const string RadioFolder = "Radios";

        private readonly string _folder;
        private readonly object _lock = new object();

        /// <param name="folder">The store folder's parts, below the common application data folder.</param>
        protected LocalLicenseStore(params string[] folder)
        {
            _folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine(folder));
        }

        /// <summary>
        /// Creates the store folder; what is already stored stays.
        /// </summary>
        public void InitalizeDB()
        {
            Directory.CreateDirectory(Path.Combine(_folder, RadioFolder));
        }

        public bool IsDatabaseExist()
        {
            return Directory.Exists(Path.Combine(_folder, RadioFolder));
        }

        /// <summary>
        /// The host ID is made once, on first use, and read back from the store after that.
        /// </summary>
        public string CreateHostID()
        {
            lock (_lock)
            {
                InitalizeDB();
                string path = Path.Combine(_folder, HostIdFile);
                if (File.Exists(path))
                {
                    string stored = File.ReadAllText(path, Encoding.UTF8).Trim();
                    if (stored.Length > 0)
                        return stored;
                }

                string hostId = Guid.NewGuid().ToString("N").ToUpperInvariant();
                File.WriteAllText(path, hostId, Encoding.UTF8);
                return hostId;
            }
        }

        /// <summary>
        /// Keeps the application's capability response; it must be for this computer's host ID.
        /// </summary>
        public void RegisterFeatureInDatabase(string hostID, byte[] capabilityResponse)
        {
            if (!string.Equals(hostID, CreateHostID(), StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The host ID is not this computer's.", nameof(hostID));
            Write(Path.Combine(_folder, ApplicationFile), capabilityResponse);
        }

        /// <returns>The application's capability response, or null when none is stored.</returns>
        public byte[] GetApplicationFeatures()
        {
            return Read(Path.Combine(_folder, ApplicationFile));
        }

        public void RegisterRadioLicense(string radioID, byte[] capabilityResponse)
        {
            Write(RadioPath(radioID), capabilityResponse);
        }

        /// <returns>The radio's capability response, or null when none is stored.</returns>
        public byte[] GetRadioFeatures(string radioID)
        {
            return Read(RadioPath(radioID));
        }

        /// <summary>
        /// A radio's file is named by the hex of its ID's UTF-8 bytes, so any ID makes a valid name.
        /// </summary>
        private string RadioPath(string radioID)
        {
            if (string.IsNullOrEmpty(radioID))
                throw new ArgumentNullException(nameof(radioID));
            byte[] bytes = Encoding.UTF8.GetBytes(radioID);
            return Path.Combine(_folder, RadioFolder, BitConverter.ToString(bytes).Replace("-", string.Empty) + ".bin");
        }

        private void Write(string path, byte[] capabilityResponse)
        {
            if (capabilityResponse == null)
                throw new ArgumentNullException(nameof(capabilityResponse));
            lock (_lock)
            {
                InitalizeDB();
                File.WriteAllBytes(path, capabilityResponse);
            }
        }

        private byte[] Read(string path)
        {
            lock (_lock)
            {
                return File.Exists(path) ? File.ReadAllBytes(path) : null;
            }
        }
    }

    /// <summary>
    /// The PCR program's store, next to its licensing log folder (CpsBootstrapper).
    /// </summary>
    public class PcrDbAccessService : LocalLicenseStore
    {
        public PcrDbAccessService() : base("Pritatro", "MOTOTRBO CPS 2.0", "Licensing", "Store") { }
    }

    /// <summary>
    /// The store of the other PACs, next to their licensing log folder (CpsBootstrapper).
    /// </summary>
    public class CpsDbAccessService : LocalLicenseStore
    {
        public CpsDbAccessService() : base("Pritatro", "CPS 2.0", "Licensing", "Store") { }
    }
}
