/*
 * Manages the lifetime of up to three WCF service hosts (TCP, HTTP and REST) that callers assign
 * through the properties. Open starts each assigned host in its own try block and only logs a
 * warning when one fails, so the later hosts still get opened. Close then shuts down each assigned
 * host and aborts any that are left faulted. CloseChannel separately closes one client channel
 * after a fixed delay and receives that channel inside an object array.
 */
using BelveNex.Communications.Server;
using BelveNex.Utilities.v11;
using System;
using System.Diagnostics;
using System.Threading;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Security.Cryptography.X509Certificates;

namespace BelveNex.Communications.Server
{
	public class BPAWCFServiceBase
	{
		public ServiceHost TCPServiceHost { set { m_TCPServiceHost = value; } }
		public ServiceHost HTTPServiceHost { set { m_HTTPServiceHost = value; } }
        public ServiceHost RESTServiceHost { get { return m_RESTServiceHost; } set { m_RESTServiceHost = value; } }
		
		/// <summary>
		/// Unassigned hosts are skipped, and exceptions are swallowed after logging, so callers
		/// cannot tell from this method whether any host actually opened.
		/// </summary>
		public void Open()
		{
            try
            {
                if (m_TCPServiceHost != null)
                {
                    m_TCPServiceHost.Open();
                }
            }
            catch (Exception) { StringManager.GuardedWriteToEventLog(m_EventLogSourceName, "Error when opening TCPServiceHost", System.Diagnostics.EventLogEntryType.Warning); }

            try
            {
                if (m_HTTPServiceHost != null)
                {
                    m_HTTPServiceHost.Open();
                }
            }
            catch (Exception) { StringManager.GuardedWriteToEventLog(m_EventLogSourceName, "Error when opening HTTPServiceHost", System.Diagnostics.EventLogEntryType.Warning); }

            try
            {
                if (m_RESTServiceHost != null)
                {
                    m_RESTServiceHost.Open();
                }
            }
            catch (Exception) { StringManager.GuardedWriteToEventLog(m_EventLogSourceName, "Error when opening RESTServiceHost", System.Diagnostics.EventLogEntryType.Warning); }
		}

		/// <summary>
		/// A host that faulted, for instance one that failed to open, is aborted, since Close
		/// throws on it and would stop the remaining hosts from closing.
		/// </summary>
		public void Close()
		{
			//Shut down the WCF services
			if (m_TCPServiceHost != null)
			{
				if (m_TCPServiceHost.State == CommunicationState.Faulted) m_TCPServiceHost.Abort(); else m_TCPServiceHost.Close();
			}

			if (m_HTTPServiceHost != null)
			{
				if (m_HTTPServiceHost.State == CommunicationState.Faulted) m_HTTPServiceHost.Abort(); else m_HTTPServiceHost.Close();
			}

			if (m_RESTServiceHost != null)
			{
				if (m_RESTServiceHost.State == CommunicationState.Faulted) m_RESTServiceHost.Abort(); else m_RESTServiceHost.Close();
			}
		}

		protected ServiceHost m_TCPServiceHost = null;
		protected ServiceHost m_HTTPServiceHost = null;
		protected ServiceHost m_RESTServiceHost = null;
		/// <summary>
		/// This is the event log source used for the warnings in Open; it is protected so derived
		/// classes can set it.
		/// </summary>
		protected string m_EventLogSourceName = String.Empty;

		/// <summary>
		/// The signature matches ParameterizedThreadStart. Parameters must be an object array whose
		/// first element is an IContextChannel or null, otherwise a cast throws before the try
		/// block is reached.
		/// </summary>
		protected void CloseChannel(object parameters)
		{
			object[] objParams = ((object[])(parameters));
			IContextChannel objClient;

			//Read the client reference out of the object array
			objClient = ((IContextChannel)(objParams[0]));
            
            //Give the client a little bit of time to close itself
            Thread.Sleep(5000);

			// Any exception from Close, such as one raised on a faulted channel, is ignored.
			try
			{
				if (objClient != null)
					objClient.Close();
			}
			catch (Exception) { }
		}
	}
}
