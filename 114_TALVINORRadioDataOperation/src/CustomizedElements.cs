/*
 * Converters between the BL node tree (record sets, records and typed fields) and EM values used
 * during synchronization, each tagged with a TypeMapping attribute that pairs the BL and EM types
 * it handles. Every converter is built from an ICE_Creater and a MapOfSyncItem passed to its base
 * class. A BL-to-EM call takes a list of nodes, reads the first one and builds the EM value from
 * it, its fields, its parent record or its owning document. One-way converters override only
 * ConvertFromBL2EM. Two-way ones also write an EM value back into the first BL node and return a
 * dictionary of field name to the value written, or null when nothing was written. Record-set
 * converters either read fields by fixed names or hand each mapped field to a converter obtained
 * from the creator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using BL.RadioDataHandler.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.RadioDataHandler;
using BL.ConfigurationEditor.SpecialOperations;
using BL.Utility;
using Pritatro.CommonCPS.Server.Lib;
using Pritatro.Common.CommonLib;
using Pritatro.Common.CustomException;
using RFResourceRepository;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
namespace TALVINOR.RadioDataOperation
{
    /// <summary>
    /// Creator whose only behavior of its own is fixing the PAC type; all converter creation comes
    /// from BaseCECreater.
    /// </summary>
    public class ConvertEM2BLElementCreater : BaseCECreater
    {
        public ConvertEM2BLElementCreater()
        {
            // Every instance starts with the inherited CurrentPAC set to PCR, before any converter
            // is requested from it.
            CurrentPAC = PACType.PCR;
        }

    }

    /// <summary>
    /// convert from BL to EM like below:
    /// 
    ///ListType: the convert result is a list
    ///ListItem: the ListType's each element is a dictionary
    /// </summary>
    [TypeMapping(new Type[] { typeof(IRecSet) }, new Type[] { typeof(List<SyncData_FieldItem>) })]
    public class CE_DefaultEmbeddedRecSet : BL.RadioDataHandler.Interface.CE_DefaultEmbeddedRecSet
    {
        // Adds no behavior: all conversion comes from the same-named base class in
        // BL.RadioDataHandler.Interface, which this class shadows within this namespace.
        public CE_DefaultEmbeddedRecSet(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }

    /// <summary>
    /// convert from BL to EM like below:
    /// 
    ///ListType
    ///    OneTypeRecsetEMUuid
    ///    ListItem: the ListType's each element is a dictionary
    /// </summary>
    [TypeMapping(new Type[] { typeof(IRecSet) }, new Type[] { typeof(List<SyncData_FieldItem>) })]
    public class CE_DefaultEmbeddedRecSetWithOneTypeRecset : BL.RadioDataHandler.Interface.CE_DefaultEmbeddedRecSet
    {
        public CE_DefaultEmbeddedRecSetWithOneTypeRecset(ICE_Creater ce_Creater, MapOfSyncItem thistMapOfSyncItem)
            : base(ce_Creater, thistMapOfSyncItem)
        {
        }

        // Turns one record set into a flat list with one "ListItem" entry per record, in record
        // order. Each entry is itself a list holding one field item for each map item in
        // CEMapItems, followed by the record UUID. Example: 2 records and 3 map items give 2
        // ListItem entries of 4 field items each.
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            // Only blNodes[0] is read below, so the node list is checked before indexing.
            SyncDataUtility.AssertOnlyOne(blNodes);

            List<SyncData_FieldItem> result = new List<SyncData_FieldItem>();


            // Any exception raised inside, including one from a sub-converter, is rethrown as
            // CommonException with ErrSyncUnknownException, keeping the original as the inner
            // exception.
            try
            {
                IRecSet thisRecordset = blNodes[0] as IRecSet;
                // A node that is not an IRecSet, or a set with no records, gives an empty list
                // rather than null.
                if (thisRecordset != null && thisRecordset.Any())
                {

                    foreach (var thisRecord in thisRecordset)
                    {
                        List<SyncData_FieldItem> list = new List<SyncData_FieldItem>();
                        foreach (MapOfSyncItem item in CEMapItems)
                        {
                            // The record's child nodes for this map item go to a converter that
                            // the creator chooses for that item, so nested fields and sets are
                            // converted recursively.
                            List<INode> features = SyncDataUtility.GetChildren(thisRecord, item);

                            object subConvertResult = this.My_CE_Creater.CreateFieldValueConverter(item).ConvertFromBL2EM(features);


                            var res = new SyncData_FieldItem(item.PropertyInfoName, subConvertResult);

                            // Items whose map entry is marked NotAboutConfiguration carry that
                            // flag into the EM field item.
                            if (item.DataUsage == DataUsage.NotAboutConfiguration)
                            {
                                res.NotAboutConfiguration = true;
                            }

                            list.Add(res);


                        }
                        // The UUID goes last, after all mapped fields, under the key from
                        // OneTypeRecsetEMUuid so the EM side can tie each item to its record.
                        list.Add(new SyncData_FieldItem(OneTypeRecsetEMUuid, thisRecord.UUID));

                        result.Add(new SyncData_FieldItem("ListItem", list));

                    }


                }
            }
            catch (Exception ex)
            {
                throw new CommonException(CommonErrorCode.ErrSyncUnknownException, "Error occurred while synchronization", ex);
            }

            return result;
        }




        // The key used for the record UUID is not fixed here; it comes from EMUuidRef of
        // mapOfRecSet.
        public override string OneTypeRecsetEMUuid
        {
            get
            {
                return this.mapOfRecSet.EMUuidRef;
            }
        }
    }

    /// <summary>
    /// convert from BL to EM
    /// 
    /// </summary>
    [TypeMapping(new Type[] { typeof(IRecSet) }, new Type[] { typeof(List<PCRDMR3Site>) })]
    public class CE_PCRDMR3SiteList : CE_Base_OneWay
    {
        public CE_PCRDMR3SiteList(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {

        }

        // Maps a preference-level list key to PreferLevel by comparing it with the LEVEL1 to
        // LEVEL4 keys in turn. Any value that matches none of them, including null, falls back to
        // Level2, the same result as LEVEL2.
        PreferLevel PreferLevelConvertFromBL2EM(IListField blFiled)
        {
            if (blFiled.Value == TALVINOR.RadioFeatures.Consts.PREFERSITELISTDLL_PREFERENCELEVEL_Lov.LEVEL1.Key)
            {
                return PreferLevel.Level1;
            }
            if (blFiled.Value == TALVINOR.RadioFeatures.Consts.PREFERSITELISTDLL_PREFERENCELEVEL_Lov.LEVEL2.Key)
            {
                return PreferLevel.Level2;
            }
            if (blFiled.Value == TALVINOR.RadioFeatures.Consts.PREFERSITELISTDLL_PREFERENCELEVEL_Lov.LEVEL3.Key)
            {
                return PreferLevel.Level3;
            }
            if (blFiled.Value == TALVINOR.RadioFeatures.Consts.PREFERSITELISTDLL_PREFERENCELEVEL_Lov.LEVEL4.Key)
            {
                return PreferLevel.Level4;
            }
            return PreferLevel.Level2;

        }

        // Builds one PCRDMR3Site per record of the single record set, in record order; a node that
        // is not an IRecSet, or an empty set, yields an empty list.
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            IRecSet thisRecordSet = blNodes[0] as IRecSet;
            List<PCRDMR3Site> result = new List<PCRDMR3Site>();
            if (thisRecordSet != null && thisRecordSet.Count() > 0)
            {

                foreach (IRecord record in thisRecordSet)
                {
                    // Fields are looked up by their BL names and cast with as, so each name must
                    // match a field of the expected field type.
                    IIntegerField siteIDField = record.GetField("SLIST_SITEID") as IIntegerField;
                    IStrField siteNameField = record.GetField("SLIST_SITE_ALIAS") as IStrField;
                    IBoolField IsSelectedField = record.GetField("ISSELECTED") as IBoolField;
                    IBoolField IsPreferredField = record.GetField("ISPREFERRED") as IBoolField;
                    IListField preferenceLevelField = record.GetField("PREFERENCELEVEL") as IListField;
                    IRefField channelPlanField= record.GetField("DMR3_CHAN_PLAN_LIST") as IRefField;

                    PCRDMR3Site site = new PCRDMR3Site();
                    // The record UUID is stored so the EM site can be matched back to its BL
                    // record.
                    site.DMR3SiteUUID = record.UUID;
                    site.DMR3SiteID = siteIDField.Value;
                    site.DMR3SiteName = siteNameField.Value;
                    site.IsSelected = IsSelectedField.Value;
                    site.IsPreferred = IsPreferredField.Value;
                    site.PreferenceLevel = PreferLevelConvertFromBL2EM(preferenceLevelField);
                    // When the channel-plan reference points to a record, the plan name, plan UUID
                    // and band are read from that record. Otherwise all three are set to empty
                    // strings rather than left null.
                    if (channelPlanField.SelRecord != null)
                    {
                        IStrField chanPlan = channelPlanField.SelRecord.GetField("FLXCHANPLANLISTDLH_LIST_ALIAS") as IStrField;
                        site.ChannelPlanName = chanPlan.Value;
                        site.ChannelPlanUUID = channelPlanField.SelRecord.UUID;
                        IListField bandField=channelPlanField.SelRecord.GetField("DMR3_CHAN_PLAN_BANDTYPE") as IListField;
                        // The band list value is used as a resource key; ResourceManager.GetString
                        // returns the localized text for that key, or null when no resource has
                        // that name.
                        site.BandName = RFResources.ResourceManager.GetString(bandField.Value);

                    }
                    else
                    {
                        site.ChannelPlanName = string.Empty;
                        site.BandName = string.Empty;
                        site.ChannelPlanUUID = string.Empty;

                    }


                    result.Add(site);

                }



            }
            // A PreferLevel that matches no known key has already become Level2, so each site in
            // the list carries a defined level.
            return result;

        }
    }

    /// <summary>
    /// convert from BL to EM
    /// </summary>
    [TypeMapping(new Type[] { typeof(IRecSet) }, new Type[] { typeof(List<PCRSiteSelection>) })]
    public class CE_PCRSiteSelectionList : CE_Base_OneWay
    {
        public CE_PCRSiteSelectionList(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {

        }


        // Builds one PCRSiteSelection per record: the system comes from the SS_SYSTEM reference
        // and the items come from the record's child set "DMR3SiteSelectionSites". A non-IRecSet
        // node or an empty set gives an empty list.
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);

            IRecSet thisRecordSet = blNodes[0] as IRecSet;

            List<PCRSiteSelection> result = new List<PCRSiteSelection>();

            if (thisRecordSet != null && thisRecordSet.Count() > 0)
            {
                foreach (IRecord record in thisRecordSet)
                {
                    IRefField dmr3SiteSystemField = record.GetField("SS_SYSTEM") as IRefField;

                    PCRSiteSelection pcrSiteSelection = new PCRSiteSelection();

                    // The reference field's Value is stored directly as the system UUID; the
                    // referenced record itself is not read.
                    pcrSiteSelection.DMR3SystemUUID = dmr3SiteSystemField.Value;

                    List<PCRSiteSelectionItem> items = new List<PCRSiteSelectionItem>();

                    // A missing or empty child set leaves items empty, but the selection is still
                    // added with an empty item list, not null.
                    IRecSet itemRecordset = record.GetRecSetFromSelf("DMR3SiteSelectionSites");
                    if (itemRecordset != null && itemRecordset.Count() > 0)
                    {
                        foreach (IRecord item in itemRecordset)
                        {
                            IRefField dmr3SiteField = item.GetField("DSS_SITE") as IRefField;
                            IBoolField isSelectedField = item.GetField("DSS_ISSELECTED") as IBoolField;

                            PCRSiteSelectionItem selectionItem = new PCRSiteSelectionItem();
                            // Each item pairs the referenced site with its selection flag from the
                            // same child record.
                            selectionItem.DMR3SiteUUID = dmr3SiteField.Value;
                            selectionItem.IsSelected = isSelectedField.Value;


                            items.Add(selectionItem);

                        }
                    }

                    pcrSiteSelection.PCRSiteSelectionItems = items;



                    result.Add(pcrSiteSelection);
                }

            }
            return result;

        }


    }

    /// <summary>
    /// Adds no behavior: the conversion of a single-instance record set to an XML string comes from
    /// the base class in BL.RadioDataHandler.Interface.
    /// </summary>
    [TypeMapping(new Type[] { typeof(IRecSet) }, new Type[] { typeof(string) })]
    public class CE_SingleInstanceRecSet_to_XMLString : BL.RadioDataHandler.Interface.CE_SingleInstanceRecSet_to_XMLString
    {
        #region Constructor
        public CE_SingleInstanceRecSet_to_XMLString(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {

        }


        #endregion


    }



    /// <summary>
    /// placehold
    /// </summary>
    [TypeMapping(new Type[] { typeof(object) }, new Type[] { typeof(object) })]
    public class CE_PCR_DoNothing : CE_Base
    {
        #region Constructor
        public CE_PCR_DoNothing(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {

        }
        #endregion


        // Placeholder in both directions: EM to BL writes nothing and returns an empty dictionary
        // rather than null, and the arguments are not inspected.
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNode, object entityInstance)
        {
            return new Dictionary<string, object>();

        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            // BL to EM ignores the nodes and returns an empty string, whatever the mapped EM type.
            return string.Empty;
        }

    }

    /// <summary>
    /// Convert DMR3Site AuthenicationKeyByte 
    /// </summary>
    [TypeMapping(new Type[] { typeof(IStrField) }, new Type[] { typeof(byte[]) })]
    public class CE_PCR_RS_DMR3AuthenticationKey : CE_Base
    {
        public CE_PCR_RS_DMR3AuthenticationKey(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// EM to BL
        /// </summary>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNode, object entityInstance)
        {
            // EM to BL: a null EM value returns null. Otherwise the value must be a byte array,
            // which is turned into a hex string, written into the first BL node and returned under
            // DMR3SYS_AUTHENTICATION_KEY.
            if (emValue == null)
            {
                return null;
            }
            string hexString = new Pritatro.Common.CommonLib.DataCvt().ConvertByteArrayToHexString((byte[])emValue);
            // The hex conversion has already run, but with a null node list nothing is written and
            // null is returned.
            if (blNode != null)
            {
                IStrField blValue = blNode[0] as IStrField;
                blValue.Value = hexString;
                return new Dictionary<string, object>() { { "DMR3SYS_AUTHENTICATION_KEY", hexString } };
            }
            return null;
        }

        /// <summary>
        /// BL to Em
        /// </summary>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            // BL to EM: the first node must be a string field holding the key as hex text.
            string hexString = (blNodes[0] as IStrField).Value;
            byte[] byteArr = null;
            // A null or empty string, or one equal to AUTHENTICATION_KEY_DEFAULT ignoring case,
            // returns null instead of bytes.
            if (!string.IsNullOrEmpty(hexString) && !hexString.Equals(BL.Utility.GlobalConst.AUTHENTICATION_KEY_DEFAULT, StringComparison.OrdinalIgnoreCase))
            {
                // An odd count of hex digits gets a leading "0" so the digits pair into whole
                // bytes; for example "ABC" becomes "0ABC", four digits for two bytes.
                if (hexString.Length % 2 != 0)
                {
                    hexString = hexString.Insert(0, "0");
                }
                // The byte array comes back through the out parameter, so the result is whatever
                // DataCvt assigns to byteArr.
                new DataCvt().ConvertHexStringToByteArray(hexString, out byteArr);
            }
            return byteArr;
        }
    }

    /// <summary>
    /// convert from bl to em only,System Key authentication key's field
    /// </summary>
    [TypeMapping(new Type[] { typeof(IStrField) }, new Type[] { typeof(byte[]) })]
    public class CE_PCR_RS_MasterKey : CE_Base_OneWay
    {
        public CE_PCR_RS_MasterKey(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// convert from bl to em
        /// </summary>
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            // BL to EM only. Unlike the authentication key, no default-key check is made here;
            // only a null or empty string returns null.
            SyncDataUtility.AssertOnlyOne(blNodes);
            string hexString = (blNodes[0] as IStrField).Value;
            byte[] byteArr = null;
            byte[] MasterKey = null;
            if (!string.IsNullOrEmpty(hexString))
            {
                // Same odd-length padding as the authentication key, so "ABC" is read as "0ABC".
                if (hexString.Length % 2 != 0)
                {
                    hexString = hexString.Insert(0, "0");
                }
                new DataCvt().ConvertHexStringToByteArray(hexString, out byteArr);
                // The converted bytes are right-aligned into a 16-byte key, and the leading
                // positions stay zero. An empty conversion result returns null.
                if (byteArr != null && byteArr.Length > 0)
                {
                    MasterKey = new byte[16];
                    int k = 15;
                    // Copies from the end of the input backwards: i = 1 puts the last input byte
                    // at index 15, i = 2 puts the one before it at 14. Example: 3 input bytes land
                    // at indices 13, 14 and 15, and indices 0 to 12 remain zero.
                    for (int i = 1; i <= byteArr.Length; i++)
                    {
                        MasterKey[k] = byteArr[byteArr.Length - i];
                        k--;
                    }
                }
            }
            return MasterKey;
        }
    }

    /// <summary>
    /// convert between em and bl for virtual repeater DMR3Site NetWorkModel
    /// </summary>
    [TypeMapping(new Type[] { typeof(IListField) }, new Type[] { typeof(int) })]
    public class CE_PCR_RS_NetWorkModel : CE_Base
    {
        public CE_PCR_RS_NetWorkModel(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// tranfor the EM data to BLdata
        /// </summary>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNode, object entityInstance)
        {
            // EM to BL: a null value returns null. Otherwise the value must be a boxed int, which
            // is matched against the TINY, SMALL, LARGE and HUGE list values to find the list key.
            if (emValue == null)
            {
                return null;
            }

            // A number matching none of the four values leaves this empty string, which is still
            // written into the BL node below.
            string networkModel = string.Empty;

            if ((int)emValue == DMR3SYS_NETWORKMODEL_Lov.TINY.Value)
            {
                networkModel = DMR3SYS_NETWORKMODEL_Lov.TINY.Key;
            }
            else if ((int)emValue == DMR3SYS_NETWORKMODEL_Lov.SMALL.Value)
            {
                networkModel = DMR3SYS_NETWORKMODEL_Lov.SMALL.Key;
            }
            else if ((int)emValue == DMR3SYS_NETWORKMODEL_Lov.LARGE.Value)
            {
                networkModel = DMR3SYS_NETWORKMODEL_Lov.LARGE.Key;
            }
            else if ((int)emValue == DMR3SYS_NETWORKMODEL_Lov.HUGE.Value)
            {
                networkModel = DMR3SYS_NETWORKMODEL_Lov.HUGE.Key;
            }

            // Writes the key into the first node and returns it under DMR3SYS_NETWORKMODEL; a null
            // node list writes nothing and returns null.
            if (blNode != null)
            {
                IListField blValue = blNode[0] as IListField;
                blValue.Value = networkModel;
                return new Dictionary<string, object>() { { "DMR3SYS_NETWORKMODEL", networkModel } };
            }
            return null;


        }

        /// <summary>
        /// tranfor the BLDATA to EMData
        /// </summary>
        public override object ConvertFromBL2EM(List<INode> blNode)
        {
            // BL to EM reverses the mapping for the first node only. No AssertOnlyOne check is
            // made here, and any other nodes in the list are ignored.
            IListField blValue = blNode[0] as IListField;

            if (blValue.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
            {
                return DMR3SYS_NETWORKMODEL_Lov.TINY.Value;
            }

            if (blValue.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
            {
                return DMR3SYS_NETWORKMODEL_Lov.SMALL.Value;
            }

            if (blValue.Value == DMR3SYS_NETWORKMODEL_Lov.LARGE.Key)
            {
                return DMR3SYS_NETWORKMODEL_Lov.LARGE.Value;
            }

            if (blValue.Value == DMR3SYS_NETWORKMODEL_Lov.HUGE.Key)
            {
                return DMR3SYS_NETWORKMODEL_Lov.HUGE.Value;
            }

            // A key matching none of the four entries throws NotSupportedException with that key
            // as the message.
            throw new NotSupportedException(blValue.Value);

        }
    }

    /// <summary>
    /// convert between em and bl for virtual repeater RedundancyGroupId
    /// </summary>
    [TypeMapping(new Type[] { typeof(IListField) }, new Type[] { typeof(int) })]
    public class CE_PCR_RS_RedundancyGroupId : CE_Base
    {
        public CE_PCR_RS_RedundancyGroupId(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// tranfor the EM data to BLdata
        /// </summary>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNode, object entityInstance)
        {
            // EM to BL for the redundancy group: null returns null. Otherwise the boxed int is
            // matched against the STR_0 and STR_1 list values.
            if (emValue == null)
            {
                return null;
            }

            // Any other number leaves an empty key, which is still written into the node below.
            string redundancyGroupId = string.Empty;

            if ((int)emValue == TALVINOR.RadioFeatures.Consts.CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_0.Value)
            {
                redundancyGroupId = TALVINOR.RadioFeatures.Consts.CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_0.Key;
            }
            else if ((int)emValue == TALVINOR.RadioFeatures.Consts.CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_1.Value)
            {
                redundancyGroupId = TALVINOR.RadioFeatures.Consts.CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_1.Key;
            }

            // Writes into the first node and returns the key under
            // CP_EMERALDREPEATERREDUNDANCYGROUPID; a null node list returns null and writes
            // nothing.
            if (blNode != null)
            {
                IListField blValue = blNode[0] as IListField;
                blValue.Value = redundancyGroupId;
                return new Dictionary<string, object>() { { "CP_EMERALDREPEATERREDUNDANCYGROUPID", redundancyGroupId } };
            }
            return null;


        }

        /// <summary>
        /// tranfor the BLDATA to EMData
        /// </summary>
        public override object ConvertFromBL2EM(List<INode> blNode)
        {
            // BL to EM maps the STR_0 or STR_1 key back to its list value; any other key throws
            // NotSupportedException.
            IListField blValue = blNode[0] as IListField;

            if (blValue.Value == TALVINOR.RadioFeatures.Consts.CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_0.Key)
            {
                return TALVINOR.RadioFeatures.Consts.CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_0.Value;
            }

            if (blValue.Value == TALVINOR.RadioFeatures.Consts.CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_1.Key)
            {
                return TALVINOR.RadioFeatures.Consts.CP_EMERALDREPEATERREDUNDANCYGROUPID_Lov.STR_1.Value;
            }

            throw new NotSupportedException(blValue.Value);

        }
    }


    /// <summary>
    /// convert from bl to em only,Radios.RadioFeatures is a hugh XML 
    /// </summary>
    [TypeMapping(new Type[] { typeof(object) }, new Type[] { typeof(string) })]
    public class CE_Radios_RadioFeatures : CE_Base_OneWay
    {

        public CE_Radios_RadioFeatures(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }



        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            // The node's own value is not read; only its owning document matters here.
            SyncDataUtility.AssertOnlyOne(blNodes);
            IBLDocument doc = blNodes[0].Document;
            ProductFamily productFamily = doc.ProductLine;
            // Asks the options collection for this document for the radio-features data of the
            // document's product line, via the instance from
            // OperationsFactory.GetOperationsInstance.
            return OperationsFactory.GetOperationsInstance().Get_PCR_OptionsCollection(doc).GetRadioFeatures(productFamily);
        }
    }

    // Radios, Client Functionality Settings
    [TypeMapping(new Type[] { typeof(object) }, new Type[] { typeof(String) })]
    public class CE_Radios_CFS : CE_Base_OneWay
    {

        public CE_Radios_CFS(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }



        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            IBLDocument doc = blNodes[0].Document;
            // Uses the same per-document options collection as CE_Radios_RadioFeatures, but
            // returns the whole collection serialized to XML rather than the product-line
            // features.
            return OperationsFactory.GetOperationsInstance().Get_PCR_OptionsCollection(doc).SerializeToXML();
        }
    }


    /// <summary>
    ///  converts from BL to EM, for virtual radio Non-display with Language Pack
    /// </summary>
    [TypeMapping(new Type[] { typeof(object) }, new Type[] { typeof(bool) })]
    public class CE_VirtualRadioModel_NonDisplayWithLanguagePack : CE_Base_OneWay
    {

        public CE_VirtualRadioModel_NonDisplayWithLanguagePack(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {

        }

        public override object ConvertFromBL2EM(List<INode> blNode)
        {
            // Reads from the parent of the first node, not from the node; if that parent is not an
            // IRecord, null is what gets passed on.
            return DeviceRelatedUtil.NonDisplayWithLanguagePack(blNode[0].Parent as IRecord);
        }
    }

    //--Converts the BL product line into the EM language pack family--
    [TypeMapping(new Type[] { typeof(object) }, new Type[] { typeof(object) })]
    public class CE_VirtualRadioModel_LanguagePackFamily : CE_Base_OneWay
    {
        public CE_VirtualRadioModel_LanguagePackFamily(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {

        }

        // Chooses the language-pack family from the document's product line. MPH and MPHP give
        // XPR. MTH gives Malta or XPR8520 depending on IsMalta for the first VirtualRadioModel
        // record. Space gives XPR8520, and any other product line gives null.
        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            IBLDocument doc = blNodes[0].Document;
            // Taken from the first record of the top-level VirtualRadioModel set; only the MTH
            // case reads it.
            IRecord vr =  doc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0] ;
            switch (doc.ProductLine)
            {
                case ProductFamily.MPH:
                case ProductFamily.MPHP:
                    // Casting to int? makes the boxed result a plain int rather than the enum
                    // type, and lets the default branch return null through the same type.
                    return (int?)LanguagePackFamilyOption.XPR;
                case ProductFamily.MTH:
                    return DeviceRelatedUtil.IsMalta(vr) ? (int?)LanguagePackFamilyOption.Malta : (int?)LanguagePackFamilyOption.XPR8520;
                case ProductFamily.Space:
                   return (int?)LanguagePackFamilyOption.XPR8520;
                default:
                    return null;
            }
        }
    }


    [TypeMapping(new Type[] { typeof(object) }, new Type[] { typeof(int) })]
    public class CE_VirtualRadioModel_ProductFamily : BL.RadioDataHandler.Interface.CE_VirtualRadioModel_ProductFamily
    {
        // Adds no behavior: the product-family conversion comes from the base class in
        // BL.RadioDataHandler.Interface.
        public CE_VirtualRadioModel_ProductFamily(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {

        }
    }

    //--Converts the BL document into the EM feature supported model type--
    [TypeMapping(new Type[] { typeof(object) }, new Type[] { typeof(object) })]
    public class CE_VirtualRadioModel_CfsModelType : CE_Base_OneWay
    {
        public CE_VirtualRadioModel_CfsModelType(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {

        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            // The model type worked out from the whole document is cast to int, so the EM side
            // receives its numeric value.
            return (int)ConverterUtil.PopulateFeatureSupportedModelType(blNodes[0].Document);
        }
    }

    /// <summary>
    /// convert between em and bl for virtual repeater DMR3Site FNEType
    /// </summary>
    [TypeMapping(new Type[] { typeof(IListField) }, new Type[] { typeof(int) })]
    public class CE_PCR_RS_DMR3FNEType : CE_Base
    {
        public CE_PCR_RS_DMR3FNEType(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        /// <summary>
        /// tranfor the EM data to BLdata
        /// </summary>
        public override Dictionary<string, object> ConvertFromEM2BL(object emValue, List<INode> blNode, object entityInstance)
        {
            // EM to BL for the FNE type: null returns null. Otherwise the boxed int is matched
            // against the NONMSIDMR3, DMREMERALD and PCCEMERALD list values.
            if (emValue == null)
            {
                return null;
            }

            // A number matching none of the three values leaves an empty key, which is still
            // written into the node.
            string fneType = string.Empty;

            if ((int)emValue == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Value)
            {
                fneType = DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key;
            }
            else if ((int)emValue == DMR3SYS_FNETYPE_Lov.DMREMERALD.Value)
            {
                fneType = DMR3SYS_FNETYPE_Lov.DMREMERALD.Key;
            }
            else if ((int)emValue == DMR3SYS_FNETYPE_Lov.PCCEMERALD.Value)
            {
                fneType = DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key;
            }

            // Writes into the first node and returns the key under DMR3SYS_FNETYPE; a null node
            // list returns null and writes nothing.
            if (blNode != null)
            {
                IListField blValue = blNode[0] as IListField;
                blValue.Value = fneType;
                return new Dictionary<string, object>() { { "DMR3SYS_FNETYPE", fneType } };
            }
            return null;


        }

        /// <summary>
        /// tranfor the BLDATA to EMData
        /// </summary>
        public override object ConvertFromBL2EM(List<INode> blNode)
        {
            // BL to EM maps each of the three keys back to its list value, reading only the first
            // node.
            IListField blValue = blNode[0] as IListField;

            if (blValue.Value == DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Key)
            {
                return DMR3SYS_FNETYPE_Lov.NONMSIDMR3.Value;
            }

            if (blValue.Value == DMR3SYS_FNETYPE_Lov.DMREMERALD.Key)
            {
                return DMR3SYS_FNETYPE_Lov.DMREMERALD.Value;
            }

            if (blValue.Value == DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key)
            {
                return DMR3SYS_FNETYPE_Lov.PCCEMERALD.Value;
            }

            // Any other key, including an empty one written for an unmatched number, throws
            // NotSupportedException unless it equals one of the three keys.
            throw new NotSupportedException(blValue.Value);

        }
    }

    /// <summary>
    /// virtual radio model display family, if family is display mode return true, otherwise return false
    /// </summary>
    [TypeMapping(new Type[] { typeof(object) }, new Type[] { typeof(bool) })]
    public class CE_VirtualRadioModel_IsDisplay : CE_Base_OneWay
    {

        public CE_VirtualRadioModel_IsDisplay(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {

        }
        public override object ConvertFromBL2EM(List<INode> blNode)
        {
            // Like the non-display check, this reads the parent record of the first node rather
            // than the node itself.
            return DeviceRelatedUtil.IsDisplay(blNode[0].Parent as IRecord);
        }
    }

    [TypeMapping(new Type[] { typeof(object) }, new Type[] { typeof(object) })]
    public class CE_Default_OneWay : BL.RadioDataHandler.Interface.CE_Default_OneWay
    {
        // Adds no behavior: one-way default conversion comes entirely from the base class in
        // BL.RadioDataHandler.Interface.
        public CE_Default_OneWay(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {

        }

    }



}
