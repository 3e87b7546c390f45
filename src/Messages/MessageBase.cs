using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace BelveNex.Messages.WCF
{
    /// <summary>
    /// Base of every message. Queued messages travel as this type, so every derived message is a
    /// known type of it.
    /// </summary>
    [DataContract]
    [KnownType(nameof(GetKnownTypes))]
    public class MessageBase
    {
        /// <summary>
        /// The session the message belongs to.
        /// </summary>
        [DataMember]
        public string ConnectionID { get; set; }

        private static Type[] m_KnownTypes = null;

        private static IEnumerable<Type> GetKnownTypes()
        {
            if (m_KnownTypes == null)
                m_KnownTypes = typeof(MessageBase).Assembly.GetTypes()
                    .Where(t => typeof(MessageBase).IsAssignableFrom(t) && t != typeof(MessageBase) && !t.IsAbstract && !t.IsGenericTypeDefinition)
                    .ToArray();
            return m_KnownTypes;
        }
    }

    /// <summary>
    /// Base of every reply.
    /// </summary>
    [DataContract]
    public class ResponseMessageBase : MessageBase
    {
        [DataMember]
        public bool ResponseResult { get; set; }

        [DataMember]
        public ResponseResultTypes ResponseResultType { get; set; }

        [DataMember]
        public string ResponseErrorText { get; set; }
    }
}

namespace BelveNex.Messages.WCF
{
    /// <summary>
    /// Why a request failed. The authorization and the authentication failure are each written
    /// under several names; each group is one value.
    /// </summary>
    [DataContract]
    public enum ResponseResultTypes
    {
        [EnumMember] Success = 0,
        [EnumMember] Failure = 1,
        [EnumMember] BadParameters = 2,
        [EnumMember] UnexpectedError = 3,
        [EnumMember] InvalidLicense = 4,
        [EnumMember] InvalidUser = 5,
        [EnumMember] AuthorizationFailure = 6,
        [EnumMember] Unauthorized = AuthorizationFailure,
        [EnumMember] UnAuthorized = AuthorizationFailure,
        [EnumMember] AuthFailed = AuthorizationFailure,
        [EnumMember] AuthenticationFailure = 7,
        [EnumMember] Unauthenticated = AuthenticationFailure,
        [EnumMember] UnAuthenticated = AuthenticationFailure
    }
}
