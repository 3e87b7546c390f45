/*
 * Starts the server: Start makes one StandInEngine from the administrator settings and sets it as
 * the ServerImplementor of the agent execution service, the management SOAP service and the
 * management REST service, opening them in that order. Each WCF host gets its ports and, when
 * UseSecurity is on, its certificate lookup settings before Init, and the hosts that Init makes
 * are handed to the service before Open. Main reads the app settings, starts, prints the
 * endpoints, waits for Ctrl+C and then closes the services.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using BelveNex.Communications.Server.StandIn;

namespace BelveNex.Communications.Server
{
    /// <summary>
    /// The start: creates the engine and the services, joins them and opens them.
    /// </summary>
    public class Program
    {
        #region Public Properties

        public StandInEngine Engine { get; private set; }
        public BPAExecutionServerWCFServer ExecutionServer { get; private set; }
        public BPAManagementServerWCFServer ManagementServer { get; private set; }
        public BPAManagementService_REST ManagementREST { get; private set; }

        #endregion

        /// <summary>
        /// Creates the engine and every service from the settings, joins them and opens them.
        /// </summary>
        public static Program Start(NameValueCollection Settings)
        {
            var theProgram = new Program();
            theProgram.Engine = new StandInEngine(Settings["AdministratorName"], Settings["AdministratorPassword"]);

            #region Execution Server

            theProgram.ExecutionServer = new BPAExecutionServerWCFServer();
            theProgram.ExecutionServer.ServerImplementor = theProgram.Engine;
            // The link goes both ways: the service passes agent calls to the engine, and the
            // engine keeps the service. The management services get no such back link.
            theProgram.Engine.ExecutionServer = theProgram.ExecutionServer;

            var executionHost = new BPAExecutionServerWCFServerHost();
            executionHost.ServiceInstance = theProgram.ExecutionServer;
            // int.Parse throws when the setting is missing or not a number, so Start stops before
            // this service opens; the same holds for every port read below.
            executionHost.HTTPServicePort = int.Parse(Settings["ExecutionServerHTTPPort"]);
            executionHost.TCPServicePort = int.Parse(Settings["ExecutionServerTCPPort"]);
            SetSecurity(executionHost, Settings);
            executionHost.Init();
            theProgram.ExecutionServer.HTTPServiceHost = executionHost.HTTPServiceHost;
            theProgram.ExecutionServer.RESTServiceHost = executionHost.RESTServiceHost;
            theProgram.ExecutionServer.Open();

            #endregion

            #region Management Server

            theProgram.ManagementServer = new BPAManagementServerWCFServer();
            theProgram.ManagementServer.ServerImplementor = theProgram.Engine;

            var managementHost = new BPAManagementServerWCFServerHost();
            managementHost.ServiceInstance = theProgram.ManagementServer;
            // The management host is given only an HTTP port, and only its HTTP host is handed on;
            // it gets no TCP or REST host.
            managementHost.HTTPServicePort = int.Parse(Settings["ManagementServerHTTPPort"]);
            SetSecurity(managementHost, Settings);
            managementHost.Init();
            theProgram.ManagementServer.HTTPServiceHost = managementHost.HTTPServiceHost;
            theProgram.ManagementServer.Open();

            #endregion

            #region Management REST API

            theProgram.ManagementREST = new BPAManagementService_REST();
            theProgram.ManagementREST.ServerImplementor = theProgram.Engine;
            theProgram.ManagementREST.ServicePort = int.Parse(Settings["ManagementRESTPort"]);
            theProgram.ManagementREST.Init();
            theProgram.ManagementREST.Open();

            #endregion

            return theProgram;
        }

        /// <summary>
        /// Closes every service.
        /// </summary>
        public void Close()
        {
            // Closes the services in the reverse of the order Start opened them.
            ManagementREST.Close();
            ManagementServer.Close();
            ExecutionServer.Close();
        }

        private static void SetSecurity(BPAWCFServerHostBase Host, NameValueCollection Settings)
        {
            // A missing UseSecurity counts as false; any value other than true or false, in any
            // letter case, makes bool.Parse throw.
            Host.UseSecurity = bool.Parse(Settings["UseSecurity"] ?? "false");
            if (!bool.Parse(Settings["UseSecurity"] ?? "false"))
                return;

            // Each certificate setting must be a member name of its enum, such as CurrentUser, My
            // or FindBySubjectName, in exact case; a missing or unknown name makes Enum.Parse
            // throw.
            Host.CertStoreLocation = (StoreLocation)Enum.Parse(typeof(StoreLocation), Settings["CertStoreLocation"]);
            Host.CertStoreName = (StoreName)Enum.Parse(typeof(StoreName), Settings["CertStoreName"]);
            Host.CertSearchType = (X509FindType)Enum.Parse(typeof(X509FindType), Settings["CertSearchType"]);
            Host.CertSearchValue = Settings["CertSearchValue"];
        }

        public static void Main(string[] args)
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            Program theProgram = Start(settings);

            Console.WriteLine("Execution Server SOAP for agents: http://0.0.0.0:{0}/BPAExecutionServer/", settings["ExecutionServerHTTPPort"]);
            Console.WriteLine("Execution Server REST for agents: http://0.0.0.0:{0}/BPAExecutionServer/", settings["ExecutionServerTCPPort"]);
            Console.WriteLine("Management Server SOAP: http://0.0.0.0:{0}/BPAManagementServer/", settings["ManagementServerHTTPPort"]);
            Console.WriteLine("Management REST API: http://0.0.0.0:{0}/BPAManagement/", settings["ManagementRESTPort"]);
            Console.WriteLine("Press Ctrl+C to stop.");

            var stopped = new ManualResetEvent(false);
            // Setting e.Cancel keeps Ctrl+C from ending the process at once, so the main thread
            // wakes from WaitOne and reaches Close.
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopped.Set(); };
            stopped.WaitOne();

            theProgram.Close();
        }
    }
}
