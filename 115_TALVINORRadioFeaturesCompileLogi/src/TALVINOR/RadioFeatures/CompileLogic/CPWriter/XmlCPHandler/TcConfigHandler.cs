/*
 * Fills the TC_Config XML template and then processes the blocks it depends on. Fill first
 * replaces each {FIELD} placeholder, translating list choices to XML text through maps, and sets
 * the node's name attribute to the owning DMR3Systems record's alias. Next, every block named in
 * dependence that exists in the record's document is passed, in list order, to its own handler.
 * Those handlers write into the same context node, and their return values are not used.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("TC_Config")]
    internal class TcConfigHandler : XmlHandlerTemplate
    {
        /// <summary>
        /// Maps a list choice key to the text written into the XML. Keys must be distinct, because
        /// a repeated key makes Add throw in the constructor.
        /// </summary>
        private readonly Dictionary<string, string> maps;
        private readonly List<string> dependence;

        public TcConfigHandler()
        {
            this.maps = new Dictionary<string, string>();
            this.maps.Add(DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key, "Capacity_Max_Open_Radio");
            this.maps.Add(DMR3SYS_FNETYPE_Lov.DMREMERALD.Key, "Capacity_Max_Open_System");
            this.maps.Add(DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key, "Capacity_Max_Advantage");

            this.maps.Add(DMR3SYS_NETWORKMODEL_Lov.TINY.Key, "Tiny");
            this.maps.Add(DMR3SYS_NETWORKMODEL_Lov.SMALL.Key, "Small");
            this.maps.Add(DMR3SYS_NETWORKMODEL_Lov.LARGE.Key, "Large");
            this.maps.Add(DMR3SYS_NETWORKMODEL_Lov.HUGE.Key, "Huge");
            this.maps.Add(DMR3SYS_TEXTMESSAGETYPE_Lov.TMS.Key, "Proprietary");
            this.maps.Add(DMR3SYS_TEXTMESSAGETYPE_Lov.DMRTEXTMESSAGE.Key, "DMR_Standard");
            this.maps.Add(DMR3SYS_TEXTMESSAGETYPE_Lov.DMR3SHORTDATA.Key, "Capacity_Max_Short_Data");
            this.maps.Add(DMR3SYS_INDIVADULEVOICECALLTYPE_Lov.OACSU.Key, "OACSU");
            this.maps.Add(DMR3SYS_INDIVADULEVOICECALLTYPE_Lov.FOACSU.Key, "FOACSU");
            this.maps.Add(DMR3SYS_PHONECALLSYSTEMTYPE_Lov.DIALING_DIGITS_ON_CONTROL_CHANNEL.Key, "DIALING_DIGITS_ON_CONTROL_CHANNEL");
            this.maps.Add(DMR3SYS_PHONECALLSYSTEMTYPE_Lov.DIALING_DIGITS_ON_PAYLOAD_CHANNEL.Key, "DIALING_DIGITS_ON_PAYLOAD_CHANNEL");

            // The order of this list is the order in which dependent blocks are processed.
            this.dependence = new List<string>() { "ATIA_CFG_LIST", "DMR3_SITE_LIST_TYPE", "LE_PARAMETERS_EMERALD", "Alt_Intermediary_Data" };
        }

        /// <summary>
        /// Receives the alias already escaped by Fill. The template node must already have a name
        /// attribute.
        /// </summary>
        protected override void HandleRecordAlias(string recAlias, object ctx)
        {
            (ctx as XmlNode).Attributes["name"].Value = recAlias;
        }

        public override object Handle(ICPRecord record, object ctx)
        {
            ctx = Fill(record, ctx, this.maps);
            // Blocks for which the document's indexer returns null are skipped.
            foreach (var docType in this.dependence.Where(x => ((ICPRepeatableItem<ICPBlockType>)record.Document)[x] != null))
            {
                var cpRecords = ((ICPRepeatableItem<ICPBlockType>)record.Document)[docType].GetCpRecords();
                if (cpRecords.Any())
                {
                    // ATIA and LE parameters use only the first record of their block, while the
                    // site list and backup controller handlers take all records.
                    if (docType.Equals("ATIA_CFG_LIST", StringComparison.Ordinal))
                    {
                        AtiacfglistHandler atiaService = new AtiacfglistHandler();
                        atiaService.Handle(cpRecords.First(), ctx);
                    }
                    else if (docType.Equals("DMR3_SITE_LIST_TYPE", StringComparison.Ordinal))
                    {
                        Dmr3SitelisttypeHandler sitListHanlder = new Dmr3SitelisttypeHandler();
                        sitListHanlder.Handle(cpRecords, ctx);
                    }
                    else if (docType.Equals("LE_PARAMETERS_EMERALD", StringComparison.Ordinal))
                    {
                        LeParametersHandler leParamsHanlder = new LeParametersHandler(FileTag.CmbSysSetConfig);
                        leParamsHanlder.HandlebyTemplate(cpRecords.First(), ctx);
                    }
                    else if (docType.Equals("Alt_Intermediary_Data", StringComparison.Ordinal))
                    {
                        var backupTcHandler = new BackupTcAddrTemplateHandler();
                        backupTcHandler.Handle(cpRecords, ctx);
                    }
                }
                else if (docType.Equals("Alt_Intermediary_Data", StringComparison.Ordinal))
                {
                    //not conig backup tc
                    //remove backup tc node
                    var backupTcHandler = new BackupTcAddrTemplateHandler();
                    backupTcHandler.RemoveBackUpController(ctx as XmlNode);
                }
            }

            return ctx;
        }

        /// <summary>
        /// Only the individual voice call type field gets special handling: its CP value is turned
        /// into the choice key and then into mapped text such as "OACSU" or "FOACSU". An unmapped
        /// key makes TryGetValue set value to null. Returning null or empty makes
        /// GetValueForReplace fall back to the default lookup.
        /// </summary>
        protected override string FieldPreHandle(ICPField field)
        {
            string value = string.Empty;
            if (field.FieldName.Equals("DMR3SYS_INDIVADULEVOICECALLTYPE", StringComparison.Ordinal))
            {
                int cpValue = Convert.ToInt32(field.CPValue);
                value = ((IListField)field.BLField).ValueChoiceMap.FindStringValueByCPValue(cpValue);
                this.maps.TryGetValue(value, out value);
            }

            return value;
        }

        protected override string GetRecordAlias(ICPRecord cpRec)
        {
            // The alias comes from the DMR3Systems record found through the first field's BL
            // field. A null record or a null alias gives an empty string.
            var alias = cpRec != null ? cpRec.First().BLField.GetIntraTopSetRecord("DMR3Systems").Alias : null;
            if (alias == null)
            {
                alias = string.Empty;
            }

            return alias;
        }
    }
}
