/*
 * Converts emergency hot-mic durations between the GUI value, counted in tens, and the stored CP
 * step. The same converter serves six fields across two feature sets and two product families.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.CapacityPlusEmergencySystems
{
	[BLValueConverter("CapacityPlusEmergencySystems", "CAPPLUSESS_EMHOTMICTXDUR",
		ProductFamily.CAP3R)]
	[BLValueConverter("CapacityPlusEmergencySystems", "CAPPLUSESS_EMHOTMICRXDUR",
		ProductFamily.CAP3R)]
	[BLValueConverter("CapacityPlusEmergencySystems", "CAPPLUSESS_EMHOTMICDUR",
		ProductFamily.CAPNB)]
	[BLValueConverter("DigitalEmergencySystems", "DESS_EMHOTMICTXDUR",
		ProductFamily.CAP3R)]
	[BLValueConverter("DigitalEmergencySystems", "DESS_EMHOTMICRXDUR",
		ProductFamily.CAP3R)]
	[BLValueConverter("DigitalEmergencySystems", "DESS_EMHOTMICDUR",
		ProductFamily.CAPNB)]
	public class CAPPLUSESS_EMHOTMICTXDUR_Converter : ExpressionConverter
	{
		public CAPPLUSESS_EMHOTMICTXDUR_Converter()
		{
			// Use 10 * (value + 1) if cp->gui, else use (value / 10 - 1)
			this.CP2GUI = new ConvertInteger(value => { return (value + 1) * 10; } );
			// Integer division truncates. GUI 30 packs to 2 and unpacks back to 30, GUI 35 also
			// packs to 2, and GUI 0 packs to -1.
			this.GUI2CP = new ConvertInteger(value => { return (value / 10 - 1); } );
		}
	}
}
