/*
 * Holds one radio feature's ID, display parent, name, capacity, notice, status, error text and
 * visibility, dispatches itself to a visitor, and defines equality on FeatureID, Status and
 * Visible only.
 */
using System.Data.SqlClient;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Summarize the radio's feature information.
    /// </summary>
    public class RadioFeatureSet : IRadioFeature
    {
        /// <summary>
        /// Gets and sets the feature id.
        /// </summary>
        public int FeatureID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the display parent feature id
        /// </summary>
        public int? DisplayParentFeatureID
        {
            get;
            set;
        }

        #region IRadioFeature Members
        public string FeatureName
        {
            get;
            set;
        }

        public int FeatureCapacityCount
        {
            get;
            set;
        }

        public string FeatureNotice
        {
            get;
            set;
        }

        public RadioFeatureStatus Status { get; set; }
        public string ErrorMessage { get; set; }
        public bool Visible
        {
            get;
            set;
        }

        /// <summary>
        /// Hands this object to the visitor's Visit method; a null visitor throws
        /// NullReferenceException.
        /// </summary>
        public void Accept(IRadioFeatureVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion

        /// <summary>
        /// Implements Equals();
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Name, capacity, notice, error text and display parent are ignored, so two features
            // that differ only in those compare equal; GetHashCode uses the same three fields, so
            // keep the two methods in step.
            RadioFeatureSet target = obj as RadioFeatureSet;

            if (target == null)
            {
                return false;
            }

            return FeatureID == target.FeatureID 
                && Status == target.Status
                && Visible == target.Visible;
        }

        /// <summary>
        /// Uniquely identifies the object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            int status = (int)Status;

            // Packs the three fields into one value: FeatureID 3, a Status casting to 2 and
            // Visible true give 768 | 4 | 1 = 773. Status values above 127 spill into the
            // FeatureID bits, which only adds collisions.
            int value = (FeatureID << 8) | (status << 1);
            if (Visible == true)
            {
                value |= 1;
            }

            return value;
        }
    }
}
