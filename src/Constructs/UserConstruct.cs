using System;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    /// <summary>
    /// A person who signs in to the management server or the REST API.
    /// </summary>
    [DataContract]
    public class UserConstruct : AutomationConstruct
    {
        #region Public Properties

        [DataMember] public string Username { get; set; }
        [DataMember] public string Password { get; set; }

        #endregion

        public UserConstruct()
        {
            Type = ConstructType.User;
            Username = Password = string.Empty;
        }

        /// <summary>
        /// True when the given plain password is the user's own.
        /// </summary>
        public bool ValidatePassword(string ThePassword)
        {
            return ThePassword != null && string.Equals(Password, ThePassword, StringComparison.Ordinal);
        }
    }
}
