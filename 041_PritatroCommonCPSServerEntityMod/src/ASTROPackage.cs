/*
 * Base contract for the ASTRO package types, adding a description string to Package; the KnownType
 * list lets the data contract serializer accept these subclasses wherever an ASTROPackage is
 * declared.
 */
using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// The base class for all kinds of firmware type.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [KnownType(typeof(ASTROFirmware))]
    [KnownType(typeof(ASTROLanguagePack))]
    [KnownType(typeof(ASTROVoiceAnnouncement))]
    [KnownType(typeof(ASTROTTSVoiceAnnouncement))]
    [KnownType(typeof(ASTROCACertificates))]
    public class ASTROPackage: Package
    {
        [DataMember]
        public string PackageDescription
        {
            get;
            set;
        }
    }
}
