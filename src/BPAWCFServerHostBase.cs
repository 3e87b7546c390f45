/*
 * Holds the settings and host references shared by the execution and management server hosts.
 * Ports, the security flag and the certificate search settings are write-only properties read by a
 * subclass's Init, so they must be set first. The subclasses create the hosts in Init, and this
 * class exposes them through read-only properties.
 */
using System.ServiceModel;

using System.Security.Cryptography.X509Certificates;

namespace BelveNex.Communications.Server
{
    public class BPAWCFServerHostBase
    {
        /// <summary>
        /// Stays null unless a subclass assigns it.
        /// </summary>
        protected ServiceHost m_TCPServiceHost = null;
        public ServiceHost TCPServiceHost
        {
            get { return m_TCPServiceHost; }
        }

        protected ServiceHost m_HTTPServiceHost = null;
        public ServiceHost HTTPServiceHost
        {
            get { return m_HTTPServiceHost; }
        }

        protected ServiceHost m_RESTServiceHost = null;
        public ServiceHost RESTServiceHost
        {
            get { return m_RESTServiceHost; }
        }

        /// <summary>
        /// -1 marks a port that has not been set.
        /// </summary>
        protected int m_TCPServicePort = -1;
        public int TCPServicePort
        {
            set { m_TCPServicePort = value; }
        }

        protected int m_HTTPServicePort = -1;
        public int HTTPServicePort
        {
            set { m_HTTPServicePort = value; }
        }

        protected int m_RESTServicePort = -1;
        public int RESTServicePort
        {
            set { m_RESTServicePort = value; }
        }


        /// <summary>
        /// Subclasses read this to choose http or https, to set the binding's security mode and to
        /// decide whether a certificate is loaded.
        /// </summary>
        protected bool m_UseSecurity = false;
        public bool UseSecurity
        {
            set { m_UseSecurity = value; }
        }


        //cert stuff
        protected StoreLocation m_CertStoreLocation;
        /// <summary>
        /// The subclasses pass these four certificate settings to GetCertificate, and only when
        /// security is on.
        /// </summary>
        public StoreLocation CertStoreLocation
        {
            set { m_CertStoreLocation = value; }
        }

        protected StoreName m_CertStoreName;
        public StoreName CertStoreName
        {
            set { m_CertStoreName = value; }
        }

        protected X509FindType m_CertSearchType;
        public X509FindType CertSearchType
        {
            set { m_CertSearchType = value; }
        }

        protected string m_CertSearchValue;
        public string CertSearchValue
        {
            set { m_CertSearchValue = value; }
        }




    }
}
