/*
 * Wraps one server-side IP program system entity for the UI, and the entity's runtime subtype
 * (Other, DMR3 or LE) decides which fields apply. SystemType reads that subtype. The CMSS and
 * master host views, Port, NetworkID and AuthenticationKey all go through SystemType or through
 * the typed casts at the bottom, and they return null or false where a field does not fit the
 * subtype. Setters write straight into the wrapped entity and raise change notifications unless
 * IsLoading is set. Per-field error strings feed the string indexer, and
 * CreateNewIPProgramSystemUIModel builds a wrapper around a new entity of the requested type.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class IPProgramSystem : EntityWrapper<Pritatro.CommonCPS.Server.EntityModel.IPProgramSystem>
    {
        public IPProgramSystem(Pritatro.CommonCPS.Server.EntityModel.IPProgramSystem rawData)
            : base(rawData)
        {
        }

        /// <summary>
        /// Maps ID onto the entity's Uuid. Assigning null is ignored, so the existing Uuid stays.
        /// </summary>
        public override Guid? ID
        {
            get
            {
                return Entity.Uuid;
            }
            set
            {
                if (value.HasValue)
                {
                    Entity.Uuid = value.Value;
                }
            }
        }

        public int? ReferenceCount
        {
            get
            {
                return Entity.ReferenceCount;
            }
            set
            {
                if (value != Entity.ReferenceCount)
                {
                    Entity.ReferenceCount = value;
                    if (!IsLoading)
                        RaisePropertyChanged("ReferenceCount");
                }
            }
        }

        public string Alias
        {
            get
            {
                return Entity.Alias;
            }
            set
            {
                if (!string.Equals(Entity.Alias, value, StringComparison.Ordinal))
                {
                    Entity.Alias = value;
                    if (!IsLoading)
                        RaisePropertyChanged("Alias");
                }
            }
        }

        public string HostNameOrAddress
        {
            get
            {
                return Entity.HostNameOrAddress;
            }
            set
            {
                if (!string.Equals(Entity.HostNameOrAddress, value, StringComparison.Ordinal))
                {
                    Entity.HostNameOrAddress = value;
                    // CMSSHostNameOrAddress and MasterHostNameOrAddress are views of this same
                    // field, so all three are announced to keep every bound editor in step.
                    if (!IsLoading)
                        RaisePropertyChanged("HostNameOrAddress");
                    if (!IsLoading)
                        RaisePropertyChanged("CMSSHostNameOrAddress");
                    if (!IsLoading)
                        RaisePropertyChanged("MasterHostNameOrAddress");
                }
            }
        }

        /// <summary>
        /// Shares storage with HostNameOrAddress, but only for Other and DMR3 systems; on an LE
        /// system the getter returns null and the setter drops the value. For example, on a DMR3
        /// entity, setting this to a host writes HostNameOrAddress and raises all three
        /// notifications.
        /// </summary>
        public string CMSSHostNameOrAddress
        {
            get
            {
                if (this.SystemType == IPProgramSystemType.Other || this.SystemType == IPProgramSystemType.DMR3)
                {
                    return this.HostNameOrAddress;
                }
                return null;
            }
            set
            {
                if (this.SystemType == IPProgramSystemType.Other || this.SystemType == IPProgramSystemType.DMR3)
                {
                    this.HostNameOrAddress = value;
                }
            }
        }

        /// <summary>
        /// The LE counterpart of CMSSHostNameOrAddress: it reads and writes HostNameOrAddress only
        /// when SystemType is LE, and otherwise returns null and ignores assignments.
        /// </summary>
        public string MasterHostNameOrAddress
        {
            get
            {
                if (this.SystemType == IPProgramSystemType.LE)
                {
                    return this.HostNameOrAddress;
                }
                return null;
            }
            set
            {
                if (this.SystemType == IPProgramSystemType.LE)
                {
                    this.HostNameOrAddress = value;
                }
            }
        }
        
        /// <summary>
        /// When the entity casts to IPProgramSystemOther, the getter returns null and the setter
        /// does nothing. For any other entity, both read and write Entity.Port.
        /// </summary>
        public int? Port
        {
            get
            {
                if (this.OtherEntity == null)
                {
                    return Entity.Port;
                }
                return null;
            }
            set
            {
                if (this.OtherEntity == null && value != Entity.Port)
                {
                    Entity.Port = value;
                    if (!IsLoading)
                        RaisePropertyChanged("Port");
                }
            }
        }

        public IPProgramSystemType? SystemType
        {
            get
            {
                // Compares exact runtime types, so a subclass of one of these three entity types
                // is not matched and ends in the NotSupportedException. Every property that
                // consults SystemType throws in that case.
                if (Entity.GetType() == typeof(IPProgramSystemOther))
                {
                    return IPProgramSystemType.Other;
                }
                if(Entity.GetType() == typeof(IPProgramSystemDMR3))
                {
                    return IPProgramSystemType.DMR3;
                }
                if(Entity.GetType() == typeof(IPProgramSystemLE))
                {
                    return IPProgramSystemType.LE;
                }
                throw new NotSupportedException("System type not supported");
            }
        }

        /// <summary>
        /// Applies only when the DMR3Entity cast succeeds. On any entity that is not an
        /// IPProgramSystemDMR3 it reads null and ignores writes.
        /// </summary>
        public int? NetworkID
        {
            get
            {
                if (this.DMR3Entity != null)
                {
                    return DMR3Entity.NetworkID;
                }
                return null;
            }
            set
            {
                if (this.DMR3Entity != null && value != DMR3Entity.NetworkID)
                {
                    DMR3Entity.NetworkID = value;
                    if (!IsLoading)
                        RaisePropertyChanged("NetworkID");
                }
            }
        }
        
        /// <summary>
        /// Follows the same pattern for LE entities: the key is read and written only through
        /// LEEntity, and the ordinal comparison means a change of letter case counts as a change.
        /// </summary>
        public string AuthenticationKey
        {
            get
            {
                if (this.LEEntity != null)
                {
                    return LEEntity.AuthenticationKey;
                }
                return null;
            }
            set
            {
                if (this.LEEntity != null && !string.Equals(LEEntity.AuthenticationKey, value, StringComparison.Ordinal))
                {
                    LEEntity.AuthenticationKey = value;
                    if (!IsLoading)
                        RaisePropertyChanged("AuthenticationKey");
                }
            }
        }

        public override string Comments
        {
            get
            {
                return Entity.Comment;
            }
            set
            {
                if (!string.Equals(Entity.Comment, value, StringComparison.Ordinal))
                {
                    Entity.Comment = value;
                    if (!IsLoading)
                        RaisePropertyChanged("Comments");
                }
            }
        }

        #region Non-Data Contract

        /// <summary>
        /// The members below are kept on the wrapper, not in the entity. Apart from the derived
        /// CMSS and master variants, each is a plain auto-property.
        /// </summary>
        public byte[] Timestamp
        {
            get; set;
        }

        public bool IsAliasEditable
        {
            get; set;
        }

        public bool IsHostNameOrAddressEditable
        {
            get; set;
        }

        /// <summary>
        /// Equals IsHostNameOrAddressEditable for Other and DMR3 systems and is false for LE.
        /// IsCMSSHostNameOrAddressApplicable below returns exactly the same value.
        /// </summary>
        public bool IsCMSSHostNameOrAddressEditable
        {
            get
            {
                if (this.SystemType == IPProgramSystemType.Other || this.SystemType == IPProgramSystemType.DMR3)
                {
                    return this.IsHostNameOrAddressEditable;
                }
                return false;
            }
        }

        public bool IsCMSSHostNameOrAddressApplicable
        {
            get
            {
                if (this.SystemType == IPProgramSystemType.Other || this.SystemType == IPProgramSystemType.DMR3)
                {
                    return this.IsHostNameOrAddressEditable;
                }
                return false;
            }
        }

        /// <summary>
        /// Mirrors the CMSS pair for LE systems: both the editable and applicable flags equal
        /// IsHostNameOrAddressEditable on LE and are false otherwise.
        /// </summary>
        public bool IsMasterHostNameOrAddressEditable
        {
            get
            {
                return this.SystemType == IPProgramSystemType.LE && IsHostNameOrAddressEditable;
            }
        }

        public bool IsMasterHostNameOrAddressApplicable
        {
            get
            {
                return this.SystemType == IPProgramSystemType.LE && IsHostNameOrAddressEditable;
            }
        }

        public bool IsPortEditable
        {
            get; set;
        }

        public bool IsPortApplicable
        {
            get; set;
        }

        public bool IsNetworkIDEditable
        {
            get; set;
        }

        public bool IsNetworkIDApplicable
        {
            get; set;
        }

        public bool IsAuthenticationKeyEditable
        {
            get; set;
        }

        public bool IsAuthenticationKeyApplicable
        {
            get; set;
        }

        public string AliasError
        {
            get; set;
        }

        public string HostNameOrAddressError
        {
            get; set;
        }

        /// <summary>
        /// Returns the shared HostNameOrAddressError on LE systems and an empty string otherwise,
        /// so a host error shows only on the editor that applies.
        /// </summary>
        public string MasterHostNameOrAddressError
        {
            get
            {
                if (this.SystemType == IPProgramSystemType.LE)
                {
                    return HostNameOrAddressError;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same mapping for the CMSS host view, passing the shared error through on Other
        /// and DMR3 systems.
        /// </summary>
        public string CMSSHostNameOrAddressError
        {
            get
            {
                if (this.SystemType == IPProgramSystemType.Other || this.SystemType == IPProgramSystemType.DMR3)
                {
                    return HostNameOrAddressError;
                }
                return string.Empty;
            }
        }

        public string PortError
        {
            get; set;
        }

        public string NetworkIDError
        {
            get; set;
        }

        public string AuthenticationKeyError
        {
            get; set;
        }
        #endregion

        /// <summary>
        /// These casts return null when the entity is not of the named type or derived from it,
        /// which is how Port, NetworkID and AuthenticationKey decide whether they apply.
        /// </summary>
        protected Pritatro.CommonCPS.Server.EntityModel.IPProgramSystemOther OtherEntity
        {
            get
            {
                return this.Entity as Pritatro.CommonCPS.Server.EntityModel.IPProgramSystemOther;
            }
        }
        protected Pritatro.CommonCPS.Server.EntityModel.IPProgramSystemDMR3 DMR3Entity
        {
            get
            {
                return this.Entity as Pritatro.CommonCPS.Server.EntityModel.IPProgramSystemDMR3;
            }
        }
        protected Pritatro.CommonCPS.Server.EntityModel.IPProgramSystemLE LEEntity
        {
            get
            {
                return this.Entity as Pritatro.CommonCPS.Server.EntityModel.IPProgramSystemLE;
            }
        }

        /// <summary>
        /// Looks up the error for a property name during validation binding. Each known name passes
        /// its stored error string to the base Validate and yields an empty string when that
        /// succeeds, otherwise the base Error text; unknown names always yield an empty string. The
        /// two host views get their error through the SystemType mapping above.
        /// </summary>
        public override string this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
                    case "Alias":
                        return Validate(this.AliasError) ? String.Empty : Error;
                    case "MasterHostNameOrAddress":
                        return Validate(this.MasterHostNameOrAddressError) ? String.Empty : Error;
                    case "CMSSHostNameOrAddress":
                        return Validate(this.CMSSHostNameOrAddressError) ? String.Empty : Error;
                    case "HostNameOrAddress":
                        return Validate(this.HostNameOrAddressError) ? String.Empty : Error;
                    case "Port":
                        return Validate(this.PortError) ? String.Empty : Error;
                    case "NetworkID":
                        return Validate(this.NetworkIDError) ? String.Empty : Error;
                    case "AuthenticationKey":
                        return Validate(this.AuthenticationKeyError) ? String.Empty : Error;
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Builds a blank entity of the requested subtype and wraps it, so SystemType and the typed
        /// casts work from the start. For example, DMR3 creates an IPProgramSystemDMR3, which makes
        /// NetworkID applicable. A value outside the three cases throws NotImplementedException.
        /// </summary>
        public static IPProgramSystem CreateNewIPProgramSystemUIModel(IPProgramSystemType type)
        {
            Pritatro.CommonCPS.Server.EntityModel.IPProgramSystem rawData = null;
            switch (type)
            {
                case Pritatro.CommonCPS.Server.CommonDBConstants.IPProgramSystemType.Other:
                    rawData = new Pritatro.CommonCPS.Server.EntityModel.IPProgramSystemOther();
                    break;
                case Pritatro.CommonCPS.Server.CommonDBConstants.IPProgramSystemType.DMR3:
                    rawData = new Pritatro.CommonCPS.Server.EntityModel.IPProgramSystemDMR3();
                    break;
                case Pritatro.CommonCPS.Server.CommonDBConstants.IPProgramSystemType.LE:
                    rawData = new Pritatro.CommonCPS.Server.EntityModel.IPProgramSystemLE();
                    break;
                default:
                    throw new NotImplementedException("IP program system type not implemented.");
            }
            return new IPProgramSystem(rawData);
        }

        public override String ToString()
        {
            return Entity.ToString();
        }

        /// <summary>
        /// Clearing HostNameOrAddressError also empties the master and CMSS host errors, since both
        /// are derived from it rather than stored.
        /// </summary>
        public override void CleanErrors()
        {
            base.CleanErrors();

            AliasError = string.Empty;          
            HostNameOrAddressError = string.Empty;
            PortError = string.Empty;
            NetworkIDError = string.Empty;
            AuthenticationKeyError = string.Empty;
        }

        /// <summary>
        /// Returns the entity's Clone result cast to the base entity type; the cast throws if Clone
        /// returns an object of an incompatible type.
        /// </summary>
        public Pritatro.CommonCPS.Server.EntityModel.IPProgramSystem GetCloneOfEntity()
        {
            return (Pritatro.CommonCPS.Server.EntityModel.IPProgramSystem)Entity.Clone();
        }
    }
}
