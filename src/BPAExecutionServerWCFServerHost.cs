/*
 * Builds two WCF service hosts around one shared execution server instance, but does not open
 * them. The first is a SOAP host on the HTTP port using a basic HTTP binding. The second is a REST
 * host whose base address comes from the TCP port and switches to HTTPS on that port plus fifteen
 * when security is on. Init reads the port, security and certificate settings inherited from the
 * base class, so every setter, including ServiceInstance, has to run before it. The SOAP host also
 * gets metadata, debug and object-graph settings, while the REST host gets only the web behavior,
 * its own throttling and, when secure, a certificate from GetCertificate. A contract behavior
 * attribute is defined alongside, and its synchronization context dispatches WCF calls onto
 * thread-pool threads.
 */
using System;
using System.Text;
using System.Xml;
using System.Threading;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using BelveNex.Utilities.v11;

namespace BelveNex.Communications.Server
{
    /// <summary>
    /// Both hosts are stored in base-class fields, so callers reach them through HTTPServiceHost
    /// and RESTServiceHost once Init has returned.
    /// </summary>
    public class BPAExecutionServerWCFServerHost : BPAWCFServerHostBase
    {
        /// <summary>
        /// Both hosts serve this object as a singleton, so SOAP and REST calls share it; the
        /// property is write-only and must be assigned before Init.
        /// </summary>
        private BPAExecutionServerWCFServer m_ServiceInstance = null;
        public BPAExecutionServerWCFServer ServiceInstance
        {
            set { m_ServiceInstance = value; }
        }
        /// <summary>
        /// Event log source used for the bound-address messages and for the certificate-not-found
        /// entry.
        /// </summary>
        private string m_EventLogSourceName = "Belvenex Execution Server 2022";

        /// <summary>
        /// Added to the REST port when security is on; for example, a TCP port of 8000 gives an
        /// HTTPS address on 8015.
        /// </summary>
        private const int SSL_OFFSET = 15;
        private const int MAXRECEIVEDMESSAGESIZE_MEGABYTES = 100;

        private const bool COMBINEHOSTS = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="BPAExecutionServerWCFServerHost"/> class.
        /// </summary>
        public BPAExecutionServerWCFServerHost()
        {

        }

