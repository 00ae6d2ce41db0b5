using System;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Utility
{
    /// <summary>
    /// Provides extension methods for converter.
    /// </summary>
    public static class ConverterUtil
    {
        /// <summary>
        /// Guards the first creation and every assignment of the shared converter, so a lazy create
        /// and a swap made at the same moment cannot interleave.
        /// </summary>
        private static readonly object _lockObj = new object();
        /// <summary>
        /// Null until first read or until a caller assigns one; assigning null makes the next read
        /// build a fresh ConverterUtility.
        /// </summary>
        private static IConverterUtility _util;

        /// <summary>
        /// The utility is to update the <see cref="ConverterUtility"/>.
        /// </summary>
        public static IConverterUtility Util
        {
            // Double-checked lazy creation: the unlocked test keeps later reads lock-free, and the
            // test inside the lock stops two threads that both saw null from each building an
            // instance.
            get
            {
                if (_util == null)
                {
                    lock (_lockObj)
                    {
                        if (_util == null)
                        {
                            _util = new ConverterUtility();
                        }
                    }
                }

                return _util;
            }

            // Replaces the converter for every caller in the process, including the extension
            // methods below, so a replacement left in place keeps affecting later callers.
            set
            {
                lock (_lockObj)
                {
                    _util = value;
                }
            }
        }

        /// <summary>
        /// Converts a Rpt fresuency from CodePlug value to display string.
        /// </summary>
        /// <param name="iVal">Raw value.</param>
        /// <returns>Display string.</returns>
        public static decimal FreqCodeConvert(this int iVal)
        {
            // The result is a decimal, not a string; formatting for display is left to the caller.
            return Util.FreqCodeConvert(iVal);
        }

        /// <summary>
        /// Converts a Rpt fresuency from display string to CodePlug value.
        /// </summary>
        /// <param name="iVal">GUI value.</param>
        /// <returns>Display value.</returns>
        public static int CodeFreqConvert(this decimal iVal)
        {
            return Util.CodeFreqConvert(iVal);
        }

        /// <summary>
        /// Given an element's choicemap, returns its CP value.
        /// </summary>
        /// <param name="field">List field to test against.</param>
        /// <returns>CP value.</returns>
        public static int GetCPValueFromListField(this IListField field)
        {
            return Util.GetCPValueFromListField(field);
        }

        /// <summary>
        /// Given an element's choicemap, returns its GUI value from cp value.
        /// </summary>
        /// <param name="field">List field to test against.</param>
        /// <param name="cpValue">CP value from record.</param>
        /// <returns>GUI value.</returns>
        public static string GetGUIValueFromListField(this IListField field, int cpValue)
        {
            return Util.GetGUIValueFromListField(field, cpValue);
        }
        /// <summary>
        /// This method indicates which feature list this radio supports based on 
        /// user selected model type.
        /// </summary>
        /// <param name="doc">The BL document.</param>
        /// <returns>The feature list matrix type. By default is unknown.</returns>
        public static MatrixCfsModelType PopulateFeatureSupportedModelType(this IBLDocument doc)
        {
            // Passes no device helper, so the implementation builds a new DeviceRelatedUtility on
            // each call rather than using DeviceRelatedUtil.Util.
            return Util.PopulateFeatureSupportedModelType(doc, null);
        }

        
    }

    /// <summary>
    /// Provides the implementation of <see cref="ConverterUtil"/>.
    /// </summary>
    public class ConverterUtility : IConverterUtility
    {
        /// <summary>
        /// Converts a Rpt fresuency from CodePlug value to display string.
        /// </summary>
        /// <param name="iVal">CP value.</param>
        /// <returns>Display value.</returns>
        public decimal FreqCodeConvert(int iVal)
        {
            // Stored values are in tenths; for example 4625 becomes 462.5. Converting to decimal
            // first keeps the fraction that integer division would drop.
            return Convert.ToDecimal(iVal) / 10;
        }

        /// <summary>
        /// Converts a Rpt fresuency from display string to CodePlug value.
        /// </summary>
        /// <param name="iVal">Display value.</param>
        /// <returns>CP value.</returns>
        public int CodeFreqConvert(decimal iVal)
        {
            // Inverse of FreqCodeConvert: 462.5 becomes 4625. Convert.ToInt32 rounds half to even,
            // so 462.55 gives 4626 and 462.45 gives 4624, and it throws OverflowException when the
            // product exceeds the int range.
            return Convert.ToInt32(iVal * 10);
        }

        /// <summary>
        /// Given an element's choicemap, returns its CP value.
        /// </summary>
        /// <param name="field">Returns choice value given an element.Value string value.</param>
        /// <returns>CP String.  Assumption is the guivalue and field's string value are the same (which they should be).
        /// If they are not, this method will return integer max</returns>
        public int GetCPValueFromListField(IListField field)
        {
            // Lookup is by the field's current string, so the choice map must hold that exact
            // string; the map decides the result for a string it lacks.
            var value = field.Value;
            return field.ValueChoiceMap.FindCPValueByStringValue(value);
        }

        /// <summary>
        /// Given an element's choicemap, returns its GUI value from cp value.
        /// </summary>
        /// <param name="field">List field to test against.</param>
        /// <param name="cpValue">CP value from record.</param>
        /// <returns>GUI value.</returns>
        public string GetGUIValueFromListField(IListField field, int cpValue)
        {
            var guiValue = field.ValueChoiceMap.FindStringValueByCPValue(cpValue);
            // A missing CP value comes back from the map as the ChoiceNotFound key; it is turned
            // into an empty string so callers never show that key as a choice.
            if (BlElementsConst.ChoiceNotFound.Key == guiValue)
            {
                return string.Empty;
            }

            return guiValue;
        }

        /// <summary>
        /// This method indicates which feature list this radio supports based on 
        /// user selected model type.
        /// </summary>
        /// <param name="doc">The BL document.</param>
        /// <param name="deviceRelatedUtility"> <see cref="IDeviceRelatedUtility"/>.</param>
        /// <returns>The feature list matrix type. By default is unknown.</returns>
        public MatrixCfsModelType PopulateFeatureSupportedModelType(IBLDocument doc, IDeviceRelatedUtility deviceRelatedUtility = null)
        {
            // An injected helper lets callers and tests control the model checks; without one a
            // new default helper is built for this call.
            deviceRelatedUtility = deviceRelatedUtility ?? new DeviceRelatedUtility();

            // The IfExists lookup is documented to throw InvalidOperationException when the record
            // is absent, so that case may never reach the null check below.
            var virtualRadioRecord = deviceRelatedUtility.GetVirtualRadioModelSetIfExists(doc.Root);

            // Any null record still yields NA rather than reaching the per-family checks, which
            // all read from this record.
            if (virtualRadioRecord == null)
            {
                return MatrixCfsModelType.NA;
            }

            // CBZone and ParadiseLight are decided by product line alone and never look at the
            // record; a product line not listed here gives NA.
            switch (doc.ProductLine)
            {
                case ProductFamily.Matrix:
                    return PopulateFeatureSupportedModelTypeMatrix(virtualRadioRecord, deviceRelatedUtility);
                case ProductFamily.MatrixRepeater:
                    return PopulateFeatureSupportedModelTypeMatrixRepeater(virtualRadioRecord, deviceRelatedUtility);
                case ProductFamily.ParadiseRepeater:
                    return PopulateFeatureSupportedModelTypeParadiseRepeater(virtualRadioRecord, deviceRelatedUtility);
                case ProductFamily.Pradise:
                    return PopulateFeatureSupportedModelTypePradise(virtualRadioRecord, deviceRelatedUtility);
                case ProductFamily.ParadisePrime:
                    return PopulateFeatureSupportedModelTypeParadisePrime(virtualRadioRecord, deviceRelatedUtility);
                case ProductFamily.MatrixCbZone:
                    return MatrixCfsModelType.CBZone;
                case ProductFamily.ParadiseLight:
                    return MatrixCfsModelType.ParadiseLight;
                default:
                    return MatrixCfsModelType.NA;
            }
        }

        /// <summary>
        /// Matrix devices split on one test: subscriber, otherwise basestation. Anything that fails
        /// the subscriber check counts as basestation.
        /// </summary>
        private static MatrixCfsModelType PopulateFeatureSupportedModelTypeMatrix(
            IRecord virtualRadioRecord,
            IDeviceRelatedUtility deviceRelatedUtility)
        {
            if (deviceRelatedUtility.IsSubscriber(virtualRadioRecord))
            {
                return MatrixCfsModelType.Subscriber;
            }

            return MatrixCfsModelType.Basestation;
        }

        /// <summary>
        /// A repeater not recognised as Cypher falls back to the Bandit repeater category, never to
        /// NA.
        /// </summary>
        private static MatrixCfsModelType PopulateFeatureSupportedModelTypeMatrixRepeater(
            IRecord virtualRadioRecord,
            IDeviceRelatedUtility deviceRelatedUtility)
        {
            if (deviceRelatedUtility.IsCypher(virtualRadioRecord))
            {
                return MatrixCfsModelType.MatrixCypherRepeater;
            }

            return MatrixCfsModelType.MatrixBanditRepeater;
        }

        /// <summary>
        /// A repeater not recognised as Andros falls back to the Bandit repeater category, never to
        /// NA.
        /// </summary>
        private static MatrixCfsModelType PopulateFeatureSupportedModelTypeParadiseRepeater(
            IRecord virtualRadioRecord,
            IDeviceRelatedUtility deviceRelatedUtility)
        {
            if (deviceRelatedUtility.IsAndros(virtualRadioRecord))
            {
                return MatrixCfsModelType.ParadiseAndrosRepeater;
            }

            return MatrixCfsModelType.ParadiseBanditRepeater;
        }

        /// <summary>
        /// NileP is tested first and wins even when the record would also pass the tier test;
        /// reordering the checks would change which category such a record gets.
        /// </summary>
        private static MatrixCfsModelType PopulateFeatureSupportedModelTypePradise(
            IRecord virtualRadioRecord,
            IDeviceRelatedUtility deviceRelatedUtility)
        {
            if (deviceRelatedUtility.IsNileP(virtualRadioRecord))
            {
                return MatrixCfsModelType.NileP;
            }

            // Only tier A is tested; every other non-NileP record becomes tier B, so
            // IsParadiseTierB is never consulted here.
            return deviceRelatedUtility.IsParadiseTierA(virtualRadioRecord) ?
                MatrixCfsModelType.ParadiseTierA :
                MatrixCfsModelType.ParadiseTierB;
        }

        /// <summary>
        /// Unlike the other families this has no fallback model: a record that fails the Mackenzie
        /// test gives NA.
        /// </summary>
        private static MatrixCfsModelType PopulateFeatureSupportedModelTypeParadisePrime(
            IRecord virtualRadioRecord,
            IDeviceRelatedUtility deviceRelatedUtility)
        {
            return deviceRelatedUtility.IsMackenzie(virtualRadioRecord) ? MatrixCfsModelType.Mackenzie : MatrixCfsModelType.NA;
        }
    }
}
