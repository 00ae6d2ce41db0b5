namespace TALVINOR.RadioFeatures.Constraints.DMR3Channels
{
    using BL.Core.Interface;
    using Pritatro.Common.CustomException;
    using TALVINOR.RadioFeatures.Consts;
    using System.Linq;
    using TALVINOR.RadioFeatures.Utility;

    /// <summary>
    /// DMR3Channels Constraints.
    /// </summary>
    public static partial class DMR3Channels_Internal
    {
        /// <summary>
        /// Recordset is Visible step in OnSelected step.
        /// </summary>
        /// <param name="self">The self.</param>
        /// <returns>true if visible</returns>
        [HostNode("Visible", "RecSet")]
        public static bool DMR3Channels_Applicable(INode self)
        {
            // The channel list appears only on records whose list type is RF site.
            string selectedRadioSiteSlist = (self.Parent.GetField("SLIST_TYPE") as IListField).Value;
            if (selectedRadioSiteSlist == SLIST_TYPE_Lov.RFSITE.Key)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Recordset is Valid step in OnSelected step.
        /// </summary>
        /// <param name="self">self node.</param>
        /// <returns> true if valid</returns>
        [HostNode("Valid", "RecSet")]
        public static bool DMR3Channels_Valid(INode self)
        {
            var parentRecord = self.Parent as IRecord;

            var selectedPlan = (parentRecord.GetChild("SLIST_TYPE") as IListField).Value;
            bool isValid = true;

            // An RF site needs at least one channel. Other list types may leave the set empty.
            if (selectedPlan == SLIST_TYPE_Lov.RFSITE.Key && !(self as IRecSet).Any())
            {
                isValid = false;
                self.SendInvalidError(CPSErrorCodes.ATLEAST_ONE_CHANNEL_NEEDED);
            }

            return isValid;
        }

    }
}
