/*
 * Maps each privacy key index to a fixed CP value through a 256-entry table filled in the
 * constructor, and maps back again. Pack reads the field's integer Value and stores the mapped
 * number as its CPValue. UnPack parses the CPValue with invariant culture and stores the matching
 * index as Value. GUI2CP and CP2GUI are protected so that PRISVC_PKEY_Converter and
 * BasicPrivacyKey_Converter, which derive from this class, can reuse the table while reading a
 * sibling field instead of their own. Either direction throws an Exception with the message "Out
 * of range." for a number the table does not hold.
 */
using System;
using System.Globalization;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System.Collections.Generic;
using System.Linq;
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Security
{
    /// <summary>
    /// Key value index range from 0 to 255.
    /// These key values are not sequential.
    /// </summary>
    public class PRISVC_PKEYIND_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Shared by both privacy key and privacy key index converters.
        /// </summary>
        protected Dictionary<int, int> index2Value = new Dictionary<int, int>();
        /// <summary>
        /// The dictionary comes from the field initializer, which runs before this body, and every
        /// instance builds its own copy. Derived converters chain here first, so
        /// BasicPrivacyKey_Converter and PRISVC_PKEY_Converter have the full table before their own
        /// constructor code runs.
        /// </summary>
        public PRISVC_PKEYIND_Converter()
                : base()
        {
            // Dictionary.Add throws ArgumentException on a repeated key. A duplicated index line
            // would therefore make this class and each subclass fail at construction, instead of
            // overwriting the earlier entry.
            index2Value.Clear();
            // Keys run from 0 to 255 without gaps, one per line, while the values follow no
            // ascending order. CP2GUI needs each value to appear under one key only, because
            // Single throws when two keys share it.
            index2Value.Add(0, 65535);
            // Example: key 1 gives 7936, so Pack of Value 1 stores 7936 and UnPack of 7936
            // restores 1.
            index2Value.Add(1, 7936);
            index2Value.Add(2, 58112);
            index2Value.Add(3, 64512);
            index2Value.Add(4, 9475);
            index2Value.Add(5, 14851);
            index2Value.Add(6, 50691);
            index2Value.Add(7, 55555);
            index2Value.Add(8, 18949);
            index2Value.Add(9, 21765);
            index2Value.Add(10, 43269);
            index2Value.Add(11, 46597);
            index2Value.Add(12, 28422);
            index2Value.Add(13, 28678);
            index2Value.Add(14, 35846);
            index2Value.Add(15, 37638);
            index2Value.Add(16, 9752);
            index2Value.Add(17, 14616);
            index2Value.Add(18, 50456);
            index2Value.Add(19, 55832);
            index2Value.Add(20, 795);
            index2Value.Add(21, 7195);
            index2Value.Add(22, 57371);
            index2Value.Add(23, 65307);
            index2Value.Add(24, 27677);
            index2Value.Add(25, 29469);
            index2Value.Add(26, 36637);
            index2Value.Add(27, 36893);
            index2Value.Add(28, 18718);
            index2Value.Add(29, 22046);
            index2Value.Add(30, 43550);
            index2Value.Add(31, 46366);
            index2Value.Add(32, 19240);
            index2Value.Add(33, 21544);
            index2Value.Add(34, 43048);
            index2Value.Add(35, 46888);
            index2Value.Add(36, 28203);
            index2Value.Add(37, 28971);
            index2Value.Add(38, 36139);
            index2Value.Add(39, 37419);
            index2Value.Add(40, 301);
            index2Value.Add(41, 7725);
            index2Value.Add(42, 57901);
            index2Value.Add(43, 64813);
            index2Value.Add(44, 9262);
            index2Value.Add(45, 15150);
            index2Value.Add(46, 50990);
            index2Value.Add(47, 55342);
            index2Value.Add(48, 27952);
            index2Value.Add(49, 29232);
            index2Value.Add(50, 36400);
            index2Value.Add(51, 37168);
            index2Value.Add(52, 18483);
            index2Value.Add(53, 22323);
            index2Value.Add(54, 43827);
            index2Value.Add(55, 46131);
            index2Value.Add(56, 10037);
            index2Value.Add(57, 14389);
            index2Value.Add(58, 50229);
            index2Value.Add(59, 56117);
            index2Value.Add(60, 566);
            index2Value.Add(61, 7478);
            index2Value.Add(62, 57654);
            index2Value.Add(63, 65078);
            index2Value.Add(64, 11081);
            index2Value.Add(65, 13385);
            index2Value.Add(66, 51273);
            index2Value.Add(67, 55113);
            index2Value.Add(68, 3658);
            index2Value.Add(69, 4426);
            index2Value.Add(70, 60746);
            index2Value.Add(71, 62026);
            index2Value.Add(72, 24908);
            index2Value.Add(73, 32332);
            index2Value.Add(74, 33356);
            index2Value.Add(75, 40268);
            index2Value.Add(76, 17487);
            index2Value.Add(77, 23375);
            index2Value.Add(78, 42831);
            index2Value.Add(79, 47183);
            index2Value.Add(80, 3409);
            index2Value.Add(81, 4689);
            index2Value.Add(82, 61009);
            index2Value.Add(83, 61777);
            index2Value.Add(84, 10322);
            index2Value.Add(85, 14162);
            index2Value.Add(86, 52050);
            index2Value.Add(87, 54354);
            index2Value.Add(88, 18260);
            index2Value.Add(89, 22612);
            index2Value.Add(90, 42068);
            index2Value.Add(91, 47956);
            index2Value.Add(92, 25175);
            index2Value.Add(93, 32087);
            index2Value.Add(94, 33111);
            index2Value.Add(95, 40535);
            index2Value.Add(96, 24673);
            index2Value.Add(97, 32609);
            index2Value.Add(98, 33633);
            index2Value.Add(99, 40033);
            index2Value.Add(100, 17762);
            index2Value.Add(101, 23138);
            index2Value.Add(102, 42594);
            index2Value.Add(103, 47458);
            index2Value.Add(104, 10852);
            index2Value.Add(105, 13668);
            index2Value.Add(106, 51556);
            index2Value.Add(107, 54884);
            index2Value.Add(108, 3943);
            index2Value.Add(109, 4199);
            index2Value.Add(110, 60519);
            index2Value.Add(111, 62311);
            index2Value.Add(112, 18041);
            index2Value.Add(113, 22905);
            index2Value.Add(114, 42361);
            index2Value.Add(115, 47737);
            index2Value.Add(116, 25466);
            index2Value.Add(117, 31866);
            index2Value.Add(118, 32890);
            index2Value.Add(119, 40826);
            index2Value.Add(120, 3196);
            index2Value.Add(121, 4988);
            index2Value.Add(122, 61308);
            index2Value.Add(123, 61564);
            index2Value.Add(124, 10623);
            index2Value.Add(125, 13951);
            index2Value.Add(126, 51839);
            index2Value.Add(127, 54655);
            // Indexes 128 to 255 continue the same pattern; a value edited anywhere in the table
            // has to stay distinct from the other 255.
            index2Value.Add(128, 19849);
            index2Value.Add(129, 21129);
            index2Value.Add(130, 44681);
            index2Value.Add(131, 45449);
            index2Value.Add(132, 26762);
            index2Value.Add(133, 30602);
            index2Value.Add(134, 35722);
            index2Value.Add(135, 38026);
            index2Value.Add(136, 1932);
            index2Value.Add(137, 6284);
            index2Value.Add(138, 58508);
            index2Value.Add(139, 64396);
            index2Value.Add(140, 8847);
            index2Value.Add(141, 15759);
            index2Value.Add(142, 49551);
            index2Value.Add(143, 56975);
            index2Value.Add(144, 27537);
            index2Value.Add(145, 29841);
            index2Value.Add(146, 34961);
            index2Value.Add(147, 38801);
            index2Value.Add(148, 20114);
            index2Value.Add(149, 20882);
            index2Value.Add(150, 44434);
            index2Value.Add(151, 45714);
            index2Value.Add(152, 8596);
            index2Value.Add(153, 16020);
            index2Value.Add(154, 49812);
            index2Value.Add(155, 56724);
            index2Value.Add(156, 1175);
            index2Value.Add(157, 7063);
            index2Value.Add(158, 59287);
            index2Value.Add(159, 63639);
            index2Value.Add(160, 1697);
            index2Value.Add(161, 6561);
            index2Value.Add(162, 58785);
            index2Value.Add(163, 64161);
            index2Value.Add(164, 9122);
            index2Value.Add(165, 15522);
            index2Value.Add(166, 49314);
            index2Value.Add(167, 57250);
            index2Value.Add(168, 19620);
            index2Value.Add(169, 21412);
            index2Value.Add(170, 44964);
            index2Value.Add(171, 45220);
            index2Value.Add(172, 27047);
            index2Value.Add(173, 30375);
            index2Value.Add(174, 35495);
            index2Value.Add(175, 38311);
            index2Value.Add(176, 8377);
            index2Value.Add(177, 16313);
            index2Value.Add(178, 50105);
            index2Value.Add(179, 56505);
            index2Value.Add(180, 1466);
            index2Value.Add(181, 6842);
            index2Value.Add(182, 59066);
            index2Value.Add(183, 63930);
            index2Value.Add(184, 27324);
            index2Value.Add(185, 30140);
            index2Value.Add(186, 35260);
            index2Value.Add(187, 38588);
            index2Value.Add(188, 20415);
            index2Value.Add(189, 20671);
            index2Value.Add(190, 44223);
            index2Value.Add(191, 46015);
            index2Value.Add(192, 26304);
            index2Value.Add(193, 31168);
            index2Value.Add(194, 34240);
            index2Value.Add(195, 39616);
            index2Value.Add(196, 17347);
            index2Value.Add(197, 23747);
            index2Value.Add(198, 41155);
            index2Value.Add(199, 49091);
            index2Value.Add(200, 11461);
            index2Value.Add(201, 13253);
            index2Value.Add(202, 53189);
            index2Value.Add(203, 53445);
            index2Value.Add(204, 2502);
            index2Value.Add(205, 5830);
            index2Value.Add(206, 60102);
            index2Value.Add(207, 62918);
            index2Value.Add(208, 34000);
            index2Value.Add(209, 34271);
            index2Value.Add(210, 35539);
            index2Value.Add(211, 35804);
            index2Value.Add(212, 46805);
            index2Value.Add(213, 47066);
            index2Value.Add(214, 47318);
            index2Value.Add(215, 47577);
            index2Value.Add(216, 53466);
            index2Value.Add(217, 53717);
            index2Value.Add(218, 57049);
            index2Value.Add(219, 57302);
            index2Value.Add(220, 58079);
            index2Value.Add(221, 58320);
            index2Value.Add(222, 60636);
            index2Value.Add(223, 60883);
            index2Value.Add(224, 11752);
            index2Value.Add(225, 13032);
            index2Value.Add(226, 52968);
            index2Value.Add(227, 53736);
            index2Value.Add(228, 2283);
            index2Value.Add(229, 6123);
            index2Value.Add(230, 60395);
            index2Value.Add(231, 62699);
            index2Value.Add(232, 26605);
            index2Value.Add(233, 30957);
            index2Value.Add(234, 34029);
            index2Value.Add(235, 39917);
            index2Value.Add(236, 17134);
            index2Value.Add(237, 24046);
            index2Value.Add(238, 41454);
            index2Value.Add(239, 48878);
            index2Value.Add(240, 3056);
            index2Value.Add(241, 5360);
            index2Value.Add(242, 59632);
            index2Value.Add(243, 63472);
            index2Value.Add(244, 12019);
            index2Value.Add(245, 12787);
            index2Value.Add(246, 52723);
            index2Value.Add(247, 54003);
            index2Value.Add(248, 16885);
            index2Value.Add(249, 24309);
            index2Value.Add(250, 41717);
            index2Value.Add(251, 48629);
            index2Value.Add(252, 25846);
            index2Value.Add(253, 31734);
            index2Value.Add(254, 34806);
            // 255 is the last key, so GUI2CP rejects 256 and any negative index, because
            // ContainsKey finds no entry for them.
            index2Value.Add(255, 39158);
        }

        /// <summary>
        /// CP value = 65535
        /// GUI index = 0
        /// </summary>
        public override void Pack(IField dlField)
        {
            // Example: Value 3 packs as CPValue 64512. An index with no entry throws in GUI2CP
            // before the assignment, so CPValue keeps whatever it already held.
            IIntegerField integerField = ConvertTo<IIntegerField>(dlField);
            // PRISVC_PKEY_Converter calls the same GUI2CP but passes the sibling PRISVC_PKEYIND
            // Value instead of this field's.
            integerField.CPValue = GUI2CP(integerField.Value);
        }
        /// <summary>
        /// Get the reflection value between gui and cp.
        /// </summary>
        /// <param name="guiValue">GUI value</param>
        /// <returns>CP value</returns>
        protected int GUI2CP(int guiValue)
        {
            // The key is checked first, so a miss raises Exception with the message "Out of
            // range." rather than the KeyNotFoundException the indexer alone would throw. For
            // example, GUI2CP(10) returns 43269.
            if (index2Value.ContainsKey(guiValue) == true)
            {
                return index2Value[guiValue];
            }
            else
            {
                throw new Exception("Out of range.");
            }
        }

        public override void UnPack(IField dlField)
        {
            // ConvertTo gives the integer view used for writing Value; the number itself is parsed
            // from dlField.CPValue on the next line.
            IIntegerField integerField = ConvertTo<IIntegerField>(dlField);
            // Convert.ToInt32 with invariant culture accepts a boxed number or numeric text;
            // "58112", for example, unpacks as index 2. A null CPValue converts to 0, which no
            // entry holds, so CP2GUI throws. Non-numeric text raises FormatException, and numbers
            // beyond int range raise OverflowException.
            integerField.Value = CP2GUI(Convert.ToInt32(dlField.CPValue, NumberFormatInfo.InvariantInfo));
        }

        /// <summary>
        /// Get the reflection value between cp and gui.
        /// </summary>
        /// <param name="cpValue">CP value</param>
        /// <returns>GUI value</returns>
        protected int CP2GUI(int cpValue)
        {
            // ContainsValue walks all 256 entries and Single walks them again, so each reverse
            // lookup costs two linear scans. For example, 65535 is found under key 0, and 0 is
            // returned.
            if (index2Value.ContainsValue(Convert.ToInt32(cpValue)) == true)
            {
                // The ContainsValue check guarantees at least one match; Single throws
                // InvalidOperationException if more than one key held the value.
                return index2Value.Single(pair => pair.Value == Convert.ToInt32(cpValue)).Key;
            }
            else
            {
                // Same message as GUI2CP, so a bad index and an unknown CP value raise the same
                // exception.
                throw new Exception("Out of range.");
            }
        }
    }
}
