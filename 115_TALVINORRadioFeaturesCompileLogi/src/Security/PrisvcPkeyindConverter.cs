/*
 * Maps a GUI index from 0 to 255 to a CP integer through a fixed table, and back again. The
 * constructor fills index2Value once per instance. Pack passes the field's integer Value to
 * GUI2CP, which looks it up as a key, and writes the result to CPValue. UnPack converts CPValue to
 * an int and hands it to CP2GUI, which treats 0 as GUI 0 and otherwise searches the table's values
 * to recover the key. An index with no key, or a nonzero CP value that is not among the values,
 * raises ArgumentOutOfRangeException, and Pack and UnPack let it propagate to their caller.
 */
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;

    using BL.Compile.Interface.Converters;
    using BL.Core.Interface;

    /// <summary>
    ///     Converter for the cp and gui representation values of the PRISVC_PKEYIND_GUI and PRISVC_PKEYIND int fields.
    /// </summary>
    public class PrisvcPkeyindConverter : AbstractBLValueConverter
    {
        #region Fields

        /// <summary>
        ///     Dictionary with the value map between the cp and gui representation values.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Reviewed. Suppression is OK here.")]
        protected Dictionary<int, int> index2Value = new Dictionary<int, int>();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PrisvcPkeyindConverter" /> class.
        /// </summary>
        public PrisvcPkeyindConverter()
        {
            // Clear runs before the 256 pairs below are added, so the table holds only them. Add
            // throws ArgumentException on a repeated key, which guarantees each index from 0 to
            // 255 appears once and every key lookup has a single answer.
            this.index2Value.Clear();
            // GUI index 0 packs to 65535, and on unpack 65535 is found by the value search and
            // maps back to 0. A CP value of 0 also unpacks to GUI 0 through the shortcut in
            // CP2GUI, so two different CP values can produce the same index.
            this.index2Value.Add(0, 65535);
            this.index2Value.Add(1, 7936);
            this.index2Value.Add(2, 58112);
            this.index2Value.Add(3, 64512);
            this.index2Value.Add(4, 9475);
            this.index2Value.Add(5, 14851);
            this.index2Value.Add(6, 50691);
            this.index2Value.Add(7, 55555);
            this.index2Value.Add(8, 18949);
            this.index2Value.Add(9, 21765);
            this.index2Value.Add(10, 43269);
            this.index2Value.Add(11, 46597);
            this.index2Value.Add(12, 28422);
            this.index2Value.Add(13, 28678);
            this.index2Value.Add(14, 35846);
            this.index2Value.Add(15, 37638);
            this.index2Value.Add(16, 9752);
            this.index2Value.Add(17, 14616);
            this.index2Value.Add(18, 50456);
            this.index2Value.Add(19, 55832);
            this.index2Value.Add(20, 795);
            this.index2Value.Add(21, 7195);
            this.index2Value.Add(22, 57371);
            this.index2Value.Add(23, 65307);
            this.index2Value.Add(24, 27677);
            this.index2Value.Add(25, 29469);
            this.index2Value.Add(26, 36637);
            this.index2Value.Add(27, 36893);
            this.index2Value.Add(28, 18718);
            this.index2Value.Add(29, 22046);
            this.index2Value.Add(30, 43550);
            this.index2Value.Add(31, 46366);
            this.index2Value.Add(32, 19240);
            this.index2Value.Add(33, 21544);
            this.index2Value.Add(34, 43048);
            this.index2Value.Add(35, 46888);
            this.index2Value.Add(36, 28203);
            this.index2Value.Add(37, 28971);
            this.index2Value.Add(38, 36139);
            this.index2Value.Add(39, 37419);
            this.index2Value.Add(40, 301);
            this.index2Value.Add(41, 7725);
            this.index2Value.Add(42, 57901);
            this.index2Value.Add(43, 64813);
            this.index2Value.Add(44, 9262);
            this.index2Value.Add(45, 15150);
            this.index2Value.Add(46, 50990);
            this.index2Value.Add(47, 55342);
            this.index2Value.Add(48, 27952);
            this.index2Value.Add(49, 29232);
            this.index2Value.Add(50, 36400);
            this.index2Value.Add(51, 37168);
            this.index2Value.Add(52, 18483);
            this.index2Value.Add(53, 22323);
            this.index2Value.Add(54, 43827);
            this.index2Value.Add(55, 46131);
            this.index2Value.Add(56, 10037);
            this.index2Value.Add(57, 14389);
            this.index2Value.Add(58, 50229);
            this.index2Value.Add(59, 56117);
            this.index2Value.Add(60, 566);
            this.index2Value.Add(61, 7478);
            this.index2Value.Add(62, 57654);
            this.index2Value.Add(63, 65078);
            this.index2Value.Add(64, 11081);
            this.index2Value.Add(65, 13385);
            this.index2Value.Add(66, 51273);
            this.index2Value.Add(67, 55113);
            this.index2Value.Add(68, 3658);
            this.index2Value.Add(69, 4426);
            this.index2Value.Add(70, 60746);
            this.index2Value.Add(71, 62026);
            this.index2Value.Add(72, 24908);
            this.index2Value.Add(73, 32332);
            this.index2Value.Add(74, 33356);
            this.index2Value.Add(75, 40268);
            this.index2Value.Add(76, 17487);
            this.index2Value.Add(77, 23375);
            this.index2Value.Add(78, 42831);
            this.index2Value.Add(79, 47183);
            this.index2Value.Add(80, 3409);
            this.index2Value.Add(81, 4689);
            this.index2Value.Add(82, 61009);
            this.index2Value.Add(83, 61777);
            this.index2Value.Add(84, 10322);
            this.index2Value.Add(85, 14162);
            this.index2Value.Add(86, 52050);
            this.index2Value.Add(87, 54354);
            this.index2Value.Add(88, 18260);
            this.index2Value.Add(89, 22612);
            this.index2Value.Add(90, 42068);
            this.index2Value.Add(91, 47956);
            this.index2Value.Add(92, 25175);
            this.index2Value.Add(93, 32087);
            this.index2Value.Add(94, 33111);
            this.index2Value.Add(95, 40535);
            this.index2Value.Add(96, 24673);
            this.index2Value.Add(97, 32609);
            this.index2Value.Add(98, 33633);
            this.index2Value.Add(99, 40033);
            this.index2Value.Add(100, 17762);
            this.index2Value.Add(101, 23138);
            this.index2Value.Add(102, 42594);
            this.index2Value.Add(103, 47458);
            this.index2Value.Add(104, 10852);
            this.index2Value.Add(105, 13668);
            this.index2Value.Add(106, 51556);
            this.index2Value.Add(107, 54884);
            this.index2Value.Add(108, 3943);
            this.index2Value.Add(109, 4199);
            this.index2Value.Add(110, 60519);
            this.index2Value.Add(111, 62311);
            this.index2Value.Add(112, 18041);
            this.index2Value.Add(113, 22905);
            this.index2Value.Add(114, 42361);
            this.index2Value.Add(115, 47737);
            this.index2Value.Add(116, 25466);
            this.index2Value.Add(117, 31866);
            this.index2Value.Add(118, 32890);
            this.index2Value.Add(119, 40826);
            this.index2Value.Add(120, 3196);
            this.index2Value.Add(121, 4988);
            this.index2Value.Add(122, 61308);
            this.index2Value.Add(123, 61564);
            this.index2Value.Add(124, 10623);
            this.index2Value.Add(125, 13951);
            this.index2Value.Add(126, 51839);
            // Keys run in ascending order with no gaps. If an edit ever repeats one of the listed
            // values, Single in CP2GUI will throw for that value instead of returning a key.
            this.index2Value.Add(127, 54655);
            this.index2Value.Add(128, 19849);
            this.index2Value.Add(129, 21129);
            this.index2Value.Add(130, 44681);
            this.index2Value.Add(131, 45449);
            this.index2Value.Add(132, 26762);
            this.index2Value.Add(133, 30602);
            this.index2Value.Add(134, 35722);
            this.index2Value.Add(135, 38026);
            this.index2Value.Add(136, 1932);
            this.index2Value.Add(137, 6284);
            this.index2Value.Add(138, 58508);
            this.index2Value.Add(139, 64396);
            this.index2Value.Add(140, 8847);
            this.index2Value.Add(141, 15759);
            this.index2Value.Add(142, 49551);
            this.index2Value.Add(143, 56975);
            this.index2Value.Add(144, 27537);
            this.index2Value.Add(145, 29841);
            this.index2Value.Add(146, 34961);
            this.index2Value.Add(147, 38801);
            this.index2Value.Add(148, 20114);
            this.index2Value.Add(149, 20882);
            this.index2Value.Add(150, 44434);
            this.index2Value.Add(151, 45714);
            this.index2Value.Add(152, 8596);
            this.index2Value.Add(153, 16020);
            this.index2Value.Add(154, 49812);
            this.index2Value.Add(155, 56724);
            this.index2Value.Add(156, 1175);
            this.index2Value.Add(157, 7063);
            this.index2Value.Add(158, 59287);
            this.index2Value.Add(159, 63639);
            this.index2Value.Add(160, 1697);
            this.index2Value.Add(161, 6561);
            this.index2Value.Add(162, 58785);
            this.index2Value.Add(163, 64161);
            this.index2Value.Add(164, 9122);
            this.index2Value.Add(165, 15522);
            this.index2Value.Add(166, 49314);
            this.index2Value.Add(167, 57250);
            this.index2Value.Add(168, 19620);
            this.index2Value.Add(169, 21412);
            this.index2Value.Add(170, 44964);
            this.index2Value.Add(171, 45220);
            this.index2Value.Add(172, 27047);
            this.index2Value.Add(173, 30375);
            this.index2Value.Add(174, 35495);
            this.index2Value.Add(175, 38311);
            this.index2Value.Add(176, 8377);
            this.index2Value.Add(177, 16313);
            this.index2Value.Add(178, 50105);
            this.index2Value.Add(179, 56505);
            this.index2Value.Add(180, 1466);
            this.index2Value.Add(181, 6842);
            this.index2Value.Add(182, 59066);
            this.index2Value.Add(183, 63930);
            this.index2Value.Add(184, 27324);
            this.index2Value.Add(185, 30140);
            this.index2Value.Add(186, 35260);
            this.index2Value.Add(187, 38588);
            this.index2Value.Add(188, 20415);
            this.index2Value.Add(189, 20671);
            this.index2Value.Add(190, 44223);
            this.index2Value.Add(191, 46015);
            this.index2Value.Add(192, 26304);
            this.index2Value.Add(193, 31168);
            this.index2Value.Add(194, 34240);
            this.index2Value.Add(195, 39616);
            this.index2Value.Add(196, 17347);
            this.index2Value.Add(197, 23747);
            this.index2Value.Add(198, 41155);
            this.index2Value.Add(199, 49091);
            this.index2Value.Add(200, 11461);
            this.index2Value.Add(201, 13253);
            this.index2Value.Add(202, 53189);
            this.index2Value.Add(203, 53445);
            this.index2Value.Add(204, 2502);
            this.index2Value.Add(205, 5830);
            this.index2Value.Add(206, 60102);
            this.index2Value.Add(207, 62918);
            this.index2Value.Add(208, 34000);
            this.index2Value.Add(209, 34271);
            this.index2Value.Add(210, 35539);
            this.index2Value.Add(211, 35804);
            this.index2Value.Add(212, 46805);
            this.index2Value.Add(213, 47066);
            this.index2Value.Add(214, 47318);
            this.index2Value.Add(215, 47577);
            this.index2Value.Add(216, 53466);
            this.index2Value.Add(217, 53717);
            this.index2Value.Add(218, 57049);
            this.index2Value.Add(219, 57302);
            this.index2Value.Add(220, 58079);
            this.index2Value.Add(221, 58320);
            this.index2Value.Add(222, 60636);
            this.index2Value.Add(223, 60883);
            this.index2Value.Add(224, 11752);
            this.index2Value.Add(225, 13032);
            this.index2Value.Add(226, 52968);
            this.index2Value.Add(227, 53736);
            this.index2Value.Add(228, 2283);
            this.index2Value.Add(229, 6123);
            this.index2Value.Add(230, 60395);
            this.index2Value.Add(231, 62699);
            this.index2Value.Add(232, 26605);
            this.index2Value.Add(233, 30957);
            this.index2Value.Add(234, 34029);
            this.index2Value.Add(235, 39917);
            this.index2Value.Add(236, 17134);
            this.index2Value.Add(237, 24046);
            this.index2Value.Add(238, 41454);
            this.index2Value.Add(239, 48878);
            this.index2Value.Add(240, 3056);
            this.index2Value.Add(241, 5360);
            this.index2Value.Add(242, 59632);
            this.index2Value.Add(243, 63472);
            this.index2Value.Add(244, 12019);
            this.index2Value.Add(245, 12787);
            this.index2Value.Add(246, 52723);
            this.index2Value.Add(247, 54003);
            this.index2Value.Add(248, 16885);
            this.index2Value.Add(249, 24309);
            this.index2Value.Add(250, 41717);
            this.index2Value.Add(251, 48629);
            this.index2Value.Add(252, 25846);
            this.index2Value.Add(253, 31734);
            this.index2Value.Add(254, 34806);
            // Key 255 is the highest entry, so a GUI value of 256 or any negative number reaches
            // the exception in GUI2CP. For example, GUI2CP(256) throws with the message "Out of
            // range. 256".
            this.index2Value.Add(255, 39158);
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Converts the GUI representation value to the CP representation for the value of the field.
        /// </summary>
        /// <param name="dlField">The field holding the GUI representation for the value.</param>
        public override void Pack(IField dlField)
        {
            // Casting to an integer field gives an int Value that can be passed straight to
            // GUI2CP.
            IIntegerField guiValueField = dlField.Cast<IIntegerField>();

            // For GUI 3 the table yields 64512, which replaces the CP value. If GUI2CP throws, the
            // assignment never happens and CPValue keeps its previous content.
            guiValueField.CPValue = this.GUI2CP(guiValueField.Value);
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Converts the provided GUI representation value to the CP representation.
        /// </summary>
        /// <param name="guiValue">The GUI representation.</param>
        /// <returns>The CP representation.</returns>
        /// <exception cref="ArgumentOutOfRangeException">if no such CP key exists for the provided GUI value.</exception>
        protected int GUI2CP(int guiValue)
        {
            // ContainsKey guards the indexer, which would otherwise throw KeyNotFoundException
            // instead of the ArgumentOutOfRangeException this method documents.
            if (this.index2Value.ContainsKey(guiValue))
            {
                return this.index2Value[guiValue];
            }

            // The message embeds the rejected value using invariant culture and names the
            // parameter guiValue. For example, GUI 300 produces "Out of range. 300" whatever the
            // current locale.
            const string Message = "Out of range. {0}";
            throw new ArgumentOutOfRangeException(
                "guiValue",
                string.Format(CultureInfo.InvariantCulture, Message, guiValue));
        }

        /// <summary>
        ///     Converts the CP representation value to the GUI representation for the value of the field.
        /// </summary>
        /// <param name="dlField">The field holding the CP representation for the value.</param>
        public override void UnPack(IField dlField)
        {
            // The field is cast only to set its integer Value. The input is read from
            // dlField.CPValue, which may hold any object type.
            IIntegerField guiValueField = dlField.Cast<IIntegerField>();
            // Convert.ToInt32 turns a null CPValue into 0, which CP2GUI maps to GUI 0. A string is
            // parsed with invariant number rules, and a non-numeric or too-large value throws
            // FormatException or OverflowException before any lookup.
            guiValueField.Value = this.CP2GUI(Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo));
        }

        /// <summary>
        ///     Converts the provided CP representation value to the GUI representation.
        /// </summary>
        /// <param name="cpValue">The CP representation.</param>
        /// <returns>The GUI representation.</returns>
        /// <exception cref="ArgumentOutOfRangeException">if no such GUI value exists for the provided CP key.</exception>
        protected int CP2GUI(int cpValue)
        {
            // Converting an int to an int returns the same number, so cpValueInt always equals
            // cpValue, and both names refer to one value below.
            int cpValueInt = Convert.ToInt32(cpValue);

            // Zero is answered before the table is searched, so a CP value of 0 unpacks to GUI 0
            // and never reaches the out-of-range exception.
            if (cpValue == 0)
            {
                return 0;
            }

            // ContainsValue scans every entry, and Single scans again. A successful unpack
            // therefore makes two linear passes over the 256 pairs.
            if (this.index2Value.ContainsValue(cpValueInt))
            {
                // Single returns the one pair whose value matches, so CP 7936 gives key 1. If two
                // keys ever shared a value, Single would throw InvalidOperationException instead.
                return this.index2Value.Single(a => a.Value == cpValueInt).Key;
            }

            // Any nonzero CP value not listed in the table ends here, and the exception carries
            // the parameter name cpValue along with the rejected number.
            const string Message = "Out of range. {0}";
            throw new ArgumentOutOfRangeException(
                "cpValue",
                string.Format(CultureInfo.InvariantCulture, Message, cpValueInt));
        }

        #endregion
    }
}
