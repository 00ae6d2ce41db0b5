using System;
using System.Linq;
using System.Reflection;
using BL.Compile.Interface;
using BL.Compile.Service.Callback;
using BL.Core;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters;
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
            BLValueConverterAttribute attr = typeof(Minus120Converter).GetCustomAttributes<BLValueConverterAttribute>(false)
                .Single(a => a.AttachedSetName == "DMR3Systems" && a.AttachedFieldName == "DMR3SYS_RSACCEPTABLETH");
            var entry = new CallbackWithIdentifier<Type>(attr.AttachedFieldName);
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
            threshold.SetFieldRange(new[] { new[] { -130, 0 } }, 1);
            systems.AddChild(threshold);
            threshold.Default = -90;
            systems.AppendRecordsWoChildSet(1);
            var field = (IIntegerField)systems[0]["DMR3SYS_RSACCEPTABLETH"];

            converter.Pack(field);

            Assert.Equal(30, Convert.ToInt32(field.CPValue));
        }
    }
}
