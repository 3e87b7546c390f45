/*
 * Builds the management server's single SOAP host on the HTTP port, but does not open it. It uses
 * the inherited port, security and certificate settings, so those and ServiceInstance must be set
 * before Init. When UseSecurity is on, the address moves to HTTPS on the HTTP port plus fifteen,
 * the binding uses transport security and GetCertificate supplies the service certificate. The
 * host then receives metadata, debug, object-graph and throttling settings like those of the
 * execution server host.
 */
using System;
using System.Xml;
using System.Threading;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using BelveNex.Utilities.v11;

namespace BelveNex.Communications.Server
{
    public class BPAManagementServerWCFServerHost : BPAWCFServerHostBase
    {
        /// <summary>
        /// The host serves this object as a singleton, so every call shares it; the setter must run
        /// before Init.
        /// </summary>
        private BPAManagementServerWCFServer m_ServiceInstance = null;
        public BPAManagementServerWCFServer ServiceInstance
        {
            set
            {
                m_ServiceInstance = value;
            }
        }
        private string m_EventLogSourceName = "Belvenex Management Server 2022";


        /// <summary>
        /// Offset added to the HTTP port for HTTPS; for example, 8080 becomes 8095.
        /// </summary>
        private const int SSL_OFFSET = 15;
        private const int MAXRECEIVEDMESSAGESIZE_MEGABYTES = 100;

        /// <summary>
        /// Initializes a new instance of the <see cref="BPAManagementServerWCFServerHost"/> class.
        /// </summary>
        public BPAManagementServerWCFServerHost()
        {
        }

