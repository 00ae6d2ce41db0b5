/*
 * Wraps an integer range field used for call IDs, adding GUI metadata that is looked up once so
 * the view can pick a control type.
 */
using System.Globalization;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Base;
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using TALVINOR.RadioFeatures.Consts;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class CallIdIntRangeField : IntRangeField, IControlType
    {
        private GuiFieldInfo _guiFieldInfo;

        public CallIdIntRangeField(IIntegerField field) : base(field)
        {
        }

        /// <summary>
        /// Fetched on first read from the node's record set and field names, then cached for later
        /// reads.
        /// </summary>
        public GuiFieldInfo GuiFieldInfo => this._guiFieldInfo ?? (this._guiFieldInfo = GuiInfoProvider.GetFieldGuiInfo(this.Node.RecSet.Name, this.Node.Name));
        public string ControlType => this.GuiFieldInfo.ControlType;
        /// <summary>
        /// Invariant culture keeps the comparison text free of locale formatting.
        /// </summary>
        public override string ValueForCompare => this.Value.ToString(CultureInfo.InvariantCulture);
    }
}
