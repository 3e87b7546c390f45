using System.ServiceModel;

namespace BelveNex.Communications.Server
{
    /// <summary>
    /// The duplex contract for management clients: the operations of the HTTP contract, with the
    /// server's events sent back through the callback contract. No host serves it over TCP.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IBPAManagementServerTCPCallbackContract))]
    public interface IBPAManagementServerTCPServiceContract : IBPAManagementServerHTTPServiceContract
    {
    }
}
