/*
 * Derives the application options implied by a single field value for model tiering. A frequency
 * field yields the NPSPAC option when its value falls in a Key range of the frequency table but in
 * no Value range. The channel bandwidth field yields the 25 kHz mode option for certain bandwidth
 * keys. Field_FrequencyType_Map decides which frequency kinds apply to a field,
 * FrequencyValueTable supplies each kind's range pairs, and GetFamilyByFrequencyType turns each
 * matching kind into a product family. GetAppOptionsOfField drives the flow: it calls
 * IsNeedNPSPACSupport, then narrows the families found to the residing family.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Calculate the application options of a field.
    /// </summary>
    internal class AppOptionCalculator
    {
        /// <summary>
        /// Contains the application options which can be derived.
        /// </summary>
        private static readonly Dictionary<string, FrequencyTypes> Field_FrequencyType_Map = new Dictionary<string, FrequencyTypes>
        {
            {"CP_RXFREQ", FrequencyTypes.RX_CYPHER | FrequencyTypes.RX_PHOENIX_PARADISE_MATRIX},
            {"CP_TXFREQ", FrequencyTypes.TX_CYPHER | FrequencyTypes.TX_PHOENIX_PARADISE_MATRIX},
            {"CPCOLELL_DIRTXFREQ", FrequencyTypes.RX_PHOENIX_PARADISE_MATRIX}
        };

        /// <summary>
        /// Contains the value ranges of the frequency.
        /// key:        the type of the FrequencyTypes.
        /// value:      the first IList<decimal> represent the value ranges which should support NPSPAC;
        ///             the second IList<decimal> represent the value ranges which should not support NPSPAC;
        /// </summary>
        private static readonly Dictionary<FrequencyTypes, KeyValuePair<IList<decimal>, IList<decimal>>> FrequencyValueTable =
            new Dictionary<FrequencyTypes, KeyValuePair<IList<decimal>, IList<decimal>>>
            {
                {FrequencyTypes.RX_CYPHER, 
                    new KeyValuePair<IList<decimal>, IList<decimal>>(
                        new List<decimal>
                        {
                            806, 825
                        },
                        new List<decimal>
                        {
                            806.0125M,
                            806.0125M,
                            806.5125M, 
                            806.5125M, 
                            807.0125M, 
                            807.0125M, 
                            807.5125M, 
                            807.5125M, 
                            808.0125M, 
                            808.0125M, 
                            809.0M, 
                            820.9875M, 
                            821.0125M, 
                            821.0125M, 
                            821.5125M, 
                            821.5125M, 
                            822.0125M, 
                            822.0125M, 
                            822.5125M, 
                            822.5125M, 
                            823.0125M, 
                            823.0125M, 
                            824.0M, 
                            825.0M
                        })
                },
                {
                    FrequencyTypes.TX_CYPHER, 
                    new KeyValuePair<IList<decimal>, IList<decimal>>(
                        new List<decimal>
                        {
                            851, 870
                        }, 
                        new List<decimal>
                        {
                            851.0125M,
                            851.0125M,
                            851.5125M, 
                            851.5125M, 
                            852.0125M, 
                            852.0125M, 
                            852.5125M, 
                            852.5125M, 
                            853.0125M, 
                            853.0125M, 
                            854.0M, 
                            865.9875M, 
                            866.0125M, 
                            866.0125M, 
                            866.5125M, 
                            866.5125M, 
                            867.0125M, 
                            867.0125M, 
                            867.5125M, 
                            867.5125M, 
                            868.0125M, 
                            868.0125M, 
                            869.0M, 
                            870.0M
                        })
                },
                {
                    FrequencyTypes.RX_PHOENIX_PARADISE_MATRIX, 
                    new KeyValuePair<IList<decimal>, IList<decimal>>(
                        new List<decimal>
                        {
                            851, 870
                        },
                        new List<decimal>
                        {
                            851.0125M,
                            851.0125M,
                            851.5125M, 
                            851.5125M, 
                            852.0125M, 
                            852.0125M, 
                            852.5125M, 
                            852.5125M, 
                            853.0125M, 
                            853.0125M, 
                            854.0M, 
                            865.9875M, 
                            866.0125M, 
                            866.0125M, 
                            866.5125M, 
                            866.5125M, 
                            867.0125M, 
                            867.0125M, 
                            867.5125M, 
                            867.5125M, 
                            868.0125M, 
                            868.0125M, 
                            869.0M, 
                            870.0M
                        })
                },
                {
                    FrequencyTypes.TX_PHOENIX_PARADISE_MATRIX, 
                    new KeyValuePair<IList<decimal>, IList<decimal>>(
                        new List<decimal>
                        {
                            806, 825, 851, 870
                        }, 
                        new List<decimal>
                        {
                            806.0125M,
                            806.0125M,
                            806.5125M, 
                            806.5125M, 
                            807.0125M, 
                            807.0125M, 
                            807.5125M, 
                            807.5125M, 
                            808.0125M, 
                            808.0125M, 
                            809.0M, 
                            820.9875M, 
                            821.0125M, 
                            821.0125M, 
                            821.5125M, 
                            821.5125M, 
                            822.0125M, 
                            822.0125M, 
                            822.5125M, 
                            822.5125M, 
                            823.0125M, 
                            823.0125M, 
                            824.0M, 
                            825.0M,
                            851.0125M,
                            851.0125M,
                            851.5125M, 
                            851.5125M, 
                            852.0125M, 
                            852.0125M, 
                            852.5125M, 
                            852.5125M, 
                            853.0125M, 
                            853.0125M, 
                            854.0M,
                            865.9875M, 
                            866.0125M, 
                            866.0125M, 
                            866.5125M, 
                            866.5125M, 
                            867.0125M, 
                            867.0125M, 
                            867.5125M, 
                            867.5125M, 
                            868.0125M, 
                            868.0125M, 
                            869.0M, 
                            870.0M
                        })
                }
            };

        /// <summary>
        /// Each member is a distinct bit, so the field map can combine several kinds with |, and
        /// IsNeedNPSPACSupport tests them one at a time with &amp;.
        /// </summary>
        [Flags]
        public enum FrequencyTypes
        {
            RX_CYPHER = 0x01,
            TX_CYPHER = 0x02,
            RX_PHOENIX_PARADISE_MATRIX = 0x04,
            TX_PHOENIX_PARADISE_MATRIX = 0x08,
        }

        /// <summary>
        /// Get the application options of a field.
        /// </summary>
        public static List<MinimalOption> GetAppOptionsOfField(string fieldName, string fieldValue, ProductFamily? resideProductFamily)
        {
            // A new list is built on each call, so the result holds at most one option: App_NpSpac
            // for a frequency field or App_25KHZModeSupport for the bandwidth field.
            List<MinimalOption> optionList = new List<MinimalOption>();

            // Only names in the field map reach the frequency path; any other name except
            // CP_CHNLBWDTH returns an empty list.
            if (Field_FrequencyType_Map.ContainsKey(fieldName))
            {
                // Parsing with the invariant culture reads a dot as the decimal separator whatever
                // the current culture; a null or non-numeric value throws instead of yielding an
                // empty list.
                decimal frequency = decimal.Parse(fieldValue, CultureInfo.InvariantCulture);
                ProductFamily? family;
                // family stays null when no frequency kind matches, so this null check guards the
                // later family.Value; a zero or negative value throws ArgumentOutOfRangeException
                // from IsNeedNPSPACSupport.
                if (IsNeedNPSPACSupport(fieldName, frequency, out family) && family != null)
                {
                    // optionList is passed in so the NPSPAC entry is added to, or merged into,
                    // this call's result.
                    GetAppOptionsOfFieldNpspac(resideProductFamily, optionList, family);
                }
            }
           else
           {
               // The bandwidth field yields an option only when IsNeed25KHZSupport accepts its
               // value; any other value gives an empty list.
               if (fieldName == "CP_CHNLBWDTH")
                    {
                        if (IsNeed25KHZSupport(fieldValue))
                        {
                            MinimalOption app = optionList.Where(op => op.Option == PCR_CFSFeatureCode.App_25KHZModeSupport.ToString()).FirstOrDefault();
                            if (app == null)
                            {
                                // The 25 kHz option is offered to both the Matrix and Cypher
                                // families, independent of resideProductFamily.
                                app = new MinimalOption { Option = PCR_CFSFeatureCode.App_25KHZModeSupport.ToString(), Family = ProductFamily.Matrix | ProductFamily.Cypher };
                                optionList.Add(app);
                            }

                        }
                    }
            }

            return optionList;
        }

        /// <summary>
        /// Narrows the families found for NPSPAC to the residing family and records the result as a
        /// single App_NpSpac entry in optionList.
        /// </summary>
        private static void GetAppOptionsOfFieldNpspac(ProductFamily? resideProductFamily, List<MinimalOption> optionList, ProductFamily? family)
        {
            if (resideProductFamily != null)
            {
                // With a residing family given, the lifted & keeps only the flags present in both;
                // a null residing family leaves the found families unchanged.
                family &= resideProductFamily;
            }

            // An intersection equal to NoFamily means the option does not apply to this product,
            // so nothing is added.
            if (family != ProductFamily.NoFamily)
            {
                // An existing App_NpSpac entry has the new family OR-ed into it, so one option
                // name never appears twice in the list.
                MinimalOption app = optionList.Where(op => op.Option == PCR_CFSFeatureCode.App_NpSpac.ToString()).FirstOrDefault();
                if (app != null)
                {
                    app.Family |= family.Value;
                }
                else
                {
                    app = new MinimalOption { Option = PCR_CFSFeatureCode.App_NpSpac.ToString(), Family = family.Value };
                    optionList.Add(app);
                }
            }
        }

        /// <summary>
        /// Returns true only for an exact, case-sensitive match with the 20 kHz, 25/30 kHz or 25
        /// kHz keys of the bandwidth list of values.
        /// </summary>
        private static bool IsNeed25KHZSupport(string fieldValue)
        {
            if (fieldValue == CP_CHNLBWDTH_Lov.STR_20KHZ.Key ||
                fieldValue == CP_CHNLBWDTH_Lov.STR_25_30_KHZ.Key ||
                fieldValue == CP_CHNLBWDTH_Lov.STR_25KHZ.Key)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// Check if a field's input is the application option field.
        /// </summary>
        public static bool IsAppOptionField(string fieldName)
        {
            // Accepts exactly the names GetAppOptionsOfField can derive an option from: the three
            // frequency fields in the map plus CP_CHNLBWDTH.
            if (Field_FrequencyType_Map.ContainsKey(fieldName))
            {
                return true;
            }
            else
            {
                if (fieldName == "CP_CHNLBWDTH")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Check if a field has input beyond the range which should not support NPSPAC.
        /// </summary>
        public static bool IsNeedNPSPACSupport(string fieldName, decimal fieldValue, out ProductFamily? family)
        {
            // family is reset first so a caller sees null whenever no frequency kind calls for
            // support.
            family = null;
            bool isNeedSupport = false;
            // Argument checks run before the map lookup; a name that is not in the map passes them
            // and then throws KeyNotFoundException from the indexer.
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("fieldName");
            }

            // Only positive frequencies are checked; zero or a negative value throws.
            if (fieldValue <= 0)
            {
                throw new ArgumentOutOfRangeException("fieldValue");
            }

            FrequencyTypes frequencyTypes = Field_FrequencyType_Map[fieldName];

            // Enum.GetValues yields each single flag, so a field mapped to two kinds is checked
            // against both tables, and every match adds its family.
            foreach (FrequencyTypes frequencyType in Enum.GetValues(typeof(FrequencyTypes)))
            {
                // Skips kinds that are not mapped for this field.
                if ((frequencyTypes & frequencyType) != 0)
                {
                    // The Key list holds the ranges where NPSPAC is needed and the Value list the
                    // ranges exempt from it; both are flat lists of lower/upper pairs.
                    KeyValuePair<IList<decimal>, IList<decimal>> frequencyValueRanges = FrequencyValueTable[frequencyType];
                    IList<decimal> badValueRange = frequencyValueRanges.Key;
                    IList<decimal> goodValueRange = frequencyValueRanges.Value;

                    //If frequency is bad
                    if (IsFrequencyInRange(fieldValue, badValueRange)
                        && !IsFrequencyInRange(fieldValue, goodValueRange))
                    {
                        // Example for CP_RXFREQ at 806.25: RX_CYPHER's Key pair 806–825 contains
                        // it and no Value pair does, since the points 806.0125 and 806.5125 lie on
                        // either side, so support is needed. At 806.0125 the Value pair matches,
                        // and that kind adds nothing.
                        isNeedSupport = true;
                        // Cypher kinds give Cypher and Matrix kinds give Matrix. For example,
                        // CP_TXFREQ at 851.25 lies in 851–870 for both TX tables and matches no
                        // Value pair in either, so family ends as Cypher | Matrix.
                        ProductFamily productFamily = GetFamilyByFrequencyType(frequencyType);
                        if (family == null)
                        {
                            family = productFamily;
                        }
                        else
                        {
                            // Later matches are OR-ed in so all matching families are reported
                            // together.
                            family |= productFamily;
                        }
                    }
                }
            }

            // True when at least one mapped kind matched; family then holds the union of their
            // families.
            return isNeedSupport;
        }

        private static bool IsFrequencyInRange(decimal frequency, IList<decimal> valueRange)
        {
            // An empty or odd-length list cannot form lower/upper pairs and throws, which exposes
            // a malformed table entry on first use.
            if (!valueRange.Any() || valueRange.Count % 2 != 0)
            {
                throw new ArgumentOutOfRangeException("valueRange");
            }

            // Steps two at a time: index i is a lower bound and i+1 its upper bound.
            for (int i = 0; i < valueRange.Count; i += 2)
            {
                decimal lowerBound = valueRange[i];
                decimal upperBound = valueRange[i + 1];
                // Both bounds are inclusive, so a pair with equal bounds such as 851.0125,
                // 851.0125 matches that one exact value.
                if (frequency >= lowerBound && frequency <= upperBound)
                {
                    return true;
                }
            }


            return false;
        }

        /// <summary>
        /// Maps one frequency kind to the product family that NPSPAC support is reported for.
        /// </summary>
        private static ProductFamily GetFamilyByFrequencyType(FrequencyTypes type)
        {
            switch (type)
            {
                case FrequencyTypes.RX_CYPHER:
                case FrequencyTypes.TX_CYPHER:
                    return ProductFamily.Cypher;
                case FrequencyTypes.RX_PHOENIX_PARADISE_MATRIX:
                case FrequencyTypes.TX_PHOENIX_PARADISE_MATRIX:
                    return ProductFamily.Matrix;
                // Reached only for a value that is not one of the four single flags, such as a
                // combination; IsNeedNPSPACSupport passes only single flags from Enum.GetValues.
                default:
                    return ProductFamily.NoFamily;
            }
        }
    }
}
