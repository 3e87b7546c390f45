using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BelveNex.Constructs.v11;

// Credentials, and the events the server sends to a management client through its callback channel.
namespace BelveNex.Messages.WCF
{
    #region Credentials

    /// <summary>
    /// Changes the credentials of the session's user.
    /// </summary>
    [DataContract]
    public class ModifyCredentialsRequestMessage : MessageBase
    {
        /// <summary>The current password, encrypted as the session-open password is.</summary>
        [DataMember] public string Password { get; set; }
        /// <summary>The new password, encrypted the same way.</summary>
        [DataMember] public string NewPassword { get; set; }
    }

    /// <summary>
    /// Reply to a credentials change.
    /// </summary>
    [DataContract]
    public class ModifyCredentialsResponseMessage : ResponseMessageBase
    {
    }

    #endregion

    #region Callbacks

    /// <summary>
    /// Tells the client of an agent event. Sent one-way through the callback channel.
    /// </summary>
    [DataContract]
    public class NotifyOfAgentEventRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Tells the client that an execution event was logged. Sent one-way through the callback channel.
    /// </summary>
    [DataContract]
    public class NotifyOfExecutionEventLoggedRequestMessage : MessageBase
    {
        [DataMember] public ExecutionEventConstruct ExecutionEvent { get; set; }
    }

    /// <summary>
    /// Tells the client that a general (audit) event was logged. Sent one-way through the callback channel.
    /// </summary>
    [DataContract]
    public class NotifyOfGeneralEventLoggedRequestMessage : MessageBase
    {
        [DataMember] public GeneralEventConstruct GeneralEvent { get; set; }
    }

    /// <summary>
    /// Tells the client that variables changed. Sent one-way through the callback channel.
    /// </summary>
    [DataContract]
    public class NotifyOfVariablesChangedRequestMessage : MessageBase
    {
    }

    #endregion
}
