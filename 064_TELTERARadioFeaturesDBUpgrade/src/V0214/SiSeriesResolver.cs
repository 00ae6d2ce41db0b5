/*
 * Upgrades the SiSeries master set to 02.14 by making Bluetooth no longer selectable as a
 * paired-radio connection type, and by moving a record off Bluetooth if that was its chosen type.
 */
using BL.DBUpgrade;
using TELTERA.RadioFeatures.Consts;

namespace TELTERA.RadioFeatures.DBUpgrade.V0214
{
    [DBResolverSet(MasterSet = "SiSeries", ToVersion = "02.14")]
    class SiSeriesResolver
    {
        [DBResolver]
        public static void BluetoothDisabled(IResolverConext context)
        {
            var setAccessor = context.Master;

            var connectionType = setAccessor.GetFieldValue("PairedRadioConnectionType");

            // All three flags are read before any update, so the choices below use the original
            // values.
            var radioBT = setAccessor.GetFieldBoolValue("PairedRadioConnectionTypeBluetoothSelectable");
            var radioWired = setAccessor.GetFieldBoolValue("PairedRadioConnectionTypeWiredSelectable");
            var radioStandAlone = setAccessor.GetFieldBoolValue("PairedRadioConnectionTypeStandaloneSelectable");

            if(connectionType == PairedRadioConnectionType_Lov.ID_BLUETOOTH.Key)
            {
                setAccessor.UpdateFieldValue("PairedRadioConnectionTypeBluetoothSelectable", false);

                // Example: only Bluetooth was selectable, so wired is made selectable and chosen.
                if(!radioWired && !radioStandAlone)
                {
                    setAccessor.UpdateFieldValue("PairedRadioConnectionTypeWiredSelectable", true);
                    setAccessor.UpdateFieldValue("PairedRadioConnectionType", PairedRadioConnectionType_Lov.ID_Wired.Key);
                    return;
                }

                // If wired is selectable it is chosen; if only standalone is, the type becomes
                // ID_None.
                setAccessor.UpdateFieldValue("PairedRadioConnectionType", radioWired ? PairedRadioConnectionType_Lov.ID_Wired.Key : PairedRadioConnectionType_Lov.ID_None.Key);
            }
            else if(radioBT)
            {
                // Bluetooth was selectable but not chosen, so only its flag is cleared and the
                // chosen type stays the same.
                setAccessor.UpdateFieldValue("PairedRadioConnectionTypeBluetoothSelectable", false);
            }
        }
    }
}
