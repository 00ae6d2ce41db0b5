/*
 * Checks compile-layer pieces against small hand-built documents: finding a value converter
 * through its attribute and packing with it, the float converter's refusal of zero, and the setup
 * and resolver steps that link BL records with codeplug (CP) records when a mapping is missing. BL
 * documents are made the same way each time: DocumentFactory creates one, IsTestMode is set,
 * BeginConstructDocument opens construction, record sets and fields are added under Root, and
 * records are appended last so they carry those fields and defaults. CP documents are built from
 * CPBlockType blocks registered on a CPDocument by name, with fields put on the default record or
 * list entry before records are appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BL.Compile.Definitions.CPElement;
using BL.Compile.Interface;
using BL.Compile.Service.Callback;
using BL.Core;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters;
using TALVINOR.RadioFeatures.CompileLogic.Classifier;
using TALVINOR.RadioFeatures.CompileLogic.Resolver;
using Xunit;

namespace Tests
{
    public class TalvinorCompileLogicTests
    {
        /// <summary>
        /// The field entry of 008's converter map, filled from a 115 converter's own
        /// [BLValueConverter] attribute as ConverterCallback fills it, hands back that converter for
        /// the family and a codeplug version, and the converter packs the shown dBm value.
        /// </summary>
        [Fact]
        public void TalvinorConverterFoundByItsAttributePacksTheThresholdOffsetBy120()
        {
            // Of the converter's attributes, takes the single one attached to
            // DMR3Systems.DMR3SYS_RSACCEPTABLETH; Single fails the test if there are none or
            // several.
            BLValueConverterAttribute attr = typeof(Minus120Converter).GetCustomAttributes<BLValueConverterAttribute>(false)
                .Single(a => a.AttachedSetName == "DMR3Systems" && a.AttachedFieldName == "DMR3SYS_RSACCEPTABLETH");
            var entry = new CallbackWithIdentifier<Type>(attr.AttachedFieldName);
            // Family and version come from the attribute itself, so the lookup below tests what
            // the attribute declares, not values the test chose.
            entry.AddCallback(new CallbackIdentifier { ProductFamily = attr.ProductFamily, CPVersion = attr.Version }, typeof(Minus120Converter));

            Type found = entry.GetCallback(new CallbackIdentifier { ProductFamily = ProductFamily.R2_5, CPVersion = "10.00.00" });
            var converter = (IBLValueConverter)Activator.CreateInstance(found);
            var factory = new DocumentFactory();
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.R2_5);
            doc.IsTestMode = true;
            factory.BeginConstructDocument(doc);
            var systems = new BLRecSet("DMR3Systems", 0, 1) { ResideProductFamily = ProductFamily.R2_5 };
            doc.Root.AddChild(systems);
            var threshold = new BLIntegerField { Name = "DMR3SYS_RSACCEPTABLETH", ResideProductFamily = ProductFamily.R2_5, PackUsedProductFamily = ProductFamily.R2_5 };
            // Range -130 to 0 dBm, which holds the default of -90.
            threshold.SetFieldRange(new[] { new[] { -130, 0 } }, 1);
            systems.AddChild(threshold);
            // The default is set after the field is added but before the record is appended, so
            // the one record starts at -90.
            threshold.Default = -90;
            systems.AppendRecordsWoChildSet(1);
            var field = (IIntegerField)systems[0]["DMR3SYS_RSACCEPTABLETH"];

            // Packing writes the device value into CPValue: -90 + 120 = 30.
            converter.Pack(field);

            Assert.Equal(30, Convert.ToInt32(field.CPValue));
        }

        /// <summary>
        /// The logarithmic float converter has no device value for zero, so packing it fails
        /// instead of storing a meaningless number.
        /// </summary>
        [Fact]
        public void FloatNumberConverterRefusesToPackZero()
        {
            var factory = new DocumentFactory();
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.R2_5);
            doc.IsTestMode = true;
            factory.BeginConstructDocument(doc);
            var settings = new BLRecSet("GeneralSettings", 0, 1) { ResideProductFamily = ProductFamily.R2_5 };
            doc.Root.AddChild(settings);
            var level = new BLDecimalField { Name = "LEVEL", ResideProductFamily = ProductFamily.R2_5, PackUsedProductFamily = ProductFamily.R2_5 };
            // Range 0 to 10 with default 0, so the record holds exactly the value the converter
            // cannot pack.
            level.SetFieldRange(new[] { new[] { 0m, 10m } }, 0);
            settings.AddChild(level);
            level.Default = 0m;
            settings.AppendRecordsWoChildSet(1);

            // The converter is built directly here, not looked up; packing the zero field must
            // throw OverflowException.
            Assert.Throws<OverflowException>(() => new BL.Compile.Interface.Converters.FloatNumberConverter(1, 2).Pack(settings[0]["LEVEL"]));
        }

        /// <summary>
        /// A minimal layout that only gives a CP block type its name; its size is 0.
        /// </summary>
        private class BlockLayout : ILayout
        {
            public string Name { get; set; }

            public int Size => 0;
        }

        /// <summary>
        /// A DMR3 system with no flexible channel plan chosen, compiled before any channel plan
        /// list record exists, sets up its records without failing.
        /// </summary>
        [Fact]
        public void Dmr3SystemWithoutChannelPlanListRecordIsSetUp()
        {
            var doc = new CPDocument(ProductFamily.DMR, "01.02.03");
            // Registered on the document under the same name the block carries, so lookups by name
            // find it.
            var systems = new CPBlockType(new BlockLayout { Name = "DMR3_SYS_CMP_TYPE" }, 1) { Name = "DMR3_SYS_CMP_TYPE", FullName = "DMR3_SYS_CMP_TYPE" };
            doc["DMR3_SYS_CMP_TYPE"] = systems;
            // Put on the default record before appending, so the appended record gets the field.
            systems.DefaultRecord["DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM"] = new CPObjectField { FieldName = "DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM" };
            ICPRecord system = systems.AppendOneDefaultRecord();
            // The field holds IshItemName(0, 0) while the document has no channel plan list block
            // at all.
            system["DMR3SYS_DMR3_FLEXIBLE_CHANNEL_PLAN_ISH_ITEM"].CPValue = new IshItemName(0, 0);

            // Record.Exception returns null when the call throws nothing; the empty list gives no
            // BL records to link.
            Assert.Null(Record.Exception(() => BLRecordSetupFromCPRecord.BLRelationshipSetupForCPRecord_CnvPer(system, new List<IRecord>())));
        }

        /// <summary>
        /// A digital contact list entry for which no record of the contacts' calls set was mapped
        /// is set up without failing.
        /// </summary>
        [Fact]
        public void ContactEntryWithoutMappedCallRecordIsSetUp()
        {
            var doc = new CPDocument(ProductFamily.DMR, "01.02.03");
            var contacts = new CPBlockType(new BlockLayout { Name = "DIGITAL_UCL_LIST_TYPE" }, 1) { Name = "DIGITAL_UCL_LIST_TYPE", FullName = "DIGITAL_UCL_LIST_TYPE" };
            doc["DIGITAL_UCL_LIST_TYPE"] = contacts;
            ICPRecord list = contacts.AppendOneDefaultRecord();
            // Only the call alias field exists on list entries, and no BL record is passed in for
            // the call set.
            list.DefaultListEntry["DU_CALLALIAS"] = new CPStringField { FieldName = "DU_CALLALIAS" };
            ICPListEntry entry = list.AppendOneDefaultListEntry();

            Assert.Null(Record.Exception(() => BLRecordSetupFromCPListEntry.BLRelationshipSetupForCPListEntry_DigitalUCL(entry, new List<IRecord>())));
        }

        /// <summary>
        /// A DMR3 site list entry mapped to a site selection site but to no record of the sites set
        /// still fills the site selection site.
        /// </summary>
        [Fact]
        public void SiteEntryWithoutMappedSiteRecordFillsTheSiteSelection()
        {
            var doc = new CPDocument(ProductFamily.DMR, "01.02.03");
            var plans = new CPBlockType(new BlockLayout { Name = "DMR3_FLEXIBLE_CHANNEL_LIST_TYPE" }, 1) { Name = "DMR3_FLEXIBLE_CHANNEL_LIST_TYPE", FullName = "DMR3_FLEXIBLE_CHANNEL_LIST_TYPE" };
            doc["DMR3_FLEXIBLE_CHANNEL_LIST_TYPE"] = plans;
            // The document also holds one channel plan list record aliased Plan1.
            plans.DefaultRecord["FLXCHANPLANLISTDLH_LIST_ALIAS"] = new CPObjectField { FieldName = "FLXCHANPLANLISTDLH_LIST_ALIAS" };
            plans.AppendOneDefaultRecord()["FLXCHANPLANLISTDLH_LIST_ALIAS"].CPValue = "Plan1";
            var siteLists = new CPBlockType(new BlockLayout { Name = "DMR3_SITE_LIST_TYPE" }, 1) { Name = "DMR3_SITE_LIST_TYPE", FullName = "DMR3_SITE_LIST_TYPE" };
            doc["DMR3_SITE_LIST_TYPE"] = siteLists;
            ICPRecord siteList = siteLists.AppendOneDefaultRecord();
            siteList.DefaultListEntry["SLIST_SITEID"] = new CPObjectField { FieldName = "SLIST_SITEID" };
            siteList.DefaultListEntry["SLIST_SITE_ALIAS"] = new CPObjectField { FieldName = "SLIST_SITE_ALIAS" };
            ICPListEntry entry = siteList.AppendOneDefaultListEntry();
            // Site 5 named Site5; this name is what the setup must copy into the site selection
            // record.
            entry["SLIST_SITEID"].CPValue = 5;
            entry["SLIST_SITE_ALIAS"].CPValue = "Site5";

            var factory = new DocumentFactory();
            var blDoc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.DMR);
            blDoc.IsTestMode = true;
            factory.BeginConstructDocument(blDoc);
            // The BL side: one site selection record with ID, selection flag, site name, plan name
            // and a reference to the site.
            var sites = new BLRecSet("DMR3SiteSelectionSites", 0, 1) { ResideProductFamily = ProductFamily.DMR };
            blDoc.Root.AddChild(sites);
            sites.AddChild(new BLIntegerField { Name = "DSS_SITEID", ResideProductFamily = ProductFamily.DMR });
            sites.AddChild(new BLBoolField { Name = "DSS_ISSELECTED", ResideProductFamily = ProductFamily.DMR });
            sites.AddChild(new BLStringField { Name = "DSS_SITENAME", ResideProductFamily = ProductFamily.DMR });
            sites.AddChild(new BLStringField { Name = "DSS_CPLANNAME", ResideProductFamily = ProductFamily.DMR });
            sites.AddChild(new BLRefField { Name = "DSS_SITE", ResideProductFamily = ProductFamily.DMR });
            sites.AppendRecordsWoChildSet(1);

            // Only the site selection record is passed as a mapped BL record.
            BLRecordSetupFromCPListEntry.BLRelationshipSetupForCPListEntry_Dmr3Site(entry, new List<IRecord> { sites[0] });

            // DSS_SITENAME receives the entry's alias.
            Assert.Equal("Site5", sites[0]["DSS_SITENAME"].CPValue);
        }

        /// <summary>
        /// A site selection site resolved while no DMR3 site has been mapped into the codeplug
        /// document maps to nothing.
        /// </summary>
        [Fact]
        public void SiteSelectionSiteBeforeAnySiteIsMappedMapsToNothing()
        {
            var factory = new DocumentFactory();
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.DMR);
            doc.IsTestMode = true;
            factory.BeginConstructDocument(doc);
            // A single site selection record whose only field is the site reference, still unset.
            var sites = new BLRecSet("DMR3SiteSelectionSites", 0, 1) { ResideProductFamily = ProductFamily.DMR };
            doc.Root.AddChild(sites);
            sites.AddChild(new BLRefField { Name = "DSS_SITE", ResideProductFamily = ProductFamily.DMR });
            sites.AppendRecordsWoChildSet(1);

            // The CP document is new and empty, so there is nothing to map to and the result must
            // be null.
            Assert.Null(CpRecordResolverFromBlRecord.FindMappedCPStructureForBLRecord_DMR3SiteSelectionSites(sites[0], new CPDocument(ProductFamily.DMR, "01.02.03")));
        }
    }
}
