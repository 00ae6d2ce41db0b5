namespace Pritatro.CommonCPS.Server.EntityModel.DataModelVersions
{
    using System;
    using System.Text.RegularExpressions;
    using Newtonsoft.Json;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataModel version information type
    /// </summary>
    [DataContract(IsReference = true)]
    [System.Serializable()]
    [JsonObject(IsReference = false)]
    public class DataModelVersionInfo : IComparable
    {
        /// <summary>
        /// Minimum acceptable value for major
        /// </summary>
        [System.NonSerialized]
        private const int MinMajor = 1;

        /// <summary>
        /// Maximum acceptable value for major
        /// </summary>
        [System.NonSerialized]
        private const int MaxMajor = 99;

        /// <summary>
        /// Minimum acceptable value for minor
        /// </summary>
        [System.NonSerialized]
        private const int MinMinor = 0;

        /// <summary>
        /// Maximum acceptable value for minor
        /// </summary>
        [System.NonSerialized]
        private const int MaxMinor = 9999;

        /// <summary>
        /// Digits of minor and build.
        /// </summary>
        [System.NonSerialized]
        private const int DigitsOfMinorAndBuild = 10000000;

        /// <summary>
        /// Maximum acceptable value for build
        /// </summary>
        [System.NonSerialized]
        private const int MaxBuild = 999;

        /// <summary>
        /// Digits of build.
        /// </summary>
        [System.NonSerialized]
        private const int DigitsOfBuild = 1000;

        /// <summary>
        /// Regex for extracting version.
        /// </summary>
        [System.NonSerialized]
        private static readonly Regex _regVersion = new Regex(@"(?<version>\d+(\.\d+)+)", RegexOptions.Compiled);

        /// <summary>
        /// Group name.
        /// </summary>
        [System.NonSerialized]
        private const string GrpVersion = "version";

        /// <summary>
        /// Version
        /// </summary>
        [DataMember]
        [JsonProperty("Version")]
        private Version _version;

        /// <summary>
        /// true if this instance is valid.
        /// false if this instance is invalid.
        /// </summary>
        [JsonIgnore]
        public bool Valid
        {
            get
            {
                // A valid version is major 1..99, minor 0..9999 and build at most 999; a build of
                // -1 (none set) is also valid.
                return
                    (null != _version)
                    && (MinMajor <= _version.Major) && (MaxMajor >= _version.Major)
                    && (MinMinor <= _version.Minor) && (MaxMinor >= _version.Minor)
                    && (MaxBuild >= _version.Build);
            }
        }


        /// <summary>
        /// Set version
        /// </summary>
        /// <param name="versionString">Version</param>
        internal void SetVersion(string versionString)
        {
            // The old value is cleared first, so input that does not parse leaves the instance
            // invalid instead of keeping the old version.
            _version = null;
            if (!string.IsNullOrEmpty(versionString))
            {
                // The first dotted number group anywhere in the text is taken, so "DM_3.12.5x"
                // gives "3.12.5".
                System.Text.RegularExpressions.Match m = _regVersion.Match(versionString);
                if (m.Success)
                {
                    string versionMatchValue = m.Groups[GrpVersion].Value;
                    if (!string.IsNullOrEmpty(versionMatchValue))
                    {
                        Version version = null;
                        // Version.TryParse takes 2 to 4 parts; one with more than 4 parts fails
                        // and leaves the version null.
                        if (Version.TryParse(versionMatchValue, out version))
                        {
                            // A zero build is dropped, so "2.1.0" and "2.1" give the same stored
                            // Version and compare equal; any revision part is always dropped.
                            if (version.Build > 0)
                            {
                                _version = new Version(version.Major, version.Minor, version.Build);
                            }
                            else
                            {
                                _version = new Version(version.Major, version.Minor);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Equality comparer.
        /// </summary>
        /// <param name="version1">The 1st version.</param>
        /// <param name="version2">The 2nd version.</param>
        /// <returns>true if the 2 versions are same.</returns>
        public static bool operator ==(DataModelVersionInfo version1, DataModelVersionInfo version2)
        {
            // Works with nulls: two null operands, or two invalid instances, are equal.
            return (0 == CompareDataModelVersionInfos(version1, version2));
        }

        /// <summary>
        /// Not Equality comparer.
        /// </summary>
        /// <param name="version1">The 1st version.</param>
        /// <param name="version2">The 2nd version.</param>
        /// <returns>true if the 2 versions are NOT same.</returns>
        public static bool operator !=(DataModelVersionInfo version1, DataModelVersionInfo version2)
        {
            return (0 != CompareDataModelVersionInfos(version1, version2));
        }

        /// <summary>
        /// Is less than comparer.
        /// </summary>
        /// <param name="version1">The 1st version.</param>
        /// <param name="version2">The 2nd version.</param>
        /// <returns>true if the 1st version is less than the 2nd version.</returns>
        public static bool operator <(DataModelVersionInfo version1, DataModelVersionInfo version2)
        {
            return (0 > CompareDataModelVersionInfos(version1, version2));
        }

        /// <summary>
        /// Is less than or equal to comparer.
        /// </summary>
        /// <param name="version1">The 1st version.</param>
        /// <param name="version2">The 2nd version.</param>
        /// <returns>true if the 1st version is less than or equal to the 2nd version.</returns>
        public static bool operator <=(DataModelVersionInfo version1, DataModelVersionInfo version2)
        {
            return (0 >= CompareDataModelVersionInfos(version1, version2));
        }

        /// <summary>
        /// Is greater than comparer.
        /// </summary>
        /// <param name="version1">The 1st version.</param>
        /// <param name="version2">The 2nd version.</param>
        /// <returns>true if the 1st version is greater than the 2nd version.</returns>
        public static bool operator >(DataModelVersionInfo version1, DataModelVersionInfo version2)
        {
            return (0 < CompareDataModelVersionInfos(version1, version2));
        }

        /// <summary>
        /// Is greater than or equal to comparer.
        /// </summary>
        /// <param name="version1">The 1st version.</param>
        /// <param name="version2">The 2nd version.</param>
        /// <returns>true if the 1st version is greater than or equal to the 2nd version.</returns>
        public static bool operator >=(DataModelVersionInfo version1, DataModelVersionInfo version2)
        {
            return (0 <= CompareDataModelVersionInfos(version1, version2));
        }

        /// <summary>
        /// Compare to the specific DataModelVersionInfo instance.
        /// </summary>
        /// <param name="obj">The DataModelVersionInfo instance specified.</param>
        /// <returns>0 if the 2 instances are same; positive integer if the current instance is later than the specified instance or the specified object is not a DataModelVersionInfo; negative integer if the current instance is earlier than the specified instance.</returns>
        public int CompareTo(object obj)
        {
            DataModelVersionInfo dataModelVersionInfo = obj as DataModelVersionInfo;
            // Anything that is not a DataModelVersionInfo, null included, sorts before this
            // instance.
            if (!ReferenceEquals(null, dataModelVersionInfo))
            {
                return CompareDataModelVersionInfos(this, dataModelVersionInfo);
            }

            return 1;
        }

        /// <summary>
        /// Determines whether the specified object is same to the current DataModelVersionInfo instance.
        /// </summary>
        /// <param name="obj">The specified object.</param>
        /// <returns>true if the specified object is same to the current DataModelVersionInfo instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            DataModelVersionInfo dataModelVersionInfo = obj as DataModelVersionInfo;
            return !ReferenceEquals(null, dataModelVersionInfo) && (0 == CompareDataModelVersionInfos(this, dataModelVersionInfo));
        }

        /// <summary>
        /// Compare 2 DataModelVersionInfo instances.
        /// </summary>
        /// <param name="version1">The 1st DataModelVersionInfo instance.</param>
        /// <param name="version2">The 2nd DataModelVersionInfo instance.</param>
        /// <returns>0 if the 2 instances are same; positive integer if the 1st instance is later than the 2nd instance; negative integer if the 1st instance is earlier than the 2nd instance.</returns>
        private static int CompareDataModelVersionInfos(DataModelVersionInfo version1, DataModelVersionInfo version2)
        {
            // A null instance and an instance with no version are treated alike, and both sort
            // before any set version.
            Version ver1 = !ReferenceEquals(null, version1) ? version1._version : null;
            Version ver2 = !ReferenceEquals(null, version2) ? version2._version : null;

            if (null == ver1 && null == ver2)
            {
                return 0;
            }
            else if (null != ver1 && null == ver2)
            {
                return 1;
            }
            else if (null == ver1 && null != ver2)
            {
                return -1;
            }

            // System.Version puts a missing build before build 0, but SetVersion never stores
            // build 0, so "2.1" is below "2.1.1".
            return ver1.CompareTo(ver2);
        }

        /// <summary>
        /// Gets the hash code of a current DataModelVersionInfo instance.
        /// </summary>
        /// <returns>The hash code of the current DataModelVersionInfo instance.</returns>
        public override int GetHashCode()
        {
            // All invalid instances share hash 0; this fits Equals, because two with a null
            // version compare equal.
            if (!Valid)
            {
                return 0;
            }

            // Example: 2.15.3 gives 2*10000000 + 15*1000 + 3 = 20015003.
            return this.ToInteger();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            if (!Valid)
            {
                return String.Empty;
            }

            // The text keeps the parts that were stored, so "2.1.0" reads back as "2.1".
            return _version.ToString();
        }

        /// <summary>
        /// Convert to integer.
        /// </summary>
        /// <returns>An integer which is generated by file version.</returns>
        public int ToInteger()
        {
            // The fixed field widths only fit in the valid ranges, so out-of-range versions are
            // refused instead of overlapping.
            if (!Valid)
            {
                throw new ArgumentException(this.ToString());
            }

            // Major: at most 2 digits
            // Minor: at most 4 digits
            // Build: at most 3 digits
            // Major * 10000000 + Minor * 1000 + Build
            return _version.Major * DigitsOfMinorAndBuild + _version.Minor * DigitsOfBuild + Math.Max(0, _version.Build);
        }

        /// <summary>
        /// Convert to the version information for the customer release.
        /// </summary>
        /// <returns>The new DataModelVersionInfo instance.</returns>
        public DataModelVersionInfo ToCustomerReleaseVersion()
        {
            if (!Valid)
            {
                throw new ArgumentException(this.ToString());
            }

            // A customer release version keeps only major.minor, so 3.4.17 becomes 3.4; a version
            // with no build is kept as it is.
            Version version = (_version.Build > 0) ? new Version(_version.ToString(2)) : _version;

            DataModelVersionInfo dmver = new DataModelVersionInfo();
            // The new instance goes through SetVersion again, so it is stored the same way as
            // parsed input.
            dmver.SetVersion(version.ToString());
            return dmver;
        }
    }

    /// <summary>
    /// Extension methods for <see cref="DataModelVersionInfo"/>
    /// </summary>
    public static class DataModelVersionInfoExtensions
    {
        /// <summary>
        /// nullable string extension for DataModelVersionInfo
        /// </summary>
        /// <param name="versionString">string version</param>
        /// <param name="needValidate">if need to validate</param>
        /// <returns>DataModelVersionInfo</returns>
        public static DataModelVersionInfo ToDataModelVersionInfo(this string versionString, bool needValidate = true)
        {
            DataModelVersionInfo dataModelVersionInfo = new DataModelVersionInfo();
            dataModelVersionInfo.SetVersion(versionString);

            // With needValidate false the returned instance can be invalid, and ToInteger and
            // ToCustomerReleaseVersion will throw on it.
            if (needValidate && !dataModelVersionInfo.Valid)
            {
                throw new ArgumentException(versionString);
            }

            return dataModelVersionInfo;
        }
    }
}
