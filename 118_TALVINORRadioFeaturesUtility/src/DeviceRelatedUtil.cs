using System;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Utility
{
    /// <summary>
    /// Provides extension for device utilities.
    /// </summary>
    public static class DeviceRelatedUtil
    {
        /// <summary>
        /// The set that holds the radio model's device data.
        /// </summary>
        public const string VIRTUAL_REF = "VirtualRadioModel";

        /// <summary>
        /// Guards the first creation and every assignment of the shared device helper, so a lazy
        /// create and a swap made at the same moment cannot interleave.
        /// </summary>
        private static readonly object _lockObj = new object();
        /// <summary>
        /// Null until first read or until a caller assigns one; assigning null makes the next read
        /// build a fresh DeviceRelatedUtility.
        /// </summary>
        private static IDeviceRelatedUtility _util;

        /// <summary>
        /// The utility is to update the <see cref="DeviceRelatedUtility"/>.
        /// </summary>
        public static IDeviceRelatedUtility Util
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
                            _util = new DeviceRelatedUtility();
                        }
                    }
                }

                return _util;
            }

            // Replaces the helper for every extension method in this class and for every caller in
            // the process, so a replacement left in place keeps affecting later callers.
            set
            {
                lock (_lockObj)
                {
                    _util = value;
                }
            }
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a Matrix_Neo/NeoP model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a MatrixNeo/NeoP model.</returns>
        public static bool IsNeo(this IRecord virtualRadioModelSet)
        {
            // Every extension method below forwards unchanged to Util, so what a check returns,
            // and how it treats a null record, depends on the current implementation.
            return Util.IsNeo(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a Matrix_NeoP model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a MatrixNeoP model.</returns>
        public static bool IsNeoP(this IRecord virtualRadioModelSet)
        {
            return Util.IsNeoP(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a Matrix_Morpheus model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a MatrixMorpheus model.</returns>
        public static bool IsMorpheus(this IRecord virtualRadioModelSet)
        {
            return Util.IsMorpheus(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a Matrix_Morpheus_P model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a Matrix_MorpheusP model.</returns>
        public static bool IsMorpheusP(this IRecord virtualRadioModelSet)
        {
            return Util.IsMorpheusP(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a PhoenixNeo model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a PhoenixNeo model.</returns>
        public static bool IsPhoenixNeo(this IRecord virtualRadioModelSet)
        {
            return Util.IsPhoenixNeo(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a PhoenixNeoP model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a PhoenixNeoP model.</returns>
        public static bool IsPhoenixNeoP(this IRecord virtualRadioModelSet)
        {
            return Util.IsPhoenixNeoP(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a Phoenix Portable model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True if the radio set is a  Phoenix Portable model.</returns>
        public static bool IsPhoenixPortable(this IRecord virtualRadioModelSet)
        {
            return Util.IsPhoenixPortable(virtualRadioModelSet);
        }
        /// <summary>
        /// Utilities to determine whether the radio set is a Phoenix Morpheus model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True if the radio set is a Phoenix Morpheus model.</returns>
        public static bool IsPhoenixMorpheus(this IRecord virtualRadioModelSet)
        {
            return Util.IsPhoenixMorpheus(virtualRadioModelSet);
        }
        /// <summary>
        /// Utilities to determine whether the radio set is a Phoenix MorpheusP model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True if the radio set is a Phoenix MorpheusP model.</returns>
        public static bool IsPhoenixMorpheusP(this IRecord virtualRadioModelSet)
        {
            return Util.IsPhoenixMorpheusP(virtualRadioModelSet);
        }
        /// <summary>
        /// Determines whether the record's mail modle number means FK version or not.
        /// </summary>
        /// <param name="virtualRadioModelSet">Virtual radio model set.</param>
        /// <returns>True means the record's mail modle number means FK version.</returns>
        public static bool IsBelizeFK(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizeFK(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the record's mail modle number means LK version or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means LK version.</returns>
        public static bool IsBelizeLK(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizeLK(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the record's mail modle number means LK version of Refresh or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means LK version.</returns>
        public static bool IsBelizeLKRefresh(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizeLKRefresh(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the record's mail modle number means LK_Legacy version or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means LK_Legacy version.</returns>
        public static bool IsBelizeLKLegacy(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizeLKLegacy(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the record's mail modle number means P version or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means P version.</returns>
        public static bool IsBelizeP(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizeP(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the record's mail modle number means reunion version or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means reunion version.</returns>
        public static bool IsBelizeReunion(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizeReunion(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the record's mail modle number means LK reunion version or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means LK reunion version.</returns>
        public static bool IsBelizeLKReunion(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizeLKReunion(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model is a Belize 3 button model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if mail model indicates the device is a Belize 3-button MOR device.</returns>
        public static bool IsBelizeThreeButtonMOR(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizeThreeButtonMOR(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model is a Belize 4 button model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if mail model indicates the device is a Belize 4-button MOR device.</returns>
        public static bool IsBelizeFourButtonMOR(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizeFourButtonMOR(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Belize or P.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsBelizePThreeButtonMOR(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizePThreeButtonMOR(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Belize or P.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsBelizePFourButtonMOR(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizePFourButtonMOR(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Belize or P.
        /// </summary>
        /// <param name="virtualRadioModelSet">Virtual Radio Model Set Record</param>
        /// <returns>True if yes.</returns>
        public static bool IsBelizePThreeButtonMorRefresh(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizePThreeButtonMorRefresh(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Timor or P.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsTimorP(this IRecord virtualRadioModelSet)
        {
            return Util.IsTimorP(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Timor or P and has Refresh.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsTimorPRefresh(this IRecord virtualRadioModelSet)
        {
            return Util.IsTimorPRefresh(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Timor or P or Crete.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsTimorPCrete(this IRecord virtualRadioModelSet)
        {
            return Util.IsTimorPCrete(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Timor or P or Crete or Standard.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsTimorPCreteStandard(this IRecord virtualRadioModelSet)
        {
            return Util.IsTimorPCreteStandard(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Timor or P.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsTimorFourButtonMOR(this IRecord virtualRadioModelSet)
        {
            return Util.IsTimorFourButtonMOR(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Andorra or P.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsAndorraP(this IRecord virtualRadioModelSet)
        {
            return Util.IsAndorraP(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Andorra or P that has Refresh.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsAndorraPRefresh(this IRecord virtualRadioModelSet)
        {
            return Util.IsAndorraPRefresh(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Bali.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsBali(this IRecord virtualRadioModelSet)
        {
            return Util.IsBali(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Tahiti.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsTahiti(this IRecord virtualRadioModelSet)
        {
            return Util.IsTahiti(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Tahiti+/MarS.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsTahitiPlus(this IRecord virtualRadioModelSet)
        {
            return Util.IsTahitiPlus(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Tahiti+/MarS.
        /// </summary>
        /// <param name="modelNumber"> Model Number</param>
        /// <returns> True if yes.</returns>
        public static bool IsTahitiPlus(this string modelNumber)
        {
            // String overload, for a caller holding a model number instead of a record.
            return Util.IsTahitiPlus(modelNumber);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a Matrix_Bali_P model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a Matrix_Bali_P model.</returns>
        public static bool IsBaliP(this IRecord virtualRadioModelSet)
        {
            return Util.IsBaliP(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a Matrix_Tahiti_P model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a Matrix_Tahiti_P model.</returns>
        public static bool IsTahitiP(this IRecord virtualRadioModelSet)
        {
            return Util.IsTahitiP(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Andorra only.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsAndorra(this IRecord virtualRadioModelSet)
        {
            return Util.IsAndorra(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Malta.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsMalta(this IRecord virtualRadioModelSet)
        {
            return Util.IsMalta(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Malta and has Refresh.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsMaltaRefresh(this IRecord virtualRadioModelSet)
        {
            return Util.IsMaltaRefresh(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail number represents the radio type is subscriber or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the radio type is a subscriber.</returns>
        public static bool IsSubscriber(this IRecord virtualRadioModelSet)
        {
            return Util.IsSubscriber(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail number represents the radio type is Bandit or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the radio type is a Bandit.</returns>
        public static bool IsBandit(this IRecord virtualRadioModelSet)
        {
            return Util.IsBandit(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail number represents the capability system ID is CSA/3000 or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the subscriber capability system ID is CSA/3000.</returns>
        public static bool IsSubModelCSA(this IRecord virtualRadioModelSet)
        {
            return Util.IsSubModelCSA(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail number represents the capabiltiy system ID is ATEX or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the subscriber capability system ID is ATEX.</returns>
        public static bool IsSubModelAtex(this IRecord virtualRadioModelSet)
        {
            return Util.IsSubModelAtex(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail model contain Mackenzie.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True is a Mackenzie otherwise false.</returns>
        public static bool IsMackenzie(this IRecord virtualRadioModelSet)
        {
            return Util.IsMackenzie(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a RajangFK model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a RajangFK model.</returns>
        public static bool IsRajangFK(this IRecord virtualRadioModelSet)
        {
            return Util.IsRajangFK(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a RajangP model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a RajangP model.</returns>
        public static bool IsRajangP(this IRecord virtualRadioModelSet)
        {
            return Util.IsRajangP(virtualRadioModelSet);
        }

        /// <summary>
        /// Checks if the radio is Rajang Basic model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True if the radio is Rajang_Basic.</returns>
        /// <exception cref="ArgumentNullException">Throws when model number is null.</exception>
        public static bool IsRajang_Basic(this IRecord virtualRadioModelSet)
        {
            return Util.IsRajang_Basic(virtualRadioModelSet);
        }

        /// <summary>
        /// Checks if the radio is Rajang model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True if the radio is Rajang.</returns>
        /// <exception cref="ArgumentNullException">Throws when model number is null.</exception>
        public static bool IsRajang(this IRecord virtualRadioModelSet)
        {
            return Util.IsRajang(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contains Nile or is Nile P/NileP.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsNile(this IRecord virtualRadioModelSet)
        {
            // Forwards to IsNileP, not to a separate Nile check, so this returns whatever the
            // NileP test returns.
            return Util.IsNileP(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contains Nile or is Nile P/NileP.
        /// </summary>
        /// <param name="modelNumber"> Model Number</param>
        /// <returns> True if yes.</returns>
        public static bool IsAnalogNile(this string modelNumber)
        {
            // Forwards to IsAnalogNileP on the raw model number string.
            return Util.IsAnalogNileP(modelNumber);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contains Zambezi.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsZambezi(this IRecord virtualRadioModelSet)
        {
            return Util.IsZambezi(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a ZambeziFK model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a ZambeziFK model.</returns>
        public static bool IsZambeziFK(this IRecord virtualRadioModelSet)
        {
            return Util.IsZambeziFK(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a ZambeziP model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a ZambeziP model.</returns>
        public static bool IsZambeziP(this IRecord virtualRadioModelSet)
        {
            return Util.IsZambeziP(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contains Danube D.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsDanubeD(this IRecord virtualRadioModelSet)
        {
            return Util.IsDanubeD(virtualRadioModelSet);
        }
        /// <summary>
        /// Utilities to determine whether the radio set is a DanubeP model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a DanubeP model.</returns>
        public static bool IsDanubeP(this IRecord virtualRadioModelSet)
        {
            return Util.IsDanubeP(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model is a repeater model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the mail modle means repeater.</returns>
        public static bool IsRepeater(this IRecord virtualRadioModelSet)
        {
            return Util.IsRepeater(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model is a Bandit or Paradise repeater model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the mail modle means Bandit or Paradise repeater.</returns>
        public static bool IsBanditOrParadiseRepeater(this IRecord virtualRadioModelSet)
        {
            return Util.IsBanditOrParadiseRepeater(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the record's mail modle number means Andros or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means Andros.</returns>
        public static bool IsAndros(this IRecord virtualRadioModelSet)
        {
            return Util.IsAndros(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the record's mail modle number means Cypher or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means Cypher.</returns>
        public static bool IsCypher(this IRecord virtualRadioModelSet)
        {
            return Util.IsCypher(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the record's mail modle number means Abaco or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means Abaco.</returns>
        public static bool IsAbaco(this IRecord virtualRadioModelSet)
        {
            return Util.IsAbaco(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the record's mail modle number means Inagua or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means Inagua.</returns>
        public static bool IsInagua(this IRecord virtualRadioModelSet)
        {
            return Util.IsInagua(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail number represents the Tonga model is TonagISSI, TonagCSA/3000, TonagCSA/TK, or TonagATEX.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means Tonga.</returns>
        public static bool IsTonga(this IRecord virtualRadioModelSet)
        {
            return Util.IsTonga(virtualRadioModelSet);
        }
        /// <summary>
        /// Determines whether the record's mail model number means TongaP or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail model number means TongaP.</returns>
        public static bool IsTongaP(this IRecord virtualRadioModelSet)
        {
            return Util.IsTongaP(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the record's mail model number means any Tonga or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail model number means any Tonga.</returns>
        public static bool IsAnyTonga(this IRecord virtualRadioModelSet)
        {
            return Util.IsAnyTonga(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the record's mail model number means any Tonga or not.
        /// </summary>
        /// <param name="node"> Document node try to check.</param>
        /// <returns>True means the record's mail model number means any Tonga.</returns>
        public static bool IsAnyTonga(this INode node)
        {
            // Node overload, for a caller that has a document node rather than the radio model set
            // record.
            return Util.IsAnyTonga(node);
        }

        /// <summary>
        /// Determines whether the model is CPC or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail model number means CPC.</returns>
        public static bool IsTongaCpc(this IRecord virtualRadioModelSet)
        {
            return Util.IsTongaCpc(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a TongaPlus model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a TongaPlus model.</returns>
        public static bool IsTongaPlus(this IRecord virtualRadioModelSet)
        {
            return Util.IsTongaPlus(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the record's mail modle number means Bermuda or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means Bermuda.</returns>
        public static bool IsBermuda(this IRecord virtualRadioModelSet)
        {
            return Util.IsBermuda(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the record's mail modle number means BermudaLK or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the record's mail modle number means BermudaLK.</returns>
        public static bool IsBermudaLK(this IRecord virtualRadioModelSet)
        {
            return Util.IsBermudaLK(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a Matrix_Bermuda_P model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a Matrix_Bermuda_P model.</returns>
        public static bool IsBermudaP(this IRecord virtualRadioModelSet)
        {
            return Util.IsBermudaP(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain Bermuda and has Refresh.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsBermudaRefresh(this IRecord virtualRadioModelSet)
        {
            return Util.IsBermudaRefresh(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is any Bermuda model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is any Bermuda model.</returns>
        public static bool IsAnyBermuda(this IRecord virtualRadioModelSet)
        {
            return Util.IsAnyBermuda(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain BermudaLK and has Refresh.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsBermudaLKRefresh(this IRecord virtualRadioModelSet)
        {
            return Util.IsBermudaLKRefresh(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain BermudaP and has Refresh.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsBermudaPRefresh(this IRecord virtualRadioModelSet)
        {
            return Util.IsBermudaPRefresh(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a Belize STD model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a Belize STD model.</returns>
        public static bool IsBelizeSTD(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizeSTD(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail number represents the capability system ID is CB Zone or not.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the subscriber capability system ID is CB Zone.</returns>
        public static bool IsSubModelCBZone(this IRecord virtualRadioModelSet)
        {
            return Util.IsSubModelCBZone(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain TongaAS or Indonesia.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsTongaASIndonesia(this IRecord virtualRadioModelSet)
        {
            return Util.IsTongaASIndonesia(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail model contain BaliLMTSYS (An AIR variation).
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if yes.</returns>
        public static bool IsBaliLMTSYS(this IRecord virtualRadioModelSet)
        {
            return Util.IsBaliLMTSYS(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the virtualRadioModelSet is belize p STD.
        /// </summary>
        /// <param name="virtualRadioModelSet">  Virtual Radio Model Set Record </param>
        /// <returns> True if the virtualRadioModelSet is parsed as belize p STD.</returns>
        public static bool IsBelizePSTD(this IRecord virtualRadioModelSet)
        {
            return Util.IsBelizePSTD(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the virtualRadioModelSet is 3 or 4 button MOR model.
        /// </summary>
        /// <param name="virtualRadioModelSet">  Virtual Radio Model Set Record </param>
        /// <returns> True if yes.</returns>
        public static bool IsSubModelThreeFourButtonMOR(this IRecord virtualRadioModelSet)
        {
            return Util.IsSubModelThreeFourButtonMOR(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a ParadiseLight model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record </param>
        /// <returns> True if yes. </returns>
        public static bool IsParadiseLight(this IRecord virtualRadioModelSet)
        {
            return Util.IsParadiseLight(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a portable subscriber model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record </param>
        /// <returns> True if yes. </returns>
        public static bool IsPortableSubscriber(this IRecord virtualRadioModelSet)
        {
            return Util.IsPortableSubscriber(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a mobile subscriber model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record </param>
        /// <returns> True if yes. </returns>
        public static bool IsMobileSubscriber(this IRecord virtualRadioModelSet)
        {
            return Util.IsMobileSubscriber(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail model contain Display or not.
        /// If the DisplayOption has a valid value, means the mail model contains display.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record </param>
        /// <returns>True means the mail model contains display.</returns>
        public static bool IsDisplay(this IRecord virtualRadioModelSet)
        {
            return Util.IsDisplay(virtualRadioModelSet);
        }

        /// <summary>
        /// Return non display with language pack.
        /// </summary>
        /// <param name="virtualRadioModelSet">Virtual Radio Model Set Record </param>
        /// <returns>True if model non display with language pack.</returns>
        public static bool NonDisplayWithLanguagePack(this IRecord virtualRadioModelSet)
        {
            return Util.NonDisplayWithLanguagePack(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail model contain Full or not .
        /// If the TonagaKeypad has a valid value, the mail model contain Full.
        /// </summary>
        /// <param name="virtualRadioModelSet">Virtual Radio Model Set Record </param>
        /// <returns>True means the mail model contains Full.</returns>
        public static bool HasFullKeypad(this IRecord virtualRadioModelSet)
        {
            return Util.HasFullKeypad(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the mail number is  TierA or not.
        /// </summary>
        /// <param name="virtualRadioModelSet">Virtual Radio Model Set Record </param>
        /// <returns>True means the mail number represents the redio type is ParadiseTierA.</returns>
        public static bool IsParadiseTierA(this IRecord virtualRadioModelSet)
        {
            return Util.IsParadiseTierA(virtualRadioModelSet);
        }

        /// <summary>
        /// Gets the value to indicate the TierB.
        /// </summary>
        /// <param name="virtualRadioModelSet">Virtual Radio Model Set Record</param>
        /// <returns>True means the mail number represents the radio type is ParadiseTierB.</returns>
        public static bool IsParadiseTierB(this IRecord virtualRadioModelSet)
        {
            return Util.IsParadiseTierB(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail model contain NonTahitiPlus.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>The radio set know if the mail model contain NonTahitiPlus.</returns>
        public static bool IsParadiseNonTahitiPlus(this IRecord virtualRadioModelSet)
        {
            return Util.IsParadiseNonTahitiPlus(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the radio is paradise prime.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> The result to indicate the radio set is paradise prime.</returns>
        public static bool IsParadisePrime(this IRecord virtualRadioModelSet)
        {
            return Util.IsParadisePrime(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail model contain Pradise Tahiti.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual radio model set record. </param>
        /// <returns>True if match.</returns>
        public static bool IsParadiseTahiti(this IRecord virtualRadioModelSet)
        {
            return Util.IsParadiseTahiti(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the mail model contain Pradise Tahiti, Nile.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the model advanced model for channel inhibit, otherwise false..</returns>
        public static bool IsAdvancedModelForChannelInhibit(this IRecord virtualRadioModelSet)
        {
            return Util.IsAdvancedModelForChannelInhibit(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the model is a basic model for channel inhibit.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns>True means the model basic model for channel inhibit, otherwise false..</returns>
        public static bool IsBasicModelForChannelInhibit(this IRecord virtualRadioModelSet)
        {
            return Util.IsBasicModelForChannelInhibit(virtualRadioModelSet);
        }

        /// <summary>
        /// Determines whether the radio is a 32M repeater.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <returns>True if the radio is a 32M repeater.</returns>
        public static bool Is32MRepeater(this INode node)
        {
            // Takes a node instead of a record; the implementation is left to find the record it
            // checks.
            return Util.Is32MRepeater(node);
        }

        /// <summary>
        /// Determines whether the radio is an 8M repeater.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <returns>True if the radio is an 8M repeater.</returns>
        public static bool Is8MRepeater(this INode node)
        {
            // Takes a node instead of a record; the implementation is left to find the record it
            // checks.
            return Util.Is8MRepeater(node);
        }

        public static bool Is32MRepeater(IRecSet radios, IRecSet virtualRadioModel)
        {
            return Util.Is32MRepeater(radios, virtualRadioModel);
        }

        public static bool Is8MRepeater(IRecSet radios, IRecSet virtualRadioModel)
        {
            return Util.Is8MRepeater(radios, virtualRadioModel);
        }

        /// <summary>
        /// Utilities to determine whether the radio set's mail model is UHF.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a UHF model.</returns>
        public static bool IsUHF(this IRecord virtualRadioModelSet)
        {
            return Util.IsUHF(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set's mail model is VHF.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a VHF model.</returns>
        public static bool IsVHF(this IRecord virtualRadioModelSet)
        {
            return Util.IsVHF(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set's mail model is all UHF.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a UHF model.</returns>
        public static bool IsAllUHF(this IRecord virtualRadioModelSet)
        {
            return Util.IsAllUHF(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set's mail model is 800.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if if the radio set's mail model is 800.</returns>
        public static bool Is800(this IRecord virtualRadioModelSet)
        {
            return Util.Is800(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set's mail model is 900.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if if the radio set's mail model is 900.</returns>
        public static bool Is900(this IRecord virtualRadioModelSet)
        {
            return Util.Is900(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set's mail model is 8900.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if if the radio set's mail model is 8900.</returns>
        public static bool Is8900(this IRecord virtualRadioModelSet)
        {
            return Util.Is8900(virtualRadioModelSet);
        }

        /// <summary>
        /// Gets the radio set's mail model band.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> The radio set's mail model band.</returns>
        public static string GetBand(this IRecord virtualRadioModelSet)
        {
            return Util.GetBand(virtualRadioModelSet);
        }

        /// <summary>
        /// Gets the radio set's mail model region.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> The radio set's mail model region.</returns>
        public static string GetRegion(this IRecord virtualRadioModelSet)
        {
            return Util.GetRegion(virtualRadioModelSet);
        }

        /// <summary>
        /// Utilities to determine whether the radio set is a Phoenix model.
        /// </summary>
        /// <param name="virtualRadioModelSet"> Virtual Radio Model Set Record</param>
        /// <returns> True if the is a Phoenix model.</returns>
        public static bool IsPhoenix(this IRecord virtualRadioModelSet)
        {
            return Util.IsPhoenix(virtualRadioModelSet);
        }

        /// <summary>
        /// Gets result indicates whether the channel's tx, rx frequency is NA 25 kHz channel on Web. 
        /// </summary>
        /// <param name="node"> Channel.</param>
        /// <returns> True if it is a NA 25 kHz channel, otherwise false. </returns>
        /// <exception cref="ArgumentNullException">Throws when node  is null.</exception>
        /// <exception cref="InvalidOperationException">Throws when Tx or Rx frequency is null.</exception>
        public static bool IsNA25KhzModel(this INode node)
        {
            // Documented to throw ArgumentNullException for a null node and
            // InvalidOperationException when the Tx or Rx frequency is missing.
            return Util.IsNA25KhzModel(node);
        }

        /// <summary>
        /// Verifies whether the value match tonga's alias or not.
        /// </summary>
        /// <param name="alias">Given value.</param>
        /// <returns>True if the value match tonga's alias.</returns>
        public static bool IsTongaAliasValid(this string alias)
        {
            return Util.IsTongaAliasValid(alias);
        }

        /// <summary>
        /// Gets special zone channel capacity.
        /// </summary>
        /// <param name="zoneItems">All zones in the zone set.</param>
        /// <param name="all160ChannelPool">Is zone sets to use all channel pool.</param>
        /// <returns>The special zone channel capacity.</returns>
        public static int GetSpecialChannelPoolCapacity(this IRecSet zoneItems, bool all160ChannelPool)
        {
            // all160ChannelPool selects whether the capacity counts against the whole channel
            // pool.
            return Util.GetSpecialChannelPoolCapacity(zoneItems, all160ChannelPool);
        }
        /// <summary>
        /// Gets normal zone max channel capacity.
        /// </summary>
        /// <param name="zoneItems">All zones in the zone set.</param>
        /// <param name="virtualRadioModel">CpsVirtualRadioModelSet.</param>
        /// <param name="all160ChannelPool">Is zone sets to use all channel pool.</param>
        /// <returns>The normal zone max channel capacity.</returns>
        public static int AllNormalZoneMaxCapacity(this IRecSet zoneItems, IRecord virtualRadioModel, bool all160ChannelPool)
        {
            // Needs the model set record as well as the zones, since the normal-zone limit depends
            // on the radio model.
            return Util.AllNormalZoneMaxCapacity(zoneItems, virtualRadioModel, all160ChannelPool);
        }

        /// <summary>
        /// Get zone channel capacity.
        /// </summary>
        /// <param name="zoneItems">All zones in the zone set.</param>
        /// <returns><value>The(int, int) item1</value> is the zone channel capacity, <value>The(int, int) item2</value> is the zone set zone channel capacity.</returns>
        public static (int, int) GetZoneChannelCapacity(this INode zoneItems)
        {
            // Item1 is the per-zone channel capacity and Item2 is the capacity for the zone set.
            return Util.GetZoneChannelCapacity(zoneItems);
        }

        /// <summary>
        /// Determines whether is a CBZone zone.
        /// </summary>
        /// <param name="virtualRadioModel">Virtual Radio model set record.</param>
        /// <returns>True means it is a CBZone.</returns>
        public static bool IsCbZone(this IRecord virtualRadioModel)
        {
            return Util.IsCbZone(virtualRadioModel);
        }

        /// <summary>
        /// Gets virtual value option set.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <returns>The record if it exists, otherwise null.</returns>
        public static IRecord GetVirtualOptionsSet(this INode node)
        {
            // Returns null when the record is absent; use the IfExists form where a missing record
            // must stop the caller.
            return Util.GetVirtualOptionsSet(node);
        }

        /// <summary>
        /// Gets virtual radio model set.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <returns>The record if it exists, otherwise null.</returns>
        public static IRecord GetVirtualRadioModelSet(this INode node)
        {
            // Returns null when the record is absent; use the IfExists form where a missing record
            // must stop the caller.
            return Util.GetVirtualRadioModelSet(node);
        }

        /// <summary>
        /// Gets radio identity set.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <returns>The record if it exists, otherwise null.</returns>
        public static IRecord GetRadioIdentitySet(this INode node)
        {
            // Returns null when the record is absent; use the IfExists form where a missing record
            // must stop the caller.
            return Util.GetRadioIdentitySet(node);
        }

        /// <summary>
        /// Gets virtual value option set.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <returns>The record if it exists, otherwise throws exceptions.</returns>
        /// <exception cref="InvalidOperationException">The virtual radio model set record must exist.</exception>
        public static IRecord GetVirtualOptionsSetIfExists(this INode node)
        {
            // Documented to throw InvalidOperationException when the record is missing, so callers
            // need no null check.
            return Util.GetVirtualOptionsSetIfExists(node);
        }

        /// <summary>
        /// Gets virtual radio model set.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <returns>The record if it exists, otherwise throws exceptions.</returns>
        /// <exception cref="InvalidOperationException">The virtual radio model set record must exist.</exception>
        public static IRecord GetVirtualRadioModelSetIfExists(this INode node)
        {
            // Documented to throw InvalidOperationException when the record is missing;
            // PopulateFeatureSupportedModelType calls this form.
            return Util.GetVirtualRadioModelSetIfExists(node);
        }

        /// <summary>
        /// Gets radio identity set.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <returns>The record if it exists, otherwise throws exceptions.</returns>
        /// <exception cref="InvalidOperationException">The radio identity set must exist.</exception>
        public static IRecord GetRadioIdentitySetIfExists(this INode node)
        {
            // Documented to throw InvalidOperationException when the record is missing, so callers
            // need no null check.
            return Util.GetRadioIdentitySetIfExists(node);
        }

        /// <summary>
        /// Gets text message feature support or not.
        /// </summary>
        /// <param name="node"> Node to search.</param>
        /// <returns>The value to indicate text message feature support or not.</returns>
        public static bool GetTextMsgCapable(this INode node)
        {
            return Util.GetTextMsgCapable(node);
        }

        /// <summary>
        /// Gets WiFi feature support or not.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <returns>The value to indicate WiFi feature support or not.</returns>
        public static bool GetWiFiCapable(this INode node)
        {
            return Util.GetWiFiCapable(node);
        }
        
        /// <summary>
        /// Gets GPS feature support or not based on subscriber and matrix SUB.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <param name="isMatrixSUB">Is current radio matrix SUB or not.</param>
        /// <param name="selfRadioSet">True means it's a self radio set.</param>
        /// <returns>The value to indicate GPS feature support or not.</returns>
        public static bool GetGPSCapable(this INode node, bool isMatrixSUB, bool selfRadioSet = false)
        {
            // selfRadioSet defaults to false, so callers that omit it get the check for a radio
            // set other than the radio's own.
            return Util.GetGPSCapable(node, isMatrixSUB, selfRadioSet);
        }

        /// <summary>
        /// Verifies if GPS is enabled.
        /// A radio is recognized as GPS Enabled, if it has non-Full and non-FullPlus keypad.
        /// </summary>
        /// <param name="self">The radio node.</param>
        /// <returns>True means GPS is enabled.</returns>
        public static bool IsGpsEnabled(this INode self)
        {
            // GPS here depends on keypad type: a Full or FullPlus keypad means not enabled.
            return Util.IsGpsEnabled(self);
        }

        /// <summary>
        /// Gets option board feature support or not.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <returns> The value to indicate option board feature support or not. </returns>
        public static bool GetOptionBoardCapable(this INode node)
        {
            return Util.GetOptionBoardCapable(node);
        }
        /// <summary>
        /// Gets 20khz bandwidth feature support or not.
        /// </summary>
        /// <param name="node">Node to search.</param>
        /// <returns>The value to indicate 20khz bandwidth feature support or not.</returns>
        public static bool Get20KhzBandwidthCapable(this INode node)
        {
            return Util.Get20KhzBandwidthCapable(node);
        }

        /// <summary>
        /// Gets digital backhaul feature(ASTRO Trunking Conventional) support or not.
        /// </summary>
        /// <param name="record">radio record.</param>
        /// <returns>The value to indicate digital backhaul feature(ASTRO Trunking Conventional) support or not.</returns>
        public static bool IsDigitalbackhaulEnabled(this IRecord record)
        {
            return Util.IsDigitalbackhaulEnabled(record);
        }
    }
}
