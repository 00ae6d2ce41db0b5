/*
 * Decodes the DataRX notification attribute byte. Only bit 0 is read, and it sets USBDPolledData;
 * the other seven bits are ignored.
 */
namespace Pritatro.Common.Communication.Mnis.Internals
{
    public struct DataRXNotificationAttributes
    {
        public bool USBDPolledData { get; set; }

        public static DataRXNotificationAttributes FromByte(byte inputByte)
        {
            return new DataRXNotificationAttributes
            {
                USBDPolledData = (inputByte & 0b0000_0001) != 0
            };
        }
    }

}
