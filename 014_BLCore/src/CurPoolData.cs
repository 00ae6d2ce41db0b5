namespace BL.Core
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Current pool data, to indicate the pool is full or not, to enable PrioritizeDeterminate,
    /// so that the record that have already set, will not change the setting again
    /// </summary>
    [DataContract(IsReference = true)]
    public class CurPoolData
    {
        [DataMember]
        public int CurPoolNum;

        /// <summary>
        /// Constructor, mainly to set current pool num
        /// </summary>
        /// <param name="curPoolNum">Current pool number</param>
        public CurPoolData(int curPoolNum, int topRecordThreshold)
        {
            // The deserializer does not call this constructor; both values are restored from their
            // data members.
            CurPoolNum = curPoolNum;
            // Stored as passed; no range check is done here.
            TopRecordThreshold = topRecordThreshold;
        }

        /// <summary>
        /// Top number of pools which can be selected/determined, and other pool will use user define style rec text, 0 is not valid
        /// </summary>
        [DataMember]
        public int TopRecordThreshold { get; set; }
    }
}
