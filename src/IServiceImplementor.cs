/*
 * Declares server operations for fetching a user and checking API enablement, license and user
 * validity.
 */
using BelveNex.Constructs.v11;

namespace BelveNex.Communications.Server
{
    public interface IServiceImplementor
    {
        UserConstruct GetUserRequest(string UserName);
        bool APIEnabled();
        bool IsValidAPILicense();
        bool IsValidAPIUser(string UserName);
    }
}
