/*
 * String counterpart of the integer call-ID field: it exposes a control type from GUI metadata
 * that is looked up once per instance, and it compares by its text.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement.Base;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    class CallIdStringField : StringField, IControlType
    {
        private GuiFieldInfo guiFieldInfo;
        public CallIdStringField(IStrField node)
            : base(node)
        {
        }

        /// <summary>
        /// Looked up by the node's record set and field names on first read and reused after that;
        /// a derived class may override it.
        /// </summary>
        public virtual GuiFieldInfo GuiFieldInfo
        {
            get
            {
                if (this.guiFieldInfo == null)
                {
                    guiFieldInfo = GuiInfoProvider.GetFieldGuiInfo(this.Node.RecSet.Name, this.Node.Name);
                }
                
                return this.guiFieldInfo;
            }
        }

        public string ControlType => this.GuiFieldInfo.ControlType;

        public override string ValueForCompare => Text;
    }
}
