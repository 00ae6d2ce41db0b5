/*
 * Scales the SS_DGTSCANDTTM value by ten between its stored and displayed forms. CP2GUI multiplies
 * the stored value by 10 for the GUI, and GUI2CP divides by 10 when packing.
 */
using System.Diagnostics.CodeAnalysis;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Roma
{
    using BL.Compile.Interface;
    using BL.Compile.Interface.Converters;

    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    ///     Converter for the SS_DGTSCANDTTM
    /// </summary>
    [BLValueConverter("Roam", "SS_DGTSCANDTTM", (ProductFamily)8326, "")]
    public class SsDgtscandttmConverter : ExpressionConverter
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="SsDgtscandttmConverter" /> class.
        /// </summary>
        [SuppressMessage(
            "StyleCop.CSharp.ReadabilityRules",
            "SA1119:StatementMustNotUseUnnecessaryParenthesis",
            Justification = "Don't agree this is unnecessary - causes a compiler error if removed")]
        public SsDgtscandttmConverter()
        {
            // A CP value of 5 is shown in the GUI as 50.
            this.CP2GUI = value => value * 10;
            // A GUI value of 50 is stored as 5, so a value taken to the GUI and back comes out
            // unchanged.
            this.GUI2CP = value => value / 10;
        }

        #endregion
    }
}
