/*
 * Reads the first record of the document's top-level "VirtualRadioModel" record set once, in the
 * constructor, and keeps the result of each model check on it as a boolean property. Two grouped
 * flags then OR together some of those stored values. The properties are snapshots taken at
 * construction. Their internal setters let code in the same assembly change them afterwards, and
 * the grouped flags are worked out again on each read from whatever the properties hold at that
 * moment.
 */
using BL.Core.Interface;

using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.CMDBLL.SpecialLogic
{
    /// <summary>
    /// as a helper class to store mvo related info, and this class should be created by virtual mavin model record
    /// </summary>
    internal class PCRMVOInfo
    {
        public PCRMVOInfo(IBLDocument doc)
        {
            // Only element 0 is read, so the document is expected to hold at least one
            // VirtualRadioModel record when this object is built.
            IRecord vmmrec = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            this.IsAndorra = vmmrec.IsAndorra();
            this.IsAndorraP = vmmrec.IsAndorraP();
            this.IsTimorP = vmmrec.IsTimorP();
            this.IsTimorPRefresh = vmmrec.IsTimorPRefresh();
            this.IsTimorPCrete = vmmrec.IsTimorPCrete();
            this.IsTahiti = vmmrec.IsTahiti();
            this.IsTahitiP = vmmrec.IsTahitiP();
            this.IsTahitiPlus = vmmrec.IsTahitiPlus();
            this.IsMalta = vmmrec.IsMalta();
            this.IsBali = vmmrec.IsBali();
            // IsBelize takes its value from the IsBelizeFK check, so the property name and the
            // check name differ here.
            this.IsBelize = vmmrec.IsBelizeFK();
            this.IsMackenzie = vmmrec.IsMackenzie();
            this.IsTonga = vmmrec.IsTonga();
            this.IsTongaP = vmmrec.IsTongaP();
            this.IsBermuda = vmmrec.IsBermuda();
            this.IsBermudaLK = vmmrec.IsBermudaLK();
            this.IsBermudaP = vmmrec.IsBermudaP();
            this.IsBermudaRefresh = vmmrec.IsBermudaRefresh();
            this.IsBermudaLKRefresh = vmmrec.IsBermudaLKRefresh();
            this.IsBermudaPRefresh = vmmrec.IsBermudaPRefresh();
            this.IsAndros = vmmrec.IsAndros();
            this.IsAbaco = vmmrec.IsAbaco();
            this.IsInagua = vmmrec.IsInagua();
            this.IsTongaPlus = vmmrec.IsTongaPlus();
            this.IsRajangFK = vmmrec.IsRajangFK();
            this.IsRajangP = vmmrec.IsRajangP();
            this.IsRajang_Basic = vmmrec.IsRajang_Basic();
            this.IsNile = vmmrec.IsNile();
        }

        /// <summary>
        /// Each flag holds the value from the constructor unless it is later set directly. Setting
        /// it also changes the grouped flags below that include it.
        /// </summary>
        internal bool IsAndorra { get; set; }

        internal bool IsAndorraP { get; set; }

        internal bool IsTimorP { get; set; }

        internal bool IsTimorPRefresh { get; set; }

        internal bool IsTimorPCrete { get; set; }

        internal bool IsTahiti { get; set; }

        internal bool IsTahitiP { get; set; }

        internal bool IsTahitiPlus { get; set; }

        internal bool IsMalta { get; set; }

        internal bool IsBali { get; set; }

        internal bool IsBelize { get; set; }

        internal bool IsMackenzie { get; set; }

        internal bool IsTonga { get; set; }

        internal bool IsTongaP { get; set; }

        internal bool IsBermuda { get; set; }

        internal bool IsBermudaLK { get; set; }

        internal bool IsBermudaP { get; set; }

        internal bool IsBermudaRefresh { get; set; }

        internal bool IsBermudaLKRefresh { get; set; }

        internal bool IsBermudaPRefresh { get; set; }

        internal bool IsAbaco { get; set; }

        internal bool IsAndros { get; set; }

        internal bool IsInagua { get; set; }

        internal bool IsTongaPlus { get; set; }

        internal bool IsRajangFK { get; set; }

        internal bool IsRajangP { get; set; }

        internal bool IsRajang_Basic { get; set; }

        internal bool IsNile { get; set; }

        /// <summary>
        /// True when any one of IsAbaco, IsAndros or IsInagua is set. For example, a record for
        /// which only IsAndros is true gives true, and one with all three false gives false.
        /// </summary>
        internal bool IsParadiseRepeater
        {
            get { return this.IsAbaco || this.IsAndros || this.IsInagua; }
        }

        internal bool IsParadiseLight
        {
            get
            {
                // Covers the listed Timor, Tahiti, Tonga and Bermuda flags only. IsTahitiPlus,
                // IsTongaPlus and the Andorra, Malta, Bali, Belize, Mackenzie, Rajang and Nile
                // flags do not make this true.
                return this.IsTimorP || this.IsTimorPRefresh || this.IsTimorPCrete || this.IsTahiti || this.IsTahitiP
                    || this.IsTonga || this.IsTongaP
                    || this.IsBermuda || this.IsBermudaLK || this.IsBermudaP || this.IsBermudaRefresh || this.IsBermudaLKRefresh || this.IsBermudaPRefresh;
            }
        }
    }
}
