/*
 * Defines a fixed table of 83 named entries, held as public static readonly fields of one static
 * class. Each entry pairs a string key with a nullable integer value. Every key repeats its
 * field's name, and every value is a non-null integer. The values run from 1 to 83 in the order
 * the fields appear, which is also ascending order of the number in each name. Nothing here reads
 * or combines the fields, so callers pick an entry by field name and read its Key for the text or
 * its Value for the number.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    [System.Serializable]
    public static class CP_RXDPLCDINDEX_Lov
    {
        /// <summary>
        /// Each field is a KeyValuePair, a struct whose Key and Value are read-only, so together
        /// with readonly the pair cannot change after the type initializer runs. The cast to
        /// System.Nullable&lt;int&gt; wraps the literal, giving a Value whose HasValue is true.
        /// Here DPL_23.Value.Value yields 1 and DPL_23.Key yields the text DPL_23, the same as
        /// nameof(DPL_23).
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_23 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_23",  (System.Nullable<int>)1);

        /// <summary>
        /// The number after DPL_ in a name is not the stored value: DPL_25 holds 2, not 25. The
        /// value is the entry's 1-based position in the list, so code that needs the stored integer
        /// must read Value rather than parse it out of Key.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_25 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_25",  (System.Nullable<int>)2);

        /// <summary>
        /// Because these fields are static readonly rather than const, their values are read at run
        /// time from this class and are not copied into callers at compile time. By the same token,
        /// they cannot appear as case labels in a switch statement or as attribute arguments, where
        /// C# demands constants.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_26 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_26",  (System.Nullable<int>)3);

        /// <summary>
        /// The key text matches the field name exactly. Renaming a field without changing its
        /// string, or the reverse, breaks that match, and a comparison of Key against nameof would
        /// then disagree for that one entry.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_31 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_31",  (System.Nullable<int>)4);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_32 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_32",  (System.Nullable<int>)5);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_43 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_43",  (System.Nullable<int>)6);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_47 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_47",  (System.Nullable<int>)7);

        /// <summary>
        /// Values rise by exactly one from field to field, with no gaps and no repeats, so the
        /// stored values form the contiguous range 1 to 83. A value of 0, or anything above 83,
        /// matches no entry here.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_51 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_51",  (System.Nullable<int>)8);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_54 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_54",  (System.Nullable<int>)9);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_65 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_65",  (System.Nullable<int>)10);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_71 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_71",  (System.Nullable<int>)11);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_72 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_72",  (System.Nullable<int>)12);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_73 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_73",  (System.Nullable<int>)13);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_74 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_74",  (System.Nullable<int>)14);

        /// <summary>
        /// The name suffix jumps from 74 to 114 here, while the stored value only steps from 14 to
        /// 15, so gaps in the suffixes leave no gaps in the values. Placing a new entry between two
        /// existing ones in suffix order would mean renumbering every later value to keep the run
        /// contiguous and still ordered.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_114 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_114",  (System.Nullable<int>)15);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_115 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_115",  (System.Nullable<int>)16);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_116 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_116",  (System.Nullable<int>)17);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_125 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_125",  (System.Nullable<int>)18);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_131 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_131",  (System.Nullable<int>)19);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_132 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_132",  (System.Nullable<int>)20);

        /// <summary>
        /// Every Value in this class is non-null, so HasValue is true for all 83 entries. Reading
        /// Value.Value will not throw on any pair declared here, though the nullable type itself
        /// would permit a null elsewhere.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_134 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_134",  (System.Nullable<int>)21);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_143 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_143",  (System.Nullable<int>)22);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_152 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_152",  (System.Nullable<int>)23);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_155 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_155",  (System.Nullable<int>)24);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_156 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_156",  (System.Nullable<int>)25);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_162 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_162",  (System.Nullable<int>)26);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_165 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_165",  (System.Nullable<int>)27);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_172 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_172",  (System.Nullable<int>)28);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_174 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_174",  (System.Nullable<int>)29);

        /// <summary>
        /// This field is the 30th declared, so its Value is 30. Searching these fields for the
        /// value 30 lands on DPL_205 and on no other field, because no two fields share a value.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_205 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_205",  (System.Nullable<int>)30);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_223 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_223",  (System.Nullable<int>)31);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_226 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_226",  (System.Nullable<int>)32);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_243 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_243",  (System.Nullable<int>)33);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_244 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_244",  (System.Nullable<int>)34);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_245 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_245",  (System.Nullable<int>)35);

        /// <summary>
        /// Every Key is the DPL_ prefix followed by digits only. Splitting this Key at the
        /// underscore gives the text 251, which still differs from the stored Value of 36.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_251 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_251",  (System.Nullable<int>)36);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_261 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_261",  (System.Nullable<int>)37);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_263 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_263",  (System.Nullable<int>)38);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_265 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_265",  (System.Nullable<int>)39);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_271 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_271",  (System.Nullable<int>)40);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_306 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_306",  (System.Nullable<int>)41);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_311 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_311",  (System.Nullable<int>)42);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_315 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_315",  (System.Nullable<int>)43);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_331 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_331",  (System.Nullable<int>)44);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_343 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_343",  (System.Nullable<int>)45);

        /// <summary>
        /// The class holds no array, dictionary or method over these pairs, so nothing here
        /// iterates them or finds one by value. Each entry is reached only by its field name.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_346 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_346",  (System.Nullable<int>)46);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_351 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_351",  (System.Nullable<int>)47);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_364 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_364",  (System.Nullable<int>)48);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_365 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_365",  (System.Nullable<int>)49);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_371 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_371",  (System.Nullable<int>)50);

        /// <summary>
        /// Both the Key strings and the values are distinct across all fields, so an entry can be
        /// matched in either direction: the Key DPL_411 leads to 51, and 51 leads back to DPL_411.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_411 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_411",  (System.Nullable<int>)51);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_412 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_412",  (System.Nullable<int>)52);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_413 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_413",  (System.Nullable<int>)53);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_423 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_423",  (System.Nullable<int>)54);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_431 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_431",  (System.Nullable<int>)55);

        /// <summary>
        /// DPL_431 holds 55 and this field holds 56: adjacent suffixes, adjacent values. DPL_445,
        /// next in the list, holds 57 even though its suffix is 13 higher, since position alone
        /// sets the value.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_432 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_432",  (System.Nullable<int>)56);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_445 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_445",  (System.Nullable<int>)57);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_464 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_464",  (System.Nullable<int>)58);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_465 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_465",  (System.Nullable<int>)59);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_466 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_466",  (System.Nullable<int>)60);

        /// <summary>
        /// Value is int?, so arithmetic on it stays nullable: DPL_503.Value + 1 gives 62 as an
        /// int?. Assigning that result to a plain int needs .Value or an explicit cast.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_503 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_503",  (System.Nullable<int>)61);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_506 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_506",  (System.Nullable<int>)62);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_516 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_516",  (System.Nullable<int>)63);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_532 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_532",  (System.Nullable<int>)64);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_546 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_546",  (System.Nullable<int>)65);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_565 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_565",  (System.Nullable<int>)66);

        /// <summary>
        /// Fields are initialized in declaration order when the type is first used, but none refers
        /// to another. Reordering the declarations therefore changes no value; only the
        /// hand-written numbers decide each one.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_606 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_606",  (System.Nullable<int>)67);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_612 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_612",  (System.Nullable<int>)68);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_624 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_624",  (System.Nullable<int>)69);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_627 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_627",  (System.Nullable<int>)70);

        /// <summary>
        /// Reading one of these fields hands out a copy of the struct. A caller holding that copy
        /// cannot affect the field, and the field cannot be reassigned because it is readonly.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_631 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_631",  (System.Nullable<int>)71);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_632 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_632",  (System.Nullable<int>)72);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_654 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_654",  (System.Nullable<int>)73);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_662 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_662",  (System.Nullable<int>)74);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_664 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_664",  (System.Nullable<int>)75);

        /// <summary>
        /// Counting from the end, this holds 76 and DPL_754 holds 83. The difference of 7 matches
        /// the seven fields declared after this one.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_703 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_703",  (System.Nullable<int>)76);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_712 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_712",  (System.Nullable<int>)77);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_723 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_723",  (System.Nullable<int>)78);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_731 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_731",  (System.Nullable<int>)79);

        /// <summary>
        /// Values keep rising by one through the 700s: 79 at DPL_731, 80 here and 81 at DPL_734.
        /// Each suffix gets the next integer whether the suffixes are one apart or two.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_732 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_732",  (System.Nullable<int>)80);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_734 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_734",  (System.Nullable<int>)81);

        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_743 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_743",  (System.Nullable<int>)82);

        /// <summary>
        /// This last entry holds the largest value, 83, which equals the number of fields. A field
        /// added after it continues the run at 84 only if that number is written by hand, since
        /// nothing in the class assigns values automatically.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<string, System.Nullable<int>> DPL_754 = new System.Collections.Generic.KeyValuePair<string, System.Nullable<int>>("DPL_754",  (System.Nullable<int>)83);
    }
}
