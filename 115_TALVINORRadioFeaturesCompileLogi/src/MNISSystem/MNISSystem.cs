/*
 * Pack-only converters that fill MNIS system fields from the first record of the top-level
 * DMR3Systems record set. Each Pack reads one field of that record and writes it as the packed
 * value: strings and integers directly, and a list field through its choice map. The call monitor
 * converters each serve three fields and pick the source field by stripping the target's name up
 * to its first underscore. Every UnPack throws NotSupportedException, so these values are derived
 * on pack and never loaded back.
 */
using System;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    [BLValueConverter("MNISSystem", "MNISSYS_INTERMEDIARY_IP_ADDR", CommonDBConstants.ProductFamily.TorlalioTRBOPlus)]
    public class MNISSYS_INTERMEDIARY_IP_ADDR_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Retrieve significant information from DMR3Systems record set under topLevelRecord.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // Only the first DMR3Systems record is used. The record set must hold at least one
            // record, or the indexing fails.
            IRecord DMR3Systems = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            dlField.CPValue = ConvertTo<IStrField>(DMR3Systems.GetField("DMR3SYS_CONTROLLER_IP")).Value;
        }

        public override void UnPack(IField dlField)
        {
            throw new System.NotSupportedException();
        }
    }

    [BLValueConverter("MNISSystem", "MNISSYS_INTERMEDIARY_UDP_PORT", CommonDBConstants.ProductFamily.TorlalioTRBOPlus)]
    public class MNISSYS_INTERMEDIARY_UDP_PORT_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Retrieve significant information from DMR3Systems record set under topLevelRecord.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            IRecord DMR3Systems = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            dlField.CPValue = ConvertTo<IIntegerField>(DMR3Systems.GetField("DMR3SYS_CONTROLLER_UDPPORT")).Value;
        }

        public override void UnPack(IField dlField)
        {
            throw new System.NotSupportedException();
        }

    }

    [BLValueConverter("MNISSystem", "MNISSYS_REDUNDANCY_GROUP_ID", CommonDBConstants.ProductFamily.TorlalioTRBOPlus)]
    public class MNISSYS_REDUNDANCY_GROUP_ID_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Retrieve significant information from DMR3Systems record set under topLevelRecord.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            IRecord DMR3Systems = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            IListField field = ConvertTo<IListField>(DMR3Systems.GetField("DMR3SYS_CONTROLLERREDUNDANCYGROUPID"));
            // The list's displayed value is mapped to its codeplug value through the choice map
            // rather than written as text.
            dlField.CPValue = field.ValueChoiceMap.FindCPValueByStringValue(field.Value);
        }

        public override void UnPack(IField dlField)
        {
            throw new System.NotSupportedException();
        }
    }

    [BLValueConverter("MNISSystem", "MNISSYS_NETWORK_ID", CommonDBConstants.ProductFamily.TorlalioTRBOPlus)]
    public class MNISSYS_NETWORK_ID_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Retrieve significant information from DMR3Systems record set under topLevelRecord.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            IRecord DMR3Systems = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            // The network ID is copied as is, with no range check or mapping.
            dlField.CPValue = ConvertTo<IIntegerField>(DMR3Systems.GetField("DMR3SYS_NETWORKID")).Value;
        }

        public override void UnPack(IField dlField)
        {
            throw new System.NotSupportedException();
        }
    }

    /// <summary>
    /// One class serves all three application slots: the attributes bind it to each target field,
    /// and Pack tells them apart by name.
    /// </summary>
    [BLValueConverter("MNISSystem", "MNISSYS_CALL_MONITOR_APPLICATION1_IP", CommonDBConstants.ProductFamily.TorlalioTRBOPlus)]
    [BLValueConverter("MNISSystem", "MNISSYS_CALL_MONITOR_APPLICATION2_IP", CommonDBConstants.ProductFamily.TorlalioTRBOPlus)]
    [BLValueConverter("MNISSystem", "MNISSYS_CALL_MONITOR_APPLICATION3_IP", CommonDBConstants.ProductFamily.TorlalioTRBOPlus)]
    public class MNISSYS_CALL_MONITOR_APPLICATION_IP_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Retrieve the corresponding CPValue from DMR3Systems record according to fieldName.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // For MNISSYS_CALL_MONITOR_APPLICATION2_IP the first underscore is at index 7, so the
            // name becomes CALL_MONITOR_APPLICATION2_IP, which must be the field name in the
            // DMR3Systems record. A name without an underscore gives IndexOf -1 and keeps the
            // whole name.
            string fieldName = dlField.Name.Substring(dlField.Name.IndexOf('_') + 1);
            IRecord DMR3Systems = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            // The source field's displayed Value is copied, not its packed value.
            dlField.CPValue = ConvertTo<IStrField>(DMR3Systems.GetField(fieldName)).Value;
        }

        public override void UnPack(IField dlField)
        {
            throw new System.NotSupportedException();
        }
    }

    [BLValueConverter("MNISSystem", "MNISSYS_CALL_MONITOR_APPLICATION1_UDPPORT", CommonDBConstants.ProductFamily.TorlalioTRBOPlus)]
    [BLValueConverter("MNISSystem", "MNISSYS_CALL_MONITOR_APPLICATION2_UDPPORT", CommonDBConstants.ProductFamily.TorlalioTRBOPlus)]
    [BLValueConverter("MNISSystem", "MNISSYS_CALL_MONITOR_APPLICATION3_UDPPORT", CommonDBConstants.ProductFamily.TorlalioTRBOPlus)]
    public class MNISSYS_CALL_MONITOR_APPLICATION_UDPPORT_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Retrieve the corresponding CPValue from DMR3Systems record according to fieldName.
        /// </summary>
        /// <param name="dlField"></param>
        public override void Pack(IField dlField)
        {
            // Uses the same name stripping as the IP converter, so
            // MNISSYS_CALL_MONITOR_APPLICATION3_UDPPORT looks up
            // CALL_MONITOR_APPLICATION3_UDPPORT.
            string fieldName = dlField.Name.Substring(dlField.Name.IndexOf('_') + 1);
            IRecord DMR3Systems = dlField.GetRecSetOfTopLevel("DMR3Systems")[0];
            dlField.CPValue = ConvertTo<IIntegerField>(DMR3Systems.GetField(fieldName)).Value;
        }

        public override void UnPack(IField dlField)
        {
            throw new System.NotSupportedException();
        }
    }
}
