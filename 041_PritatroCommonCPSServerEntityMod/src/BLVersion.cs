using System;
using System.Runtime.Serialization;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// A codeplug (BL) version such as "06.01.00". The text is kept as given; comparisons use its
    /// numbers. An empty text stands for no version: DefaultVersion, an open bound of a range.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BLVersion : IComparable<BLVersion>
    {
        /// <summary>
        /// The number of an empty version. No value is shown in the code: 0.0.0 is taken, so that
        /// no version sorts below it.
        /// </summary>
        public static readonly Version DefaultVersion = new Version(0, 0, 0);

        public static readonly BLVersion DefaultBLVersion = new BLVersion(string.Empty);

        [DataMember]
        private string text;

        [DataMember]
        public Version version { get; set; }

        /// <summary>
        /// No version yet (the empty version).
        /// </summary>
        public BLVersion() : this(string.Empty)
        {
        }

        public BLVersion(string versionText)
        {
            this.text = versionText;
            this.version = string.IsNullOrWhiteSpace(versionText) ? DefaultVersion : Version.Parse(versionText.Trim());
        }

        public int CompareTo(BLVersion other)
        {
            if (other == null)
            {
                return 1;
            }
            return Compare(this.version, other.version);
        }

        private static int Compare(Version first, Version second)
        {
            if (first == null)
            {
                return second == null ? 0 : -1;
            }
            return first.CompareTo(second);
        }

        private static int Compare(BLVersion first, BLVersion second)
        {
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null) ? 0 : -1;
            }
            return first.CompareTo(second);
        }

        public static bool operator ==(BLVersion first, BLVersion second)
        {
            return Compare(first, second) == 0;
        }

        public static bool operator !=(BLVersion first, BLVersion second)
        {
            return Compare(first, second) != 0;
        }

        public static bool operator <(BLVersion first, BLVersion second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator >(BLVersion first, BLVersion second)
        {
            return Compare(first, second) > 0;
        }

        public static bool operator <=(BLVersion first, BLVersion second)
        {
            return Compare(first, second) <= 0;
        }

        public static bool operator >=(BLVersion first, BLVersion second)
        {
            return Compare(first, second) >= 0;
        }

        public override bool Equals(object obj)
        {
            return obj is BLVersion other && Compare(this, other) == 0;
        }

        public override int GetHashCode()
        {
            return this.version == null ? 0 : this.version.GetHashCode();
        }

        public override string ToString()
        {
            return this.text;
        }
    }
}
