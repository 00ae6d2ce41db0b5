/*
 * Contract for reading the encrypted server store, fetching per-server certificate data, and
 * maintaining the DH parameter file.
 */
using System.Collections.Generic;

namespace SSLAdminTool
{
    public interface IDataStoreDecryptHandler
    {
        string PatDataStoreRead();
        List<PNServer> XStoreRead();
        bool XStoreAvailable { get; }
        bool IsXStoreValid();
        void dhUpdateEventThread();
        bool isDHkeyExpired();
        RawData GetRawCertData(string SerName);
    }
}