        /// <summary>
        /// Configures and adds endpoints to the WCF Hosts.
        /// </summary>
        public void Init()
        {
            try
            {
                // The OR keeps protocols that are already enabled and adds TLS 1.3 and 1.2; the
                // setting is process-wide, not per host.
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls13
                                                        | SecurityProtocolType.Tls12;

                // At least 100 worker threads and 600 I/O completion threads. Raising these
                // minimums lets bursts of calls start without waiting for the pool to grow.
                ThreadPool.SetMinThreads(100, 600);

                //Setup the reader quotas for the WCF hosts
                XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();
                // 104857600 bytes is 100 × 1024 × 1024, i.e. 100 MB; this one quotas object is
                // shared by both bindings below.
                quotas.MaxStringContentLength = 104857600;

                string s = string.Empty;
                string status = string.Empty;

                // The SOAP host listens on the HTTP port and stays plain HTTP whatever UseSecurity
                // says.
                s = string.Format("http://{0}:{1}/BPAExecutionServer/", "0.0.0.0", m_HTTPServicePort);
                Uri baseHTTPAddress = new Uri(s);

                // The address is logged before the host is built, so it is recorded even if a
                // later step throws.
                status = string.Format("Service is bound to:    {0}", s);
                StringManager.GuardedWriteToEventLog(m_EventLogSourceName, status, System.Diagnostics.EventLogEntryType.Information);

                // Create a ServiceHost instance
                m_HTTPServiceHost = new ServiceHost(m_ServiceInstance, new Uri[] { baseHTTPAddress });

                // Create a basic HTTP binding
                BasicHttpBinding httpbinding = new BasicHttpBinding();
                // Incoming messages may be up to 100 MB.
                httpbinding.MaxReceivedMessageSize = 104857600;
                // The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so
                // this timeout is 24 days.
                httpbinding.ReceiveTimeout = new TimeSpan(24, 0, 0, 0, 0);
                httpbinding.ReaderQuotas = quotas;

                // An empty relative address places the endpoint at the base address itself.
                m_HTTPServiceHost.AddServiceEndpoint(typeof(IBPAExecutionServerHTTPServiceContract), httpbinding, string.Empty);

                ServiceMetadataBehavior smb = new ServiceMetadataBehavior();
                // Metadata is not published over HTTP GET.
                smb.HttpGetEnabled = false;
                m_HTTPServiceHost.Description.Behaviors.Add(smb);

                ServiceDebugBehavior serviceDebugBehavior = null;
                serviceDebugBehavior = m_HTTPServiceHost.Description.Behaviors.Find<ServiceDebugBehavior>();
                // Find-or-add: an existing debug behavior is reused, because the behaviors
                // collection is keyed by type and rejects a second entry of the same type.
                if (serviceDebugBehavior == null)
                {
                    serviceDebugBehavior = new ServiceDebugBehavior();
                    m_HTTPServiceHost.Description.Behaviors.Add(serviceDebugBehavior);
                }
                // might already have an instance of ServiceDebugBehavior

                //Keep internal exception details out of faults returned to clients.
                serviceDebugBehavior.IncludeExceptionDetailInFaults = false;

                // Every service behavior exposing a MaxItemsInObjectGraph property gets
                // int.MaxValue; a failure on one behavior is swallowed so the loop goes on to the
                // rest.
                foreach (IServiceBehavior behavior in m_HTTPServiceHost.Description.Behaviors)
                {
                    try
                    {
                        PropertyInfo pInfo = behavior.GetType().GetProperty("MaxItemsInObjectGraph");
                        if (pInfo != null)
                            pInfo.SetValue(behavior, int.MaxValue, null);
                    }
                    catch
                    {
                        // Intentionally ignored.  We just can never set certain behaviors
                    }
                }

                ServiceThrottlingBehavior t = null;
                t = m_HTTPServiceHost.Description.Behaviors.Find<ServiceThrottlingBehavior>();
                // Same find-or-add as for the debug behavior, so the limits below override any
                // throttling already present.
                if (t == null)
                {
                    t = new ServiceThrottlingBehavior();
                    m_HTTPServiceHost.Description.Behaviors.Add(t);
                }
                // might already have an instance of ServiceThrottlingBehavior

                //Enable throttling.
                t.MaxConcurrentSessions = 2000;
                t.MaxConcurrentInstances = 2000;
                // At most 1000 calls run at once; further calls wait until one finishes.
                t.MaxConcurrentCalls = 1000;

                s = string.Empty;

                // The REST address comes from the TCP port, not the REST port: 8000 gives http on
                // 8000, or https on 8015 when secure.
                if (m_UseSecurity)
                {
                    s = string.Format("https://{0}:{1}/BPAExecutionServer/", "0.0.0.0", m_TCPServicePort + SSL_OFFSET);
                }
                else
                {
                    s = string.Format("http://{0}:{1}/BPAExecutionServer/", "0.0.0.0", m_TCPServicePort);
                }

                Uri baseRESTAddress = new Uri(s);

                status = string.Format("HTTP RESTful Service is bound to:    {0}", s);
                StringManager.GuardedWriteToEventLog(m_EventLogSourceName, status, System.Diagnostics.EventLogEntryType.Information);

                // The same singleton instance is hosted a second time, here on a single base
                // address.
                m_RESTServiceHost = new ServiceHost(m_ServiceInstance, baseRESTAddress);

                // Create a basic RESTful binding
                WebHttpBinding webbinding = new WebHttpBinding();
                webbinding.MaxReceivedMessageSize = 104857600;
                webbinding.ReceiveTimeout = new TimeSpan(24, 0, 0, 0, 0);
                webbinding.ReaderQuotas = quotas;
                // Responses are written as UTF-8.
                webbinding.WriteEncoding = Encoding.UTF8;
                // Both this branch and the scheme choice above test the same flag, so https goes
                // with Transport mode and http with None.
                if (m_UseSecurity)
                {
                    webbinding.Security.Mode = WebHttpSecurityMode.Transport;
                    webbinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                    webbinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
                }
                else
                {
                    webbinding.Security.Mode = WebHttpSecurityMode.None;
                }

                ServiceEndpoint endpoint = m_RESTServiceHost.AddServiceEndpoint(typeof(IBPAExecutionServerRESTServiceContract), webbinding, string.Empty);

                if (m_UseSecurity)
                {
                    // The certificate is looked up only in secure mode, using the inherited store
                    // location, store name, search type and search value.
                    m_RESTServiceHost.Credentials.ServiceCertificate.Certificate = GetCertificate(m_CertStoreLocation, m_CertStoreName, m_CertSearchType, m_CertSearchValue);
                }

                WebHttpBehavior webHttpBehavior = new WebHttpBehavior();
                // WebHttpBehavior makes the web binding dispatch requests by URI and HTTP verb
                // rather than by SOAP action.
                endpoint.EndpointBehaviors.Add(webHttpBehavior);

                ServiceThrottlingBehavior restThrottling = null;
                restThrottling = m_RESTServiceHost.Description.Behaviors.Find<ServiceThrottlingBehavior>();
                // Behaviors belong to each host, so the REST host needs its own throttling; it
                // gets the same limits as the SOAP host.
                if (restThrottling == null)
                {
                    restThrottling = new ServiceThrottlingBehavior();
                    m_RESTServiceHost.Description.Behaviors.Add(restThrottling);
                }
                // might already have an instance of ServiceThrottlingBehavior

                //Enable throttling.
                restThrottling.MaxConcurrentSessions = 2000;
                restThrottling.MaxConcurrentInstances = 2000;
                restThrottling.MaxConcurrentCalls = 1000;
            }
            catch (Exception ex)
            {
                // Any exception raised during setup reaches the caller of Init.
                throw ex;
            }
        }

