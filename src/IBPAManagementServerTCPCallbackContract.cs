/*
 * Declares operations whose names describe notifications, each carrying a single request message
 * from BelveNex.Messages.WCF, with every operation marked one-way.
 */
using BelveNex.Messages.WCF;
using System.ServiceModel;

namespace BelveNex.Communications.Server
{
	/// <summary>
	/// Every operation here is one-way and returns void, which WCF requires for one-way operations.
	/// The sender does not wait for the receiver to process the message, and an error on the
	/// receiving side does not come back as a fault.
	/// </summary>
	public interface IBPAManagementServerTCPCallbackContract
	{
		// ***** Entity events
		[OperationContract(IsOneWay = true)]
		void NotifyOfAgentEventRequestAsync(NotifyOfAgentEventRequestMessage Request);

		// ***** Execution events
		[OperationContract(IsOneWay = true)]
		void NotifyOfExecutionEventLoggedRequestAsync(NotifyOfExecutionEventLoggedRequestMessage Request);

		// ***** General events
		[OperationContract(IsOneWay = true)]
		void NotifyOfGeneralEventLoggedRequestAsync(NotifyOfGeneralEventLoggedRequestMessage Request);

		// ***** Variables
		[OperationContract(IsOneWay = true)]
		void NotifyOfVariablesChangedRequestAsync(NotifyOfVariablesChangedRequestMessage Request);

		// ***** License
		[OperationContract(IsOneWay = true)]
		void NotifyOfLicenseChangedRequestAsync(NotifyOfLicenseChangedRequestMessage Request);

		// ***** Metrics
		[OperationContract(IsOneWay = true)]
		void NotifyOfMetricsReportedRequestAsync(NotifyOfMetricsReportedRequestMessage Request);
	}
}