        /// <summary>
        /// Configures and adds endpoints to the WCF Hosts.
        /// </summary>
        public void Init()
        {
            try
            {
                // Adds TLS 1.3 and 1.2 to the process-wide protocol set without clearing the
                // protocols already enabled.
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls13
                                                        | SecurityProtocolType.Tls12;

                // Raises the process-wide pool minimums to 100 worker and 600 I/O threads, so
                // bursts of calls need not wait for the pool to grow.
                ThreadPool.SetMinThreads(100, 600);

                //Setup the reader quotas for the WCF hosts
                XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();
                quotas.MaxStringContentLength = 104857600;
                // Arrays read from a message may also reach 100 MB.
                quotas.MaxArrayLength = 104857600;
                // Arrays and strings are capped at 100 MB, as the message is; the depth keeps the
                // reader's default of 32.
                quotas.MaxDepth = 32;

                string s, status;

                // The scheme and port chosen here must agree with the binding's security mode
                // below; both test the same flag.
                if (!m_UseSecurity)
                {
                    s = string.Format("http://{0}:{1}/BPAManagementServer/", "0.0.0.0", m_HTTPServicePort);
                }
                else
                    s = string.Format("https://{0}:{1}/BPAManagementServer/", "0.0.0.0", m_HTTPServicePort + SSL_OFFSET);

                Uri baseHTTPAddress = new Uri(s);

                status = string.Format("Service is bound to:    {0}", s);
                StringManager.GuardedWriteToEventLog(m_EventLogSourceName, status, System.Diagnostics.EventLogEntryType.Information);

                // Create a ServiceHost instance
                m_HTTPServiceHost = new ServiceHost(m_ServiceInstance, new Uri[] { baseHTTPAddress });

                // Create a basic HTTP binding
                BasicHttpBinding httpbinding = new BasicHttpBinding();
                httpbinding.MaxReceivedMessageSize = 104857600;
                httpbinding.ReceiveTimeout = new TimeSpan(24, 0, 0, 0, 0);
                httpbinding.ReaderQuotas = quotas;
                // 0x7fffffff is int.MaxValue, the largest value the buffer pool size can take.
                httpbinding.MaxBufferPoolSize = 0x7fffffff; // 2147483647;
                // In buffered transfer mode WCF requires MaxBufferSize to equal
                // MaxReceivedMessageSize, so both are 100 MB.
                httpbinding.MaxBufferSize = 104857600;
                httpbinding.MaxReceivedMessageSize = 104857600;
                if (!m_UseSecurity)
                {
                    // With security off the binding is plain HTTP and asks for no credentials.
                    httpbinding.Security.Mode = BasicHttpSecurityMode.None;
                    httpbinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                }
                else
                {
                    // Transport mode means HTTPS, and clients are not asked for credentials.
                    httpbinding.Security.Mode = BasicHttpSecurityMode.Transport;
                    httpbinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                }

                // Add an endpoint
                m_HTTPServiceHost.AddServiceEndpoint(typeof(IBPAManagementServerHTTPServiceContract), httpbinding, string.Empty);
                // The condition covers only the following statement, so the certificate is looked
                // up only in secure mode.
                if (m_UseSecurity)
                
                    m_HTTPServiceHost.Credentials.ServiceCertificate.Certificate = GetCertificate(m_CertStoreLocation, m_CertStoreName, m_CertSearchType, m_CertSearchValue);

                ServiceMetadataBehavior smb = new ServiceMetadataBehavior();
                smb.HttpGetEnabled = false;
                // Metadata GET is turned off for both http and https.
                smb.HttpsGetEnabled = false;
                m_HTTPServiceHost.Description.Behaviors.Add(smb);

                ServiceDebugBehavior serviceDebugBehavior = null;
                serviceDebugBehavior = m_HTTPServiceHost.Description.Behaviors.Find<ServiceDebugBehavior>();
                // Find-or-add avoids a second behavior of the same type, which the type-keyed
                // collection rejects.
                if (serviceDebugBehavior == null)
                {
                    serviceDebugBehavior = new ServiceDebugBehavior();
                    m_HTTPServiceHost.Description.Behaviors.Add(serviceDebugBehavior);
                }
                // might already have an instance of ServiceDebugBehavior

                //Keep internal exception details out of faults returned to clients.
                serviceDebugBehavior.IncludeExceptionDetailInFaults = false;

                // Sets MaxItemsInObjectGraph to int.MaxValue on every behavior that has such a
                // property; an error on one behavior is swallowed and the loop continues.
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
                // Find-or-add, so these limits override any throttling already on the host.
                if (t == null)
                {
                    t = new ServiceThrottlingBehavior();
                    m_HTTPServiceHost.Description.Behaviors.Add(t);
                }
                // might already have an instance of ServiceThrottlingBehavior

                //Enable throttling.
                t.MaxConcurrentSessions = 2000;
                t.MaxConcurrentInstances = 2000;
                t.MaxConcurrentCalls = 1000;
            }
            catch (Exception ex)
            {
                // Setup errors reach the caller of Init.
                throw ex;
            }
        }

        /// <summary>
        /// Returns the first certificate matching the search; because validOnly is false, invalid
        /// certificates can match too.
        /// </summary>
        private X509Certificate2 GetCertificate(StoreLocation location, StoreName storeName, X509FindType findtype, string findValue)
        {
            string s = string.Empty;

            if (findtype == X509FindType.FindBySerialNumber || findtype == X509FindType.FindByThumbprint)
            {
                // Non-hex characters such as spaces and colons are removed; for example, "AB:CD
                // 12" becomes "ABCD12".
                findValue = Regex.Replace(findValue, @"[^\da-fA-F]", string.Empty);
            }

            X509Store store = new X509Store(storeName, location);
            try
            {
                // Read-only access; the finally closes the store on every path.
                store.Open(OpenFlags.ReadOnly);
                var certs = store.Certificates;
                var foundCerts = certs.Find(findtype, findValue, false);
                if (foundCerts.Count == 0)
                {
                    s = string.Format("Cert with :" + findtype.ToString().Replace("FindBy", "") +  " '{0}' not found in local machine cert store.", findValue);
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
}
