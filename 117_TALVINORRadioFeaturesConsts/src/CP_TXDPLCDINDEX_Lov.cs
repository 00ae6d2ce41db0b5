using System;
using System.Collections.Generic;


namespace TALVINOR.RadioFeatures.Consts
{
    #region Enum CP_TXDPLCDINDEX_Lov

    /// <summary>
    /// Datatype for parameter CP_TXDPLCDINDEX
    /// </summary>
    [Serializable()]
    public static class CP_TXDPLCDINDEX_Lov
    {

        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_23' and display value: 'DPL_23'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_23 = new KeyValuePair<string, Int32?>("DPL_23", 1);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_25' and display value: 'DPL_25'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_25 = new KeyValuePair<string, Int32?>("DPL_25", 2);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_26' and display value: 'DPL_26'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_26 = new KeyValuePair<string, Int32?>("DPL_26", 3);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_31' and display value: 'DPL_31'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_31 = new KeyValuePair<string, Int32?>("DPL_31", 4);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_32' and display value: 'DPL_32'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_32 = new KeyValuePair<string, Int32?>("DPL_32", 5);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_43' and display value: 'DPL_43'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_43 = new KeyValuePair<string, Int32?>("DPL_43", 6);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_47' and display value: 'DPL_47'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_47 = new KeyValuePair<string, Int32?>("DPL_47", 7);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_51' and display value: 'DPL_51'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_51 = new KeyValuePair<string, Int32?>("DPL_51", 8);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_54' and display value: 'DPL_54'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_54 = new KeyValuePair<string, Int32?>("DPL_54", 9);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_65' and display value: 'DPL_65'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_65 = new KeyValuePair<string, Int32?>("DPL_65", 10);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_71' and display value: 'DPL_71'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_71 = new KeyValuePair<string, Int32?>("DPL_71", 11);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_72' and display value: 'DPL_72'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_72 = new KeyValuePair<string, Int32?>("DPL_72", 12);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_73' and display value: 'DPL_73'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_73 = new KeyValuePair<string, Int32?>("DPL_73", 13);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_74' and display value: 'DPL_74'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_74 = new KeyValuePair<string, Int32?>("DPL_74", 14);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_114' and display value: 'DPL_114'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_114 = new KeyValuePair<string, Int32?>("DPL_114", 15);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_115' and display value: 'DPL_115'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_115 = new KeyValuePair<string, Int32?>("DPL_115", 16);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_116' and display value: 'DPL_116'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_116 = new KeyValuePair<string, Int32?>("DPL_116", 17);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_125' and display value: 'DPL_125'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_125 = new KeyValuePair<string, Int32?>("DPL_125", 18);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_131' and display value: 'DPL_131'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_131 = new KeyValuePair<string, Int32?>("DPL_131", 19);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_132' and display value: 'DPL_132'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_132 = new KeyValuePair<string, Int32?>("DPL_132", 20);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_134' and display value: 'DPL_134'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_134 = new KeyValuePair<string, Int32?>("DPL_134", 21);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_143' and display value: 'DPL_143'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_143 = new KeyValuePair<string, Int32?>("DPL_143", 22);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_152' and display value: 'DPL_152'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_152 = new KeyValuePair<string, Int32?>("DPL_152", 23);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_155' and display value: 'DPL_155'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_155 = new KeyValuePair<string, Int32?>("DPL_155", 24);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_156' and display value: 'DPL_156'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_156 = new KeyValuePair<string, Int32?>("DPL_156", 25);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_162' and display value: 'DPL_162'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_162 = new KeyValuePair<string, Int32?>("DPL_162", 26);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_165' and display value: 'DPL_165'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_165 = new KeyValuePair<string, Int32?>("DPL_165", 27);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_172' and display value: 'DPL_172'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_172 = new KeyValuePair<string, Int32?>("DPL_172", 28);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_174' and display value: 'DPL_174'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_174 = new KeyValuePair<string, Int32?>("DPL_174", 29);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_205' and display value: 'DPL_205'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_205 = new KeyValuePair<string, Int32?>("DPL_205", 30);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_223' and display value: 'DPL_223'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_223 = new KeyValuePair<string, Int32?>("DPL_223", 31);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_226' and display value: 'DPL_226'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_226 = new KeyValuePair<string, Int32?>("DPL_226", 32);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_243' and display value: 'DPL_243'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_243 = new KeyValuePair<string, Int32?>("DPL_243", 33);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_244' and display value: 'DPL_244'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_244 = new KeyValuePair<string, Int32?>("DPL_244", 34);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_245' and display value: 'DPL_245'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_245 = new KeyValuePair<string, Int32?>("DPL_245", 35);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_251' and display value: 'DPL_251'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_251 = new KeyValuePair<string, Int32?>("DPL_251", 36);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_261' and display value: 'DPL_261'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_261 = new KeyValuePair<string, Int32?>("DPL_261", 37);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_263' and display value: 'DPL_263'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_263 = new KeyValuePair<string, Int32?>("DPL_263", 38);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_265' and display value: 'DPL_265'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_265 = new KeyValuePair<string, Int32?>("DPL_265", 39);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_271' and display value: 'DPL_271'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_271 = new KeyValuePair<string, Int32?>("DPL_271", 40);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_306' and display value: 'DPL_306'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_306 = new KeyValuePair<string, Int32?>("DPL_306", 41);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_311' and display value: 'DPL_311'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_311 = new KeyValuePair<string, Int32?>("DPL_311", 42);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_315' and display value: 'DPL_315'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_315 = new KeyValuePair<string, Int32?>("DPL_315", 43);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_331' and display value: 'DPL_331'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_331 = new KeyValuePair<string, Int32?>("DPL_331", 44);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_343' and display value: 'DPL_343'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_343 = new KeyValuePair<string, Int32?>("DPL_343", 45);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_346' and display value: 'DPL_346'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_346 = new KeyValuePair<string, Int32?>("DPL_346", 46);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_351' and display value: 'DPL_351'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_351 = new KeyValuePair<string, Int32?>("DPL_351", 47);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_364' and display value: 'DPL_364'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_364 = new KeyValuePair<string, Int32?>("DPL_364", 48);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_365' and display value: 'DPL_365'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_365 = new KeyValuePair<string, Int32?>("DPL_365", 49);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_371' and display value: 'DPL_371'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_371 = new KeyValuePair<string, Int32?>("DPL_371", 50);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_411' and display value: 'DPL_411'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_411 = new KeyValuePair<string, Int32?>("DPL_411", 51);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_412' and display value: 'DPL_412'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_412 = new KeyValuePair<string, Int32?>("DPL_412", 52);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_413' and display value: 'DPL_413'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_413 = new KeyValuePair<string, Int32?>("DPL_413", 53);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_423' and display value: 'DPL_423'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_423 = new KeyValuePair<string, Int32?>("DPL_423", 54);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_431' and display value: 'DPL_431'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_431 = new KeyValuePair<string, Int32?>("DPL_431", 55);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_432' and display value: 'DPL_432'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_432 = new KeyValuePair<string, Int32?>("DPL_432", 56);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_445' and display value: 'DPL_445'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_445 = new KeyValuePair<string, Int32?>("DPL_445", 57);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_464' and display value: 'DPL_464'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_464 = new KeyValuePair<string, Int32?>("DPL_464", 58);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_465' and display value: 'DPL_465'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_465 = new KeyValuePair<string, Int32?>("DPL_465", 59);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_466' and display value: 'DPL_466'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_466 = new KeyValuePair<string, Int32?>("DPL_466", 60);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_503' and display value: 'DPL_503'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_503 = new KeyValuePair<string, Int32?>("DPL_503", 61);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_506' and display value: 'DPL_506'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_506 = new KeyValuePair<string, Int32?>("DPL_506", 62);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_516' and display value: 'DPL_516'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_516 = new KeyValuePair<string, Int32?>("DPL_516", 63);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_532' and display value: 'DPL_532'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_532 = new KeyValuePair<string, Int32?>("DPL_532", 64);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_546' and display value: 'DPL_546'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_546 = new KeyValuePair<string, Int32?>("DPL_546", 65);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_565' and display value: 'DPL_565'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_565 = new KeyValuePair<string, Int32?>("DPL_565", 66);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_606' and display value: 'DPL_606'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_606 = new KeyValuePair<string, Int32?>("DPL_606", 67);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_612' and display value: 'DPL_612'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_612 = new KeyValuePair<string, Int32?>("DPL_612", 68);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_624' and display value: 'DPL_624'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_624 = new KeyValuePair<string, Int32?>("DPL_624", 69);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_627' and display value: 'DPL_627'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_627 = new KeyValuePair<string, Int32?>("DPL_627", 70);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_631' and display value: 'DPL_631'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_631 = new KeyValuePair<string, Int32?>("DPL_631", 71);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_632' and display value: 'DPL_632'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_632 = new KeyValuePair<string, Int32?>("DPL_632", 72);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_654' and display value: 'DPL_654'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_654 = new KeyValuePair<string, Int32?>("DPL_654", 73);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_662' and display value: 'DPL_662'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_662 = new KeyValuePair<string, Int32?>("DPL_662", 74);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_664' and display value: 'DPL_664'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_664 = new KeyValuePair<string, Int32?>("DPL_664", 75);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_703' and display value: 'DPL_703'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_703 = new KeyValuePair<string, Int32?>("DPL_703", 76);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_712' and display value: 'DPL_712'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_712 = new KeyValuePair<string, Int32?>("DPL_712", 77);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_723' and display value: 'DPL_723'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_723 = new KeyValuePair<string, Int32?>("DPL_723", 78);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_731' and display value: 'DPL_731'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_731 = new KeyValuePair<string, Int32?>("DPL_731", 79);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_732' and display value: 'DPL_732'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_732 = new KeyValuePair<string, Int32?>("DPL_732", 80);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_734' and display value: 'DPL_734'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_734 = new KeyValuePair<string, Int32?>("DPL_734", 81);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_743' and display value: 'DPL_743'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_743 = new KeyValuePair<string, Int32?>("DPL_743", 82);
        /// <summary>
        /// LOV value for parameter CP_TXDPLCDINDEX_Lov with name: 'DPL_754' and display value: 'DPL_754'.
        /// </summary>
        public static readonly KeyValuePair<string, Int32?> DPL_754 = new KeyValuePair<string, Int32?>("DPL_754", 83);
    }
    #endregion
}
