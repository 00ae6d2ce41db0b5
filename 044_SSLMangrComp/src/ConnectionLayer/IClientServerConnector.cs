/*
 * Joins the client and listener contracts in one type and adds a timeout setting.
 */
using System.Security.Cryptography.X509Certificates;

using System.Runtime.Remoting;

using SSLMangrComp.Connectors;

namespace SSLMangrComp.ConnectionLayer
{
	internal interface IClientServerConnector : IClientConnector, IServerListener
	{
		void SetTimeOutVal(string strTime);
	}
}