        /// <summary>
        /// Searches the given store and returns the first match; because validOnly is false,
        /// expired or untrusted certificates match as well.
        /// </summary>
        private X509Certificate2 GetCertificate(StoreLocation location, StoreName storeName, X509FindType findtype, string findValue)
        {
            string s = string.Empty;

            if (findtype == X509FindType.FindBySerialNumber || findtype == X509FindType.FindByThumbprint)
            {
                // Serial numbers and thumbprints are hex, so spaces, colons and any other non-hex
                // characters are stripped; for example, "ab cd:12" becomes "abcd12".
                findValue = Regex.Replace(findValue, @"[^\da-fA-F]", string.Empty);
            }

            X509Store store = new X509Store(storeName, location);
            try
            {
                // The store is opened read-only, and the finally closes it whether the method
                // returns or throws.
                store.Open(OpenFlags.ReadOnly);
                var certs = store.Certificates;
                var foundCerts = certs.Find(findtype, findValue, false);
                // A failed search is logged at Information level before the first element is read.
                if (foundCerts.Count == 0)
                {
                    s = string.Format("Cert with :" + findtype.ToString().Replace("FindBy", "") + " '{0}' not found in local machine cert store.", findValue);
                    StringManager.GuardedWriteToEventLog(m_EventLogSourceName, s, System.Diagnostics.EventLogEntryType.Information);
                }

                return foundCerts[0];
            }
            finally
            {
                store.Close();
            }
        }
    }

    /// <summary>
    /// Applied to a service class, this contract behavior replaces the dispatcher's synchronization
    /// context; its other three members do nothing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class WorkerThreadPoolBehaviorAttribute : Attribute, IContractBehavior
    {
        /// <summary>
        /// Static, so every contract and endpoint using the attribute shares one synchronizer,
        /// which holds no state of its own.
        /// </summary>
        private static WorkerThreadPoolSynchronizer synchronizer = new WorkerThreadPoolSynchronizer();

        void IContractBehavior.AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        void IContractBehavior.ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        void IContractBehavior.ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
            // With this context set, WCF posts each incoming call through the synchronizer, so
            // operations run on thread-pool threads.
            dispatchRuntime.SynchronizationContext = synchronizer;
        }

        void IContractBehavior.Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
        }
    }

    /// <summary>
    /// Post is the asynchronous path and hands work to the thread pool, while Send runs the
    /// callback inline on the caller's thread.
    /// </summary>
    public class WorkerThreadPoolSynchronizer : System.Threading.SynchronizationContext
    {
        /// <summary>
        /// Provides async execution service
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            // leverage .NET's builtin thread queue and thread pool management
            ThreadPool.QueueUserWorkItem(new WaitCallback(d.Invoke), state);
        }

        /// <summary>
        /// Unused for WCF but might be used for sync jobs
        /// </summary>
        public override void Send(SendOrPostCallback d, object state)
        {
            // this is not used by WCF but might be used for syncronous jobs
            d.Invoke(state);
        }
    }
}
