namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// Creates a PAC's field value converters and record sync handlers by the class names a sync
    /// map gives.
    /// </summary>
    public interface ICE_Creater
    {
        IConvertEM2BLElementExecuter CreateFieldValueConverter(MapOfSyncItem thisMapOfSyncItem);

        IRecordSyncHandler CreateRecordSyncHandler(MapOfOneTypeOfRecset thisMapOfRecSet);
    }
}
