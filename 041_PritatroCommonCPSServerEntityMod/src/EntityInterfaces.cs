using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Marks a radio that can be given a provisioning package (Matrix, APX).
    /// </summary>
    public interface IProvisioned
    {
    }

    /// <summary>
    /// Marks a firmware package that can come from the cloud.
    /// </summary>
    public interface ICloudFirmware
    {
    }

    /// <summary>
    /// A radio of the PBB (broadband) kind.
    /// </summary>
    public interface IPBBRadio
    {
        string IMEI { get; set; }

        string ManufacturerName { get; set; }

        string ProductIdentifier { get; set; }
    }

    /// <summary>
    /// A codeplug of a PBB (broadband) radio: its firmware, provisioning, home set, applications
    /// and certificates.
    /// </summary>
    public interface IPBBCodeplug
    {
        string AppCFS { get; set; }

        string AppSetting { get; set; }

        bool? IsStaged { get; set; }

        bool? IsFactoryReset { get; set; }

        string MCIFProfileName { get; set; }

        string MCIFVersion { get; set; }

        string RetrievedLogFileName { get; set; }

        byte[] UEFileContent { get; set; }

        Guid? TELTERAFirmwareUuid { get; set; }

        string TELTERAFirmwareVersion { get; set; }

        TELTERAFirmware TELTERAFirmware { get; set; }

        Guid? TELTERAHomeSetUuid { get; set; }

        TELTERAHomeSet TELTERAHomeSet { get; set; }

        Guid? ProvisioningUuid { get; set; }

        TELTERAProvisioning Provisioning { get; set; }

        List<TELTERAApplication> TELTERAApplications { get; set; }

        List<TELTERACertificate> TELTERACertificates { get; set; }
    }
}
